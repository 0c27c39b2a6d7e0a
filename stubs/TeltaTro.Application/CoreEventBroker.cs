// Stand-in for the native engine's event broker (MICore.EventBroker): the core's own events, raised
// by the stand-in core's controller where it changes what they report.
using System;
using TeltaTro.Types;

namespace TeltaTro.Application
{
    public partial class CoreEventBroker
    {
        public event EventHandler<TablePropertyChangeEventArgs> TableChanged;

        public event EventHandler<ManagedSessionPreferencesChangedEventArgs> ManagedSessionPreferenceChanged;

        public event EventHandler<WindowEventArgs> LayoutDesignerTextStyleChanged;

        public event EventHandler<FrameEventArgs> LayoutSymbolFramePropertiesChanged;

        public void OnTableChanged(TablePropertyChangeEventArgs args) => TableChanged?.Invoke(this, args);

        public void OnManagedSessionPreferenceChanged(ManagedSessionPreferencesChangedEventArgs args) => ManagedSessionPreferenceChanged?.Invoke(this, args);

        public void OnLayoutDesignerTextStyleChanged(WindowEventArgs args) => LayoutDesignerTextStyleChanged?.Invoke(this, args);

        public void OnLayoutSymbolFramePropertiesChanged(FrameEventArgs args) => LayoutSymbolFramePropertiesChanged?.Invoke(this, args);
    }
}
