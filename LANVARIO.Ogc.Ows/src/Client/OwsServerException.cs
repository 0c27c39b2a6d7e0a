/*
 * Exception type derived from OwsException that keeps its four constructors and changes only how
 * Message is shown.
 */
using System;
using LANVARIO.Ogc.Ows.Properties;

namespace LANVARIO.Ogc.Ows.Client
{
    public class OwsServerException : OwsException
    {
        public OwsServerException() : base() { }
        public OwsServerException(string message) : base(message) { }
        public OwsServerException(string message, Exception innerException) : base(message, innerException) { }
        protected OwsServerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Inserts the base message into the AR_SERVEREXCEPTION resource format as argument {0}; a
        /// format without {0} would drop it.
        /// </summary>
        public override string Message
        {
            get
            {
                return String.Format(Resources.AR_SERVEREXCEPTION, base.Message);
            }
        }
    }
}
