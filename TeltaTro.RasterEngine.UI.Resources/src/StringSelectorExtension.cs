/*
 * XAML markup extension that looks up its constructor key in Strings.ResourceManager and returns
 * that string, or a fixed placeholder when the key is null, empty or not found.
 */
using System;
using System.Windows.Markup;

namespace TeltaTro.RasterEngine.UI.Resources
{
    [MarkupExtensionReturnType(typeof(string))]
    public class StringSelectorExtension : MarkupExtension
    {
        string _key;
        string _keyNotFound = "KEY_NOT_FOUND";

        public StringSelectorExtension(string key)
        {
            _key = key;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning early keeps a null key away from ResourceManager.GetString, which throws
            // ArgumentNullException on null.
            if (String.IsNullOrEmpty(_key))
            {
                return _keyNotFound;
            }
            return Strings.ResourceManager.GetString(_key) ?? _keyNotFound;
        }
    }
}
