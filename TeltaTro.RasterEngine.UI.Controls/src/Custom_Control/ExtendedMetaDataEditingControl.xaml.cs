/*
 * Code-behind for a metadata editing popup that closes its hosting window from either button. The
 * close button runs the view model's cancel command, and the edit button runs its edit command
 * with false. A thumb drags the window around, and a text handler caps the text box at 16383
 * characters or 16383 UTF-8 bytes.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Controls.Custom_Control
{
    /// <summary>
    /// Interaction logic for ExtendedMetaDataEditingControl.xaml
    /// </summary>
    public partial class ExtendedMetaDataEditingControl : BaseControl
    {
        public ExtendedMetaDataEditingControl()
        {
            InitializeComponent();
        }

        private void InfoPopupCloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The window is looked up before the command runs, and the close is skipped when the
            // control is not inside a window.
            var window = Window.GetWindow(this);
            var currentDataContextVm = this.DataContext as EditableRasterPropertyVm;
            if (currentDataContextVm != null)
            {
                currentDataContextVm.EditingCancelCommand.Execute(null);
            }

            if (window != null)
            {
                window.Close();
            }
        }

        private void InfoPopupEditPropertyButton_OnClick(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            var currentDataContextVm = this.DataContext as EditableRasterPropertyVm;
            if (currentDataContextVm != null)
            {
                currentDataContextVm.EditRasterPropertyCommand.Execute(false);
            }

            if (window != null)
            {
                window.Close();
            }
        }

        private void MoveThumb_OnDragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            var window = Window.GetWindow(this);
            // A maximized window is not moved, since changing Top and Left would not reposition
            // it.
            if (window != null && window.WindowState != WindowState.Maximized)
            {
                window.Top += e.VerticalChange;
                window.Left += e.HorizontalChange;
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txtBox = sender as TextBox;
            var byteArray = Encoding.UTF8.GetBytes(txtBox.Text);
            var byteCount = Encoding.UTF8.GetByteCount(txtBox.Text);
            // A char count that differs from the byte count means the text holds multi-byte
            // characters. Example: 10000 two-byte characters give 20000 bytes, so the bytes are
            // cut to 16383 and decoded.
            if (Encoding.UTF8.GetCharCount(byteArray) != byteCount && byteCount >= 16383)
            {
                // Assigning Text raises TextChanged again, and the shorter text is checked once
                // more.
                txtBox.Text = Encoding.UTF8.GetString(
                    Encoding.UTF8.GetBytes(txtBox.Text),
                    0,
                    16383);
            }
            else
            {
                // Single-byte text, or multi-byte text under the byte limit, is capped by
                // character count instead.
                if (txtBox.Text.Length >= 16383)
                {
                    txtBox.Text = txtBox.Text.Substring(0, 16383);
                }
            }
        }
    }
}
