/*
 * A one-way WPF converter that turns a string path or URI into a BitmapImage for binding. If
 * loading the given value throws, it returns a fixed packaged application image instead.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace TeltaTro.Controls
{
    public class ImageCacheConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast is outside the try, so a non-string value throws here and does not get the
            // fallback image.
            string imagepath = (string)value; 
            BitmapImage image = new BitmapImage();
            try
            {
                image = LoadImage(imagepath);
            }
            catch (Exception)
            {
                image = null;
                // If this fallback load also throws, the exception leaves Convert.
                image = LoadImage("pack://application:,,,/TeltaTro.StyleResources;component/Images/Window/toolManager_16x16.png");
              
            }
            return image;
            
        }

        private BitmapImage LoadImage(string imagepath)
        {
            var source = new BitmapImage();
            source.BeginInit();
            // With BitmapCacheOption.None, no in-memory copy is built, and the image is read from
            // its source whenever it is needed.
            source.CacheOption = BitmapCacheOption.None;
            // A null path throws ArgumentNullException, and a relative path throws
            // UriFormatException. Either one leads Convert to the fallback image.
            source.UriSource = new Uri(imagepath);
            source.EndInit();
            return source;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter works one way only. Binding back to the source throws.
            throw new NotImplementedException("Not implemented.");
        }
    }
}
