/*
 * Turns a bound item into a style preview image for a WPF multi-binding. The style text and kind
 * come from values[0], which may be a ScriptVariable or an InputDialogVariable. The kind is mapped
 * to a numeric style code and the size is taken from values[2]. The core controller held by
 * MapBasicCommand.CommandController then draws the swatch. Other cases yield null, and converting
 * back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;

using TeltaTro.Types;
using TeltaTro.Commands;
using TeltaTro.Controls.Models;

namespace TeltaTro.Controls.Dialogs
{
    public class StyleStringToBitmapConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Exactly three bound values are expected; values[1] is never read, and any other
            // count gives null.
            if (values.Length == 3)
            {
                string styleStr = "";
                string styleType = "";
                if (values[0] is ScriptVariable sv)
                {
                    styleStr = sv.Value;
                    styleType = sv.Type.ToString();
                }
                if (values[0] is InputDialogVariable idv)
                {
                    // A null Value leaves styleStr null, which the blank check below turns into a
                    // null result.
                    styleStr = idv.Value?.ToString();
                    styleType = idv.Type;
                }

                if (!String.IsNullOrWhiteSpace(styleStr))
                {
                    if (MapBasicCommand.CommandController is GartaTix.ICoreController control)
                    {
                        int styletypeint = 0;
                        // Kind is matched by lowercase prefix, so "Pen..." gives 1 and "Font..."
                        // gives 3; an unrecognised kind returns null before any drawing.
                        if (styleType.ToLower().StartsWith("brush"))
                        {
                            styletypeint = 0;
                        }
                        else if (styleType.ToLower().StartsWith("pen"))
                        {
                            styletypeint = 1;
                        }
                        else if (styleType.ToLower().StartsWith("symbol"))
                        {
                            styletypeint = 2;
                        }
                        else if (styleType.ToLower().StartsWith("font"))
                        {
                            styletypeint = 3;
                        }
                        else
                            return null;

                        // A FrameworkElement in values[2] replaces the default 24 by 24 size with
                        // its Width and Height cast to int, which drops fractions.
                        int width = 24;
                        int height = 24;
                        if (values[2] is FrameworkElement f)
                        {
                            width = (int)f.Width;
                            height = (int)f.Height;
                        }
                        return control.GetStyleSwatch(styleStr, styletypeint, width, height);
                    }
                }
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
