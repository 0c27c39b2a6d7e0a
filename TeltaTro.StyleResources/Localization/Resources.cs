using System.Globalization;
using System.Resources;

namespace TeltaTro.StyleResources.Localization
{
    /// <summary>
    /// The localized strings of the style assembly (the shell names the class; no string of it is
    /// named by the code yet).
    /// </summary>
    public class Resources
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("TeltaTro.StyleResources.Localization.Resources", typeof(Resources).Assembly));

        public static CultureInfo Culture { get; set; }
    }
}
