using System.Globalization;
using System.Resources;

namespace TeltaTro.Controls.Properties
{
    /// <summary>
    /// The resource manager of the program's strings (the Properties/Resources table of this assembly).
    /// </summary>
    public class GartaTixResourceManager : ResourceManager
    {
        public GartaTixResourceManager()
            : base("TeltaTro.Controls.Properties.Resources", typeof(GartaTixResourceManager).Assembly)
        {
        }

        /// <summary>
        /// The text of <paramref name="name"/> in the current culture, or null when no table holds it.
        /// </summary>
        public static string GetOverrideString(string name)
        {
            return Resources.ResourceManager.GetString(name, Resources.Culture ?? CultureInfo.CurrentUICulture);
        }
    }
}
