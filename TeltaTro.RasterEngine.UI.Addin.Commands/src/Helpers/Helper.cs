using System;
using TeltaTro.RasterEngine.OM;

namespace TeltaTro.RasterEngine.UI.Addin.Utililty
{
    /// <summary>
    /// Icon locations and help for the add-in's ribbon and panels.
    /// </summary>
    public static class Helper
    {
        /// <summary>The images assembly (023, AddIn.Images) holds the icons under Images/.</summary>
        private const string ImageBaseUri = "pack://application:,,,/AddIn.Images;component/Images/";

        /// <summary>The pack URI of the icon file <paramref name="imageName"/>.</summary>
        public static Uri GetImagePathUri(string imageName)
        {
            return new Uri(ImageBaseUri + imageName, UriKind.Absolute);
        }

        /// <summary>Opens the host's help at topic <paramref name="topicId"/>.</summary>
        public static void InvokeHelp(int topicId)
        {
            if (MiApplication.MiApp != null)
                MiApplication.MiApp.OpenHelp(topicId);
        }
    }
}
