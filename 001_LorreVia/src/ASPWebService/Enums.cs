namespace LorreVia.ASPWebService
{
    public class Enums
    {
        /// <summary>
        /// Compared with Call.dir: out_ = 1 is the stored value of an incoming call (the remote
        /// number is in from), in_ = 0 that of an outgoing one.
        /// </summary>
        public enum DirectionCall { in_, out_ }
    }
}
