// Small helpers the dialogs name without a home in the repo: the date/time text converter of the time dialogs,
// the positive-number rule of the bar dialog, local window-style bits and the animated-GIF writer of the
// time-series export.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace TeltaTro.Controls.Dialogs
{
    /// <summary>
    /// Shows a DateTime as text and reads it back. The parameter is true while the box is edited (the full
    /// date and time) and false for display (the culture's short date and time).
    /// </summary>
    public class FormattedDateTimeToTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DateTime dateTime))
                return value?.ToString();
            bool editing = parameter is bool b && b;
            return dateTime.ToString(editing ? "G" : "g", CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A text that is no date throws, which the binding shows as a validation error.
            return DateTime.Parse(value as string ?? string.Empty, CultureInfo.CurrentCulture);
        }
    }
}

namespace TeltaTro.Commands
{
    /// <summary>Accepts a number greater than zero.</summary>
    public class PositiveNumberRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double number;
            if (!double.TryParse(value as string, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
                return new ValidationResult(false, miui.Properties.Resources.PositiveNumber_Validation);
            if (number <= 0)
                return new ValidationResult(false, miui.Properties.Resources.PositiveNumber_Validation);
            return ValidationResult.ValidResult;
        }
    }
}

namespace TeltaTro.MelsaNex.NativeInterop
{
    /// <summary>Window style bits as ints.</summary>
    public static class WindowStylesLocal
    {
        public const int WS_MAXIMIZEBOX = 0x00010000;
        public const int WS_MINIMIZEBOX = 0x00020000;
    }
}

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>Writes image files as one animated GIF that loops forever.</summary>
    public static class GifEncoder
    {
        /// <summary>Writes the frames (image files) to <paramref name="gifFile"/>, each shown for <paramref name="delayMilliseconds"/>.</summary>
        public static void ExportImagesToGIF(IList<string> frameFiles, string gifFile, uint delayMilliseconds)
        {
            ushort delay = (ushort)Math.Min(ushort.MaxValue, delayMilliseconds / 10);   // GIF delays are in 1/100 s
            using (var output = new FileStream(gifFile, FileMode.Create, FileAccess.Write))
            using (var writer = new BinaryWriter(output))
            {
                bool first = true;
                foreach (var file in frameFiles)
                {
                    byte[] gif;
                    using (var stream = new MemoryStream())
                    {
                        var encoder = new GifBitmapEncoder();
                        encoder.Frames.Add(BitmapFrame.Create(new Uri(Path.GetFullPath(file)), BitmapCreateOptions.None, BitmapCacheOption.OnLoad));
                        encoder.Save(stream);
                        gif = stream.ToArray();
                    }
                    // A single-frame GIF from the encoder: header (6) + logical screen descriptor (7) + global colour
                    // table, then the image. The header and screen of the first frame open the file.
                    int colourTable = (gif[10] & 0x80) != 0 ? 3 * (1 << ((gif[10] & 0x07) + 1)) : 0;
                    int imageStart = 13 + colourTable;
                    if (first)
                    {
                        writer.Write(gif, 0, imageStart);
                        // Netscape application extension: loop forever.
                        writer.Write(new byte[] { 0x21, 0xFF, 0x0B });
                        writer.Write(System.Text.Encoding.ASCII.GetBytes("NETSCAPE2.0"));
                        writer.Write(new byte[] { 0x03, 0x01, 0x00, 0x00, 0x00 });
                        first = false;
                    }
                    // Graphic control extension with the frame delay.
                    writer.Write(new byte[] { 0x21, 0xF9, 0x04, 0x00 });
                    writer.Write(delay);
                    writer.Write(new byte[] { 0x00, 0x00 });
                    // The frame's image (descriptor and data), without the encoder's own extensions and trailer.
                    int pos = imageStart;
                    while (pos < gif.Length && gif[pos] == 0x21)
                    {
                        pos += 2;
                        while (pos < gif.Length && gif[pos] != 0)
                            pos += gif[pos] + 1;
                        pos++;
                    }
                    if (pos + 10 > gif.Length || gif[pos] != 0x2C)
                        continue;
                    byte packed = gif[pos + 9];
                    if ((packed & 0x80) == 0 && colourTable > 0)
                    {
                        // The frame's palette is its global colour table: write it as the frame's local table.
                        writer.Write(gif, pos, 9);
                        writer.Write((byte)((packed & 0x78) | 0x80 | (gif[10] & 0x07)));
                        writer.Write(gif, 13, colourTable);
                        writer.Write(gif, pos + 10, gif.Length - pos - 11);
                    }
                    else
                    {
                        writer.Write(gif, pos, gif.Length - pos - 1);
                    }
                }
                writer.Write((byte)0x3B);
            }
        }
    }
}
