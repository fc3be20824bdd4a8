using System;

namespace ZenveVel
{
    /// <summary>
    /// The SIP wrapper's own exception type.
    /// </summary>
    [Serializable]
    internal class ZenveVelException : System.Exception
    {
        /// <summary>
        /// Needed for the Serializable attribute to round-trip the exception.
        /// </summary>
        protected ZenveVelException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
        }

        public ZenveVelException(string message, System.Exception innerException) : base(message, innerException)
        {

        }

        public ZenveVelException(string message) : base(message)
        {

        }
    }
}
