/*
 * Holds a dialog's title, description and help-button settings as properties that raise change
 * notifications for binding, and adds static helpers used while the dialog is built. CreateModel
 * stores the catalog, window-list and maps services in static properties and returns a model with
 * the given title. GetVariableDefaultPrompt maps variable type names to localized prompt strings.
 * Text settings reach controls through SetFrameworkElementProperty, which finds a dependency
 * property by name via reflection, converts the string with GetValue to that property's type and
 * sets it. SetFrameworkElementPropertyBinding finds a dependency property the same way and
 * attaches a binding to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using TeltaTro.ThreeD.Properties;
using ICatalog = TeltaTro.Types.Data.ICatalog;
using ImageSource = System.Windows.Media.ImageSource;
using Point = System.Windows.Point;
using Color = System.Drawing.Color;
using IMaps = TeltaTro.Types.Data.IMaps;
using IWindowList = TeltaTro.Types.IWindowList;

namespace TeltaTro.ThreeD
{
    /// <summary>
    /// Dialog's model holding the title, description and help button state.
    /// </summary>
    internal class InputDialogModel : INotifyPropertyChanged
    {
        #region Variables

        private string _title;
        private string _description;
        private ICommand _helpButtonCommand;
        private object _helpButtonCommandParameter;
        private bool _showHelpButton;

        #endregion

        #region Construction

        /// <summary>
        /// Static, so the value is shared by every instance and replaced on each CreateModel call;
        /// the last call wins.
        /// </summary>
        public static ICatalog Catalog
        {
            get;
            private set;
        }

        public static IWindowList Windows
        {
            get;
            private set;
        }

        public static IMaps Maps1
        {
            get;
            private set;
        }


        /// <summary>
        /// Sets the field directly, so no notification is raised for the title. Assigning
        /// ShowHelpButton does raise one, though the field is already false by default.
        /// </summary>
        public InputDialogModel(string title)
        {
            _title = title;

            ShowHelpButton = false;
        }

        /// <summary>
        /// Used by CreateModel, which then sets Title through the property initializer.
        /// </summary>
        public InputDialogModel()
        {
        }

        /// <summary>
        /// Dialog's specific style properties
        /// </summary>
        public IDictionary<string, object> DialogProperties { get; set; }

        /// <summary>
        /// Like the other setters here, this raises PropertyChanged on every assignment, even when
        /// the new value equals the old one.
        /// </summary>
        public ICommand HelpButtonCommand
        {
            get { return _helpButtonCommand; }
            set
            {
                _helpButtonCommand = value;
                OnPropertyChanged(nameof(HelpButtonCommand));
            }
        }

        public object HelpButtonCommandParameter
        {
            get { return _helpButtonCommandParameter; }
            set
            {
                _helpButtonCommandParameter = value;
                OnPropertyChanged(nameof(HelpButtonCommandParameter));
            }
        }

        public bool ShowHelpButton
        {
            get { return _showHelpButton; }
            set
            {
                _showHelpButton = value;
                OnPropertyChanged(nameof(ShowHelpButton));
            }
        }

        /// <summary>
        /// OnPropertyChanged gets no argument here, so CallerMemberName fills in "Title"; the
        /// help-button setters pass the name explicitly instead.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged();
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached, which is the case while CreateModel's object
        /// initializer runs.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Implementation

        /// <summary>
        /// Overwrites the static Catalog, Windows and Maps1 before building the model, so these
        /// services must be supplied on every call. DialogProperties stays null unless a non-null
        /// dictionary is passed.
        /// </summary>
        internal static InputDialogModel CreateModel(string title, ICatalog catalog, IWindowList windows, IMaps maps,
            IEnumerable<IDictionary<string, object>> variables, IDictionary<string, object> dialogProperties = null)
        {
            Catalog = catalog;
            Windows = windows;
            Maps1 = maps;

            var dialogModel = new InputDialogModel { Title = title };
            if (dialogProperties != null)
            {
                dialogModel.DialogProperties = dialogProperties;
            }
            return dialogModel;
        }

        /// <summary>
        /// Matches the type name case-insensitively, so "Integer" and "INTEGER" both give the
        /// integer prompt. Several names share one prompt, such as "list" and "values", or "file"
        /// and "filesave". Any name not listed returns the general default prompt. A null type
        /// throws, because ToLower is called on it.
        /// </summary>
        internal static string GetVariableDefaultPrompt(string type)
        {
            switch (type.ToLower())
            {
                case "string":
                    return Resources.VariableType_String_Prompt;

                case "list":
                case "values":
                    return Resources.VariableType_List_Prompt;

                case "integer":
                case "smallint":
                case "largeint":
                    return Resources.VariableType_Integer_Prompt;

                case "float":
                    return Resources.VariableType_Float_Prompt;

                case "table":
                    return Resources.VariableType_Table_Prompt;

                case "column":
                    return Resources.VariableType_Column_Prompt;

                case "window":
                    return Resources.VariableType_Window_Prompt;

                case "layer":
                    return Resources.VariableType_Layer_Prompt;

                case "file":
                case "filesave":
                    return Resources.VariableType_File_Prompt;

                case "folder":
                case "folderselect":
                    return Resources.VariableType_Folder_Prompt;

                case "coordsys":
                    return Resources.VariableType_CoordSys_Prompt;

                case "color":
                    return Resources.VariableType_Color_Prompt;

                case "brush":
                    return Resources.VariableType_Brush_Prompt;

                case "pen":
                    return Resources.VariableType_Pen_Prompt;

                case "symbol":
                    return Resources.VariableType_Symbol_Prompt;

                case "font":
                    return Resources.VariableType_Font_Prompt;

                default:
                    return Resources.DefaultVariablePrompt;
            }
        }

        /// <summary>
        /// Converts a string to an instance of propType, checking types in a fixed order and
        /// returning the first match. Matching is by exact type, so a subclass such as
        /// SolidColorBrush does not match the Brush case and falls through. A null value, a type
        /// with no case, or a value a case cannot handle all give null, and so does any exception
        /// caught by the outer handler.
        /// </summary>
        internal static object GetValue(Type propType, string value)
        {
            if (value != null)
            {
                try
                {
                    if (propType == typeof(object))
                    {
                        return value;
                    }
                    // Unparsable text gives false rather than null, so a bool property is always
                    // set.
                    if (propType == typeof(bool))
                    {
                        if (bool.TryParse(value, out var val))
                            return val;
                        return false;
                    }
                    // Ignores case, so "center" parses to the Center member. An unknown name
                    // throws, and the outer catch turns that into null.
                    if (propType.IsEnum)
                    {
                        return Enum.Parse(propType, value, true);
                    }
                    if (propType == typeof(PlacementMode?))
                    {
                        return Enum.Parse(typeof(PlacementMode), value, true);
                    }
                    // Also matches any type a double can be assigned to, such as IComparable;
                    // object is excluded because it returned earlier. A failed parse leaves val at
                    // 0, so "abc" gives 0.0 and not null. Parsing uses the current culture.
                    if (propType == typeof(double) || propType.IsAssignableFrom(typeof(double)))
                    {
                        double.TryParse(value, out var val);
                        return val;
                    }
                    // As with double, unparsable text gives 0, not null.
                    if (propType == typeof(int))
                    {
                        int.TryParse(value, out var val);
                        return val;
                    }
                    if (propType == typeof(Brush))
                    {
                        try
                        {
                            // Handles color text such as "Red" or "#FF0000". If the converter
                            // throws, the catch below builds an ImageBrush from the same string
                            // treated as a URI.
                            object obj = new BrushConverter().ConvertFromString(value);
                            if (obj != null)
                            {
                                return obj;
                            }
                            // Reached only when the converter returns null. It loads the string as
                            // an application resource into a bitmap, and OnLoad reads the whole
                            // stream during EndInit. If no resource is found, control falls
                            // through and the method returns null at the end.
                            StreamResourceInfo info = Application.GetResourceStream(new Uri(value, UriKind.RelativeOrAbsolute));
                            if (info != null)
                            {
                                var img = new BitmapImage();
                                img.BeginInit();
                                img.StreamSource = info.Stream;
                                img.CacheOption = BitmapCacheOption.OnLoad;
                                img.EndInit();
                                obj = new ImageBrush { ImageSource = img };
                                return obj;
                            }
                        }
                        catch
                        {
                            return new ImageBrush
                            {
                                ImageSource = TeltaTro.Types.FrameworkElementExtension.ToImageSource(new Uri(value, UriKind.RelativeOrAbsolute))
                            };
                        }
                    }
                    if (propType == typeof(Color))
                    {
                        try
                        {
                            // Returns a System.Drawing.Color, not a WPF color, so it matches only
                            // properties declared with that type.
                            return Color.FromName(value);
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    if (propType == typeof(Uri))
                    {
                        try
                        {
                            // Accepts relative as well as absolute URI text. When the converter
                            // returns null, the method ends up returning null.
                            object obj = new UriTypeConverter().ConvertFromString(value);
                            if (obj != null)
                            {
                                return obj;
                            }
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    if (propType == typeof(Thickness))
                    {
                        // Accepts one, two or four numbers; for example "2,4" gives left and right
                        // 2 and top and bottom 4.
                        object obj = new ThicknessConverter().ConvertFromString(value);
                        if (obj != null)
                        {
                            return obj;
                        }
                    }
                    if (propType == typeof(FontFamily))
                    {
                        return new FontFamily(value);
                    }

                    // Compares the lowercased text with three names; any other text falls through
                    // to the later checks and ends as null.
                    if (propType == typeof(FontStyle))
                    {
                        if (value.ToLower() == "italic")
                        {
                            return FontStyles.Italic;
                        }
                        if (value.ToLower() == "normal")
                        {
                            return FontStyles.Normal;
                        }
                        if (value.ToLower() == "oblique")
                        {
                            return FontStyles.Oblique;
                        }
                    }

                    // Each name maps to the FontWeights member of the same name; names that share
                    // a numeric weight, such as "normal" and "regular", give equal values.
                    // Unlisted text ends as null.
                    if (propType == typeof(FontWeight))
                    {
                        if (value.ToLower() == "thin")
                        {
                            return FontWeights.Thin;
                        }
                        if (value.ToLower() == "extralight")
                        {
                            return FontWeights.ExtraLight;
                        }
                        if (value.ToLower() == "ultralight")
                        {
                            return FontWeights.UltraLight;
                        }
                        if (value.ToLower() == "light")
                        {
                            return FontWeights.Light;
                        }
                        if (value.ToLower() == "normal")
                        {
                            return FontWeights.Normal;
                        }
                        if (value.ToLower() == "regular")
                        {
                            return FontWeights.Regular;
                        }
                        if (value.ToLower() == "medium")
                        {
                            return FontWeights.Medium;
                        }
                        if (value.ToLower() == "demibold")
                        {
                            return FontWeights.DemiBold;
                        }
                        if (value.ToLower() == "semibold")
                        {
                            return FontWeights.SemiBold;
                        }
                        if (value.ToLower() == "bold")
                        {
                            return FontWeights.Bold;
                        }
                        if (value.ToLower() == "extrabold")
                        {
                            return FontWeights.ExtraBold;
                        }
                        if (value.ToLower() == "ultrabold")
                        {
                            return FontWeights.UltraBold;
                        }
                        if (value.ToLower() == "black")
                        {
                            return FontWeights.Black;
                        }
                        if (value.ToLower() == "heavy")
                        {
                            return FontWeights.Heavy;
                        }
                        if (value.ToLower() == "extrablack")
                        {
                            return FontWeights.ExtraBlack;
                        }
                        if (value.ToLower() == "ultrablack")
                        {
                            return FontWeights.UltraBlack;
                        }
                    }
                    if (propType == typeof(string))
                    {
                        return value;
                    }
                    if (propType == typeof(object))
                    {
                        return value;
                    }
                    if (propType == typeof(Rect))
                    {
                        try
                        {
                            // Expects four numbers (x, y, width, height), for example
                            // "0,0,100,50". A malformed string throws and gives null.
                            return Rect.Parse(value);
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    if (propType == typeof(IList<int>))
                    {
                        try
                        {
                            // Splits on semicolons, drops empty pieces and skips pieces that are
                            // not integers, so "1;;x;3" gives [1, 3] and "" gives an empty list.
                            var splitted = value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            var result = new List<int>();
                            foreach (var s in splitted)
                            {
                                if (int.TryParse(s, out var val))
                                    result.Add(val);
                            }
                            return result;
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    if (propType == typeof(IList<string>))
                    {
                        try
                        {
                            // Keeps empty pieces, so "a;;b" gives three items, the middle one
                            // empty, and "" gives a list with one empty string.
                            var splitted = value.Split(new[] { ';' });
                            var result = new List<string>();
                            foreach (var s in splitted)
                            {
                                result.Add(s);
                            }
                            return result;
                        }
                        catch
                        {
                            return null;
                        }
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
            // Reached for a null value, or when a matched case fell through without returning.
            return null;
        }

        /// <summary>
        /// Looks for a static field named after the property plus "Property", ignoring case, so
        /// "background" finds BackgroundProperty. FlattenHierarchy includes public and protected
        /// static fields from base classes. Read-only dependency properties are skipped, and every
        /// exception is swallowed, so an unknown name leaves the element unchanged without any
        /// error.
        /// </summary>
        internal static void SetFrameworkElementPropertyBinding(FrameworkElement el, string property, BindingBase bindingBase)
        {
            try
            {
                var fieldInfo = el.GetType().GetField(property + "Property",
                    BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy |
                    BindingFlags.IgnoreCase);
                if (fieldInfo != null)
                {
                    // The field is static, so the element argument is not used to read it; it
                    // yields the registered DependencyProperty.
                    var dp = (DependencyProperty)fieldInfo.GetValue(el);
                    if (dp != null && !dp.ReadOnly)
                    {
                        el.SetBinding(dp, bindingBase);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The field is looked up on the given type rather than on the element's own type, which
        /// lets a caller apply a property registered on another class. The string is converted with
        /// GetValue to the property's declared type. When the conversion gives null, or the element
        /// is null, nothing is set, so a bad value leaves the property as it was.
        /// </summary>
        internal static void SetFrameworkElementProperty(Type type, FrameworkElement el, string property, string value)
        {
            try
            {
                var fieldInfo = type.GetField(property + "Property",
                    BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy |
                    BindingFlags.IgnoreCase);
                if (fieldInfo != null)
                {
                    var dp = (DependencyProperty)fieldInfo.GetValue(el);
                    if (dp != null && !dp.ReadOnly)
                    {
                        var val = GetValue(dp.PropertyType, value);
                        if (val != null && el != null)
                        {
                            el.SetValue(dp, val);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

    }
}
