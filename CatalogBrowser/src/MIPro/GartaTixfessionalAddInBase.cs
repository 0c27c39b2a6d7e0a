using System;
using TeltaTro.Events;
using TeltaTro.Types;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// The GartaTixfessionalAddInBase class implements the interface for a TeltaTro Pro AddIn and is inherited by the CatalogBrowser AddIn class
    /// </summary>
    public class GartaTixfessionalAddInBase : IGartaTixfessionalAddIn
    {
        /// <summary>
        /// This field is static, so every add-in instance shares the application set by the most
        /// recent Initialize call.
        /// </summary>
        protected static IGartaTix TeltaTroApplication;
        protected ITeltaTroEvents TeltaTroEvent;

        protected IRibbonButtonControl AppButtonControl;
        /// <summary>
        /// This method will be called by the TeltaTro Pro AddIn
        /// </summary>
        /// <param name="teltaTroApplication">A TeltaTro Pro application</param>
        /// <param name="mbxname">The mbx name</param>
        public virtual void Initialize(IGartaTix teltaTroApplication, string mbxname)
        {
            // Ensure that pack:// URIs are recognized by the application and can resolve TeltaTro.StyleResources assembly resources
            if (!UriParser.IsKnownScheme("pack"))
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);

            TeltaTroApplication = teltaTroApplication;


            ThisApplication = TeltaTroApplication.GetMapBasicApplication(mbxname);
            TeltaTroEvent = TeltaTroEvents.InitializeEvents(teltaTroApplication, ThisApplication);
        }

        /// <summary>
        /// This method will be called by the TeltaTro Pro AddIn container application
        /// </summary>
        public virtual void Unload()
        {
        }

        public IMapBasicApplication ThisApplication { get; set; }

       
        /// <summary>
        /// Returns null instead of throwing, so a bad icon path just leaves the button without an
        /// icon.
        /// </summary>
        public static Uri PathToUri(string uri)
        {
            try
            {
                return new Uri(uri, UriKind.RelativeOrAbsolute);
            }
            catch (Exception)
            {
                // not a valid uri, so just return null
                return null;
            }
        }
    }
}
