/*
 * A ribbon tab that builds its content from XAML and leaves command display, styling and optional
 * command bindings to its base class; it has nothing to subscribe to.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Syncfusion.Windows.Tools.Controls;

using TeltaTro.Application;
using TeltaTro.Controls;
using TeltaTro.Data;
using TeltaTro.Styles;
using TeltaTro.Types;
using GartaTix.Controls;
using TeltaTro;

using Win32= Microsoft.Win32;

namespace GartaTix.Tabs
{
    /// <summary>
    /// Interaction logic for SpatialTab.xaml
    /// </summary>
    public partial class SpatialTab : TabBase
    {
        /// <summary>
        /// Passes false, so loading this tab adds no command bindings.
        /// </summary>
        public SpatialTab() : this(false)
        {
        }

        public SpatialTab(Boolean initBinding)
        {
            // The base class's Loaded handler reads this to decide whether to add the
            // application's command bindings.
            InitBinding = initBinding;
            InitializeComponent();
        }

        #region TabBase members

        public override void Subscribe()
        {
            //do nothing for now
            return;
        }

        /// <summary>
        /// The base class's Dispose calls this, so disposing this tab only marks it disposed.
        /// </summary>
        public override void Unsubscribe()
        {
            //do nothing for now
            return;
        }

        #endregion
    }
}
