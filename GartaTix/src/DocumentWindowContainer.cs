using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Types;

namespace GartaTix
{
    /// <summary>
    /// The docking host of a document window (map, browser, layout …): the window's content, and
    /// above it the ribbon the window gets while it floats (AddFloatingWindowRibbon).
    /// </summary>
    public class DocumentWindowContainer : UserControl
    {
        private readonly DockPanel _panel = new DockPanel();
        private Ribbon _ribbon;

        /// <summary>The floating window's ribbon as the core and add-ins see it; null when the window has none.</summary>
        internal IRibbon _floatRibbon;

        public DocumentWindowContainer()
        {
            DocumentWindowContentPanel = new ContentControl { Focusable = false };
            _panel.LastChildFill = true;
            _panel.Children.Add(DocumentWindowContentPanel);
            Content = _panel;
        }

        public DocumentWindowContainer(int windowId, object content) : this()
        {
            WindowId = windowId;
            DocumentWindowContentPanel.Content = content;
        }

        public int WindowId { get; set; }

        /// <summary>Holds the window's own content (the native window's host).</summary>
        public ContentControl DocumentWindowContentPanel { get; }

        public bool HasRibbon => _ribbon != null;

        /// <summary>Shows the ribbon above the content.</summary>
        public void AddRibbon(Ribbon ribbon)
        {
            RemoveRibbon(false);
            _ribbon = ribbon;
            _floatRibbon = new TeltaTroRibbon(ribbon);
            DockPanel.SetDock(ribbon, Dock.Top);
            _panel.Children.Insert(0, ribbon);
        }

        /// <summary>Takes the ribbon away; with dispose set, its tabs drop their subscriptions.</summary>
        public void RemoveRibbon(bool dispose)
        {
            if (_ribbon == null)
                return;
            _panel.Children.Remove(_ribbon);
            if (dispose)
            {
                foreach (var tab in _ribbon.Items.OfType<Tabs.TabBase>().ToList())
                {
                    tab.Dispose();
                }
            }
            _ribbon = null;
            _floatRibbon = null;
        }

        /// <summary>Moves the keyboard focus into the window's content.</summary>
        public void SetFocusToContent()
        {
            if (DocumentWindowContentPanel.Content is UIElement element)
            {
                element.Focus();
                Keyboard.Focus(element as IInputElement);
            }
        }

        /// <summary>Closes a slider popup of the floating window's ribbon, which would otherwise stay on top of other applications.</summary>
        public void CloseSliderIfFloating()
        {
            if (_ribbon == null)
                return;
            foreach (var popup in _ribbon.FindChildren<Popup>())
            {
                popup.IsOpen = false;
            }
        }
    }
}
