using System;
using System.Windows;
using TeltaTro.Application;
using TeltaTro.Types;
using TeltaTro.StyleResources;
using Syncfusion.Windows.Tools.Controls;
namespace GartaTix.Tabs
{
    /// <summary>
    /// Base class for ribbon tabs. Need while we have a ribbon tab / docked panel single instance appearance - until we
    /// construct ribbon tabs via visiblity toggles rather than creation/destruction on activation. Otherwise a reference to an
    /// instance might exist, but point to a disposed object
    /// </summary>
    public abstract class TabBase : RibbonTab, IDisposable
    {
        protected Boolean InitBinding; //can't use the property as it gets reset before the loaded event fires!
        bool _disposed;

        public abstract void Subscribe();
        public abstract void Unsubscribe();
                
        protected TabBase()
        {
            // Loaded can fire again each time the tab re-enters the visual tree, so the bindings
            // and styling in TabBase_Loaded run again on every such load.
            Loaded += TabBase_Loaded;
        }

        /// <summary>
        /// For any tab ensure Ribbon Tab page buttons are styled correctly
        /// </summary>
        private void TabBase_Loaded(object sender, RoutedEventArgs e)
        {
            if (InitBinding)
            {
                this.CommandBindings.AddRange(TeltaTroApplication.Instance.InitializeCommandBindings());
            }
            this.UpdateRibbonTabStyle(ControlStyleRef._ribbonTabButtonStyle);
        }

        /// <summary>
        /// Ribbon controls can become disabled if dropped on to quick access toolbar when disabled and then reset not to be enabled
        /// This event handler does not let the events be disabled before re-enabling
        /// It also ensure ribbon controls layout correctly when docking and undocking
        /// </summary>
        protected void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only split buttons are forced back on; any other sender keeps the state it was
            // given.
            if (sender is SplitButton sbutton)
            {
                if (!sbutton.IsEnabled)
                {
                    // Setting IsEnabled here raises this handler again with the value true, which
                    // the check above ignores, so it does not loop.
                    sbutton.IsEnabled = true;
                }
            }
        }

        #region iDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); // Ask GC to not bother calling the destructor 
            // destructor would have been called by the GC to clean up managed objects when class gets out of scope.
            // Since dispose has already cleaned up managed objects, save the extra work
        }

        protected virtual void Dispose(bool disposing)
        {
            // A repeated Dispose returns here, so Unsubscribe runs at most once.
            if (_disposed)
                return;

            // Unsubscribe runs and _disposed is set only on the disposing path.
            if (disposing) // true from Dispose(), false from finalizer
            {
                Unsubscribe();
                _disposed = true;
            }
        }

        #endregion
    }
}
