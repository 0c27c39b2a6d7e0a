// Stand-in for the host's TeltaTro.Types object model (served by the native engine): the attached
// properties that the 031 shell reads and writes on ribbon controls (control id, namespace, tag,
// context help id, QAT flag) and the proxy an add-in sees for such a control.
using System.Windows;

namespace TeltaTro.Types
{
    public static partial class TeltaTroControlCustomPropertiesExtended
    {
        public static readonly DependencyProperty ControlIdProperty =
            DependencyProperty.RegisterAttached("ControlId", typeof(int), typeof(TeltaTroControlCustomPropertiesExtended), new PropertyMetadata(0));

        public static readonly DependencyProperty TeltaTroControlTagProperty =
            DependencyProperty.RegisterAttached("TeltaTroControlTag", typeof(object), typeof(TeltaTroControlCustomPropertiesExtended), new PropertyMetadata(null));

        public static readonly DependencyProperty ContextHelpIdProperty =
            DependencyProperty.RegisterAttached("ContextHelpId", typeof(object), typeof(TeltaTroControlCustomPropertiesExtended), new PropertyMetadata(null));

        public static readonly DependencyProperty IsQatItemProperty =
            DependencyProperty.RegisterAttached("IsQatItem", typeof(bool), typeof(TeltaTroControlCustomPropertiesExtended), new PropertyMetadata(false));

        public static int GetControlId(this DependencyObject element) => element == null ? 0 : (int)element.GetValue(ControlIdProperty);
        public static void SetControlId(this DependencyObject element, int value) => element.SetValue(ControlIdProperty, value);
        public static object GetTeltaTroControlTag(this DependencyObject element) => element?.GetValue(TeltaTroControlTagProperty);
        public static void SetTeltaTroControlTag(this DependencyObject element, object value) => element.SetValue(TeltaTroControlTagProperty, value);
        public static object GetContextHelpId(this DependencyObject element) => element?.GetValue(ContextHelpIdProperty);
        public static void SetContextHelpId(this DependencyObject element, object value) => element.SetValue(ContextHelpIdProperty, value);
        public static bool GetIsQatItem(this DependencyObject element) => element != null && (bool)element.GetValue(IsQatItemProperty);
        public static void SetIsQatItem(this DependencyObject element, bool value) => element.SetValue(IsQatItemProperty, value);
        public static bool GetIsUserAdded(this DependencyObject element) => TeltaTroControlCustomProperties.GetIsUserAdded(element);
        public static void SetIsUserAdded(this DependencyObject element, bool value) => TeltaTroControlCustomProperties.SetIsUserAdded(element, value);
        public static string GetNamespace(this DependencyObject element) => TeltaTroControlCustomProperties.GetNamespace(element);
        public static void SetNamespace(this DependencyObject element, string value) => TeltaTroControlCustomProperties.SetNamespace(element, value);

        /// <summary>The control as an add-in sees it (its name, caption, id and help id).</summary>
        public static ITeltaTroControl GetProxyControl(this UIElement element)
        {
            var fe = element as FrameworkElement;
            return fe == null ? null : new TeltaTroUnknownControl(fe);
        }
    }
}

namespace TeltaTro.Types
{
    public partial class WindowInfo
    {
        /// <summary>The ribbon tab the shell showed last for this window (tab tracking by window).</summary>
        public string LastTab { get; set; }
    }
}

namespace TeltaTro.Types
{
    using System.Windows.Controls;

    /// <summary>
    /// Stand-in for the host's native window host (a document window's native map, browser or
    /// layout window inside WPF): it carries the core's window id; the stand-in core has no native
    /// window to show in it.
    /// </summary>
    public partial class XvtHwndHost : ContentControl
    {
        public XvtHwndHost(int windowId)
        {
            WindowId = windowId;
        }

        public int WindowId { get; }
    }

    public static partial class TeltaTroControlCustomPropertiesExtended
    {
        public static bool GetIsTabTrackedProperty(this DependencyObject element) => TeltaTroControlCustomProperties.GetIsTabTrackedProperty(element);
    }
}

namespace TeltaTro.Types
{
    using System.Collections.Generic;
    using System.Windows.Input;

    /// <summary>An open database connection as the application lists it (the shell's recent-connections menu fills the list).</summary>
    public partial class TeltaTroConnection : CrossAppDomainObject, IConnection
    {
        public TeltaTroConnection(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>The connection as the Explorer shows and searches it: its name.</summary>
        public string ConnectionString => Name;

        public override string ToString() => Name;
    }

    public partial class GartaTixApplicationImpl
    {
        /// <summary>The open database connections.</summary>
        public IList<TeltaTroConnection> Connections { get; } = new List<TeltaTroConnection>();
    }

    /// <summary>A command an add-in handed across the add-in boundary, as the shell uses it.</summary>
    public partial class CommandContractToViewAddInAddInAdapter : ICommand
    {
        public CommandContractToViewAddInAddInAdapter(ICommandContract contract)
        {
            Contract = contract;
        }

        public ICommandContract Contract { get; }

        public event System.EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) => Contract != null && Contract.CanExecute(parameter);

        public void Execute(object parameter) => Contract?.Execute(parameter);
    }
}
