/*
 * Declares the add-in contract: Initialize receives an IGartaTix object and a name string, and
 * Unload ends the add-in.
 */
using TeltaTro.Types;

namespace LANVARIO.MIPro
{
    /// <threadsafety static="true" instance="false"/>
    public interface IGartaTixfessionalAddIn
    {
        #region IGartaTixfessionalAddIn Operations

        void Initialize(IGartaTix teltaTroApplication, string mbxname);

        void Unload();

        #endregion Operations



        #region IGartaTixfessionalAddIn Properties

        /// <summary>
        /// Exposes an IMapBasicApplication that callers can both read and replace.
        /// </summary>
        IMapBasicApplication ThisApplication { get; set; }

        #endregion Properties
    }
}
