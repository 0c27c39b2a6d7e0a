// Stand-in for the host's TeltaTro.Types object model: the attached properties the host sets on ribbon and
// mini-toolbar controls, and WPF element helpers.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TeltaTro.Types
{
    /// <summary>Attached properties the host keeps on the shell's controls.</summary>
    public static partial class TeltaTroControlCustomProperties
    {
        /// <summary>True on controls an add-in or user added (not built in).</summary>
        public static readonly DependencyProperty IsUserAddedProperty =
            DependencyProperty.RegisterAttached("IsUserAdded", typeof(bool), typeof(TeltaTroControlCustomProperties), new PropertyMetadata(false));

        /// <summary>The name scope of a floating window's ribbon ("WI_{windowId}").</summary>
        public static readonly DependencyProperty NamespaceProperty =
            DependencyProperty.RegisterAttached("Namespace", typeof(string), typeof(TeltaTroControlCustomProperties), new PropertyMetadata(null));

        /// <summary>True on split buttons that show the last command run from them.</summary>
        public static readonly DependencyProperty RememberLastCommandProperty =
            DependencyProperty.RegisterAttached("RememberLastCommand", typeof(bool), typeof(TeltaTroControlCustomProperties), new PropertyMetadata(false));

        /// <summary>True on ribbon tabs whose selection the host tracks.</summary>
        public static readonly DependencyProperty IsTabTrackedProperty =
            DependencyProperty.RegisterAttached("IsTabTracked", typeof(bool), typeof(TeltaTroControlCustomProperties), new PropertyMetadata(true));

        /// <summary>The draw mode of a tool button (a MapBasic DM_ value).</summary>
        public static readonly DependencyProperty DrawModeProperty =
            DependencyProperty.RegisterAttached("DrawMode", typeof(int), typeof(TeltaTroControlCustomProperties), new PropertyMetadata(0));

        public static bool GetIsUserAdded(DependencyObject element) => element != null && (bool)element.GetValue(IsUserAddedProperty);
        public static void SetIsUserAdded(DependencyObject element, bool value) => element.SetValue(IsUserAddedProperty, value);
        public static string GetNamespace(DependencyObject element) => (string)element?.GetValue(NamespaceProperty);
        public static void SetNamespace(DependencyObject element, string value) => element.SetValue(NamespaceProperty, value);
        public static bool GetRememberLastCommand(DependencyObject element) => element != null && (bool)element.GetValue(RememberLastCommandProperty);
        public static void SetRememberLastCommand(DependencyObject element, bool value) => element.SetValue(RememberLastCommandProperty, value);
        public static bool GetIsTabTrackedProperty(DependencyObject element) => element != null && (bool)element.GetValue(IsTabTrackedProperty);
        public static void SetIsTabTrackedProperty(DependencyObject element, bool value) => element.SetValue(IsTabTrackedProperty, value);
        public static int GetDrawMode(DependencyObject element) => element == null ? 0 : (int)element.GetValue(DrawModeProperty);
        public static void SetDrawMode(DependencyObject element, int value) => element.SetValue(DrawModeProperty, value);
    }

    /// <summary>WPF element helpers.</summary>
    public static partial class FrameworkElementExtension
    {
        /// <summary>The element's top-left (or, with bottom, bottom-left) corner in screen coordinates.</summary>
        public static Point GetScreenCoordinate(this FrameworkElement element, bool bottom = false)
        {
            if (element == null || PresentationSource.FromVisual(element) == null)
                return new Point();
            return element.PointToScreen(new Point(0, bottom ? element.ActualHeight : 0));
        }

        /// <summary>The image at the URI.</summary>
        public static ImageSource ToImageSource(this Uri uri)
        {
            if (uri == null)
                return null;
            var image = new BitmapImage();
            image.BeginInit();
            image.UriSource = uri;
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }
    }
}
