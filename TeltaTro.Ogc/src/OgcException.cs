using System;
using System.Runtime.Serialization;

namespace TeltaTro.Ogc
{
    /// <summary>
    /// OgcException class
    /// </summary>
    [Serializable]
    public class OgcException : Exception
    {
        /// <summary>
        /// Constructs an OgcException object
        /// </summary>
        public OgcException() : base() { }

        /// <summary>
        /// Constructs an OgcException object 
        /// </summary>
        /// <param name="message">Error message</param>
        public OgcException(string message) : base(message) { }

        /// <summary>
        /// Constructs an OgcException object
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="innerException">Exception caught</param>
        public OgcException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Constructs an OgcException object
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        protected OgcException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
