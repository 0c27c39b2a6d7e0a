/*
 * Code-behind for a user control that only loads its XAML layout and holds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Interaction logic for QueryMessagePanel.xaml
    /// </summary>
    public partial class QueryMessagePanel : UserControl
    {
        public QueryMessagePanel()
        {
            InitializeComponent();
        }
    }
}
