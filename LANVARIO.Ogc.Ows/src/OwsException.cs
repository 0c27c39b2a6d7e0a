/*
 * Base exception for this namespace, marked serializable; the protected constructor rebuilds an
 * instance from serialized data, and the others pass the message and inner exception on to
 * Exception.
 */
using System;

namespace LANVARIO.Ogc.Ows
{
    [Serializable()]
    public class OwsException : Exception
    {
        public OwsException() : base() { }
        public OwsException(string message) : base(message) { }
        public OwsException(string message, Exception innerException) : base(message, innerException) { }
        protected OwsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
