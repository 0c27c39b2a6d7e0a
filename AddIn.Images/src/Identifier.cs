/*
 * Turns an integer icon id into a pack URI, and from there into a loaded bitmap. The id becomes a
 * key that is looked up as a string in the current resource culture. That string is a pattern,
 * which is filled with a pixel size (32 or 16) and appended to the Images folder path of the
 * AddIn.Images assembly. The bitmap methods call the matching URL method and then decode the image
 * from the application's resource stream, returning null when the key or the stream is missing or
 * when loading throws.
 */
using TeltaTro.RasterEngine.UI.Images.Properties;
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace TeltaTro.RasterEngine.UI.Images
{
    /// <summary>
    /// All public members are extension methods on int, so a call reads like 7.GetSmallIcon().
    /// </summary>
    public static class Identifier
    {
        private const string ImageBaseUri = @"pack://application:,,,/AddIn.Images;component/Images/";
        /// <summary>
        /// For example, id 5 becomes resource key "IC_5".
        /// </summary>
        private const string IconIdFormat = "IC_{0}";

        private const int LargeIconSize = 32;
        private const int SmallIconSize = 16;

        private static string GetIconUrl(int iconId)
        {
            var resourceId = String.Format(IconIdFormat, iconId);
            // Yields null for an unknown key, and every public method passes that on as null.
            return Resources.ResourceManager.GetString(resourceId, Resources.Culture);
        }

        public static string GetLargeIconUrl(this int iconId)
        {
            var url = GetIconUrl(iconId);
            if (url != null)
                return ImageBaseUri + String.Format(url, LargeIconSize, LargeIconSize);
            return null;
        }

        public static string GetSmallIconUrl(this int iconId)
        {
            var url = GetIconUrl(iconId);
            if (url != null)
                return ImageBaseUri + String.Format(url, SmallIconSize, SmallIconSize);
            return null;
        }

        public static BitmapImage GetLargeIcon(this int iconId)
        {
            var url = GetLargeIconUrl(iconId);
            if (url == null)
                return null;
            try
            {
                StreamResourceInfo iconResourceInfo = Application.GetResourceStream(new Uri(url, UriKind.RelativeOrAbsolute));
                if (iconResourceInfo == null)
                    return null;

                var iconImage = new BitmapImage();
                iconImage.BeginInit();
                // EndInit decodes from this stream, so it has to be assigned between BeginInit and
                // EndInit.
                iconImage.StreamSource = iconResourceInfo.Stream;
                iconImage.EndInit();

                return iconImage;
            }
            catch (Exception)
            {
                // An exception from URI parsing, the resource lookup or decoding gives null, just
                // as a missing icon does.
                return null;
            }
        }

        /// <summary>
        /// Same steps as GetLargeIcon, using the 16-pixel URL.
        /// </summary>
        public static BitmapImage GetSmallIcon(this int iconId)
        {
            var url = GetSmallIconUrl(iconId);
            if (url == null)
                return null;
            try
            {
                StreamResourceInfo iconResourceInfo = Application.GetResourceStream(new Uri(url, UriKind.RelativeOrAbsolute));
                if (iconResourceInfo == null)
                    return null;

                var iconImage = new BitmapImage();
                iconImage.BeginInit();
                iconImage.StreamSource = iconResourceInfo.Stream;
                iconImage.EndInit();

                return iconImage;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
