using System;

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// A value that crosses between the native host and this domain: the target of a call, or its
    /// return value. A plain value (number, string, bool…) travels as it is; an object living in
    /// this domain travels as its handle in the domain manager's handle map, with IsObjectHandle
    /// set.
    /// </summary>
    [Serializable]
    public class SimpleArg
    {
        public SimpleArg()
        {
        }

        public SimpleArg(object data, bool isObjectHandle = false)
        {
            Data = data;
            IsObjectHandle = isObjectHandle;
        }

        /// <summary>The value, or the int handle of an object when IsObjectHandle is set.</summary>
        public object Data { get; set; }

        public bool IsObjectHandle { get; set; }
    }

    /// <summary>
    /// One argument of a method call made by the native host.
    /// </summary>
    [Serializable]
    public class Arg : SimpleArg
    {
        public Arg()
        {
        }

        public Arg(object data, bool isObjectHandle = false) : base(data, isObjectHandle)
        {
        }
    }
}
