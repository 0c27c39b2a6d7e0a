using System;
using System.Runtime.Serialization;

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// Base of the exceptions that a call from the native host ends in; the host turns them into
    /// its own error for the caller (a MapBasic program or an add-in).
    /// </summary>
    [Serializable]
    public class MiException : Exception
    {
        public MiException(string message, Exception innerException = null) : base(message, innerException)
        {
        }

        protected MiException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>The assembly named in a call could not be loaded.</summary>
    [Serializable]
    public class MiAssemblyLoadException : MiException
    {
        public MiAssemblyLoadException(string assemblyName, Exception innerException)
            : base(string.Format("Could not load assembly '{0}'.", assemblyName), innerException)
        {
        }

        protected MiAssemblyLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>The class named in a call was not found in its assembly.</summary>
    [Serializable]
    public class MiClassNotFoundException : MiException
    {
        public MiClassNotFoundException(string className, Exception innerException)
            : base(string.Format("Class '{0}' not found.", className), innerException)
        {
        }

        protected MiClassNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>The method (or constructor, or event) named in a call was not found on its class.</summary>
    [Serializable]
    public class MiMethodNotFoundException : MiException
    {
        public MiMethodNotFoundException(string methodName, Exception innerException)
            : base(string.Format("Method '{0}' not found.", methodName), innerException)
        {
        }

        protected MiMethodNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>The handle given as the target of a call stands for no object.</summary>
    [Serializable]
    public class MiInvalidTargetException : MiException
    {
        public MiInvalidTargetException(string source, string message)
            : base(string.Format("{0}: {1}", source, message))
        {
        }

        protected MiInvalidTargetException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>The called add-in code refused the call or threw.</summary>
    [Serializable]
    public class MiUserException : MiException
    {
        public MiUserException(string methodName, string message, Exception innerException = null)
            : base(string.Format("{0}: {1}", methodName, message), innerException)
        {
        }

        protected MiUserException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>The add-in was built against a newer version of this assembly than the one running.</summary>
    [Serializable]
    public class MiMiamdVersionException : MiException
    {
        public MiMiamdVersionException(string assemblyName, string requiredVersion)
            : base(string.Format("Assembly '{0}' needs version {1} of the interop assembly.", assemblyName, requiredVersion))
        {
        }

        protected MiMiamdVersionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
