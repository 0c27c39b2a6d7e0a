// Turns a path relative to the program's folder into an image (the XAML names the converter without a home in the repo).
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

namespace TeltaTro.Controls
{
  /// <summary>
  /// A string value is a path relative to the program's folder: it becomes the image of that file, or nothing when
  /// the file is missing. Any other value gives no image. Usable as a markup extension.
  /// </summary>
  public class RelativePathConverter : MarkupExtension, IValueConverter
  {
    public override object ProvideValue(IServiceProvider serviceProvider) => this;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var relative = value as string;
      if (string.IsNullOrWhiteSpace(relative))
        return null;
      var baseDir = Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);
      var path = Path.Combine(baseDir ?? string.Empty, relative);
      if (!File.Exists(path))
        return null;
      return new BitmapImage(new Uri(path, UriKind.Absolute));
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
