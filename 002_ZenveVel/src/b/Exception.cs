using System;

namespace b
{
    /// <summary>
    /// Inside namespace b this type hides System.Exception.
    /// </summary>
    [Serializable]
    internal class Exception : System.Exception
    {
        /// <summary>
        /// Needed for the Serializable attribute to round-trip the exception.
        /// </summary>
        protected Exception(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
        }

        public Exception(string message, System.Exception innerException) : base(message, innerException)
        {

        }

        public Exception(string message) : base(message)
        {

        }
    }
}
