using System.IO;
using System.Reflection;
using TeltaTro.RasterEngine.UI.ViewModels.Rendering;

namespace TeltaTro.RasterEngine.UI.Addin.Utililty
{
    /// <summary>
    /// Loads the lookup data the rendering menus offer: the colour tables in the ColorTables folder beside the
    /// add-in.
    /// </summary>
    public static class LookupDataManager
    {
        public static void LoadLookupData()
        {
            var folder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? string.Empty, "ColorTables");
            ColorTableLookup.Load(folder);
        }
    }
}
