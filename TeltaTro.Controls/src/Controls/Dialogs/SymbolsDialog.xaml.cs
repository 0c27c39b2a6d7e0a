using System;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows;
using TeltaTro.MelsaNex.Base;
using TeltaTro.Constants;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;
using TeltaTro.Commands;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.MelsaNex.Controls;

namespace TeltaTro.Controls.Dialogs
{
    /// <summary>
    /// Event arguments for the Symbol Angle event
    /// </summary>
    public class SymbolAngleChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Rotation Angle
        /// </summary>
        public double RotationAngle { get; set; }
        /// <summary>
        /// Symbol Type
        /// </summary>
        public SymbolProperties.SymbolType Type { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="angle">Rotation Angle</param>
        /// <param name="type">Symbol Type</param>
        public SymbolAngleChangedEventArgs(double angle, SymbolProperties.SymbolType type)
        {
            RotationAngle = angle;
            Type = type;
        }
    }

    /// <summary>
    /// Event arguments for the symbol background effect event
    /// </summary>
    public class SymbolBackgroundEffectsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Information about a background effects
        /// </summary>
        public SymbolPatternInfo SymbolBackgroundInfo { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="symbolBackgroundInfo">Information about a background effects</param>
        public SymbolBackgroundEffectsChangedEventArgs(SymbolPatternInfo symbolBackgroundInfo)
        {
            SymbolBackgroundInfo = symbolBackgroundInfo;
        }
    }

    /// <summary>
    /// Symbols dialog that handles the Symbol collection
    /// </summary>
    public partial class SymbolsDialog
    {
        // ToolName Masks
        const uint TN_NONE = 0;

        /// <summary>
        /// Help ID of dialog.
        /// </summary>
        public static int DialogHelpId => ConstantsC.SymbolDialogHelpID();

        /// <summary>
        /// Gets or sets Symbol Properties
        /// </summary>
        public SymbolProperties SymbolPropery { get; set; }

        /// <summary>
        /// Gets or sets Mixed Properties
        /// </summary>
        public uint MixedProperties { get; set; }

        /// <summary>
        /// Gets or sets Changes that were made on the Mixed Properties
        /// </summary>
        public uint ChangedMixedProperties { get; set; }

        /// <summary>
        /// Event that tells the application that the symbol background effects has changed
        /// </summary>
        public static event EventHandler SymbolBackgroundEffectsChangedEvent;

        /// <summary>
        /// Event that tells the application the symbol angle has changed for a given symbol
        /// </summary>
        public static event EventHandler SymbolAngleChangedEvent;

        private void ExecuteSymbolAngleChangedEvent(double angle, SymbolProperties.SymbolType type)
        {
            if (SymbolAngleChangedEvent is { } eventObj)
            {
                var eventArgs = new SymbolAngleChangedEventArgs(angle, type);
                eventObj(this, eventArgs);
            }
        }

        /// <summary>
        /// With no pattern info, handlers get EventArgs.Empty and not the typed arguments, so a
        /// handler must check the argument type before casting.
        /// </summary>
        private void ExecuteSymbolBackgroundChangedEvent(SymbolPatternInfo info)
        {
            // check if there are any attached event handler  
            if (SymbolBackgroundEffectsChangedEvent is { } eventObj)
            {
                if (info != null)
                {
                    var eventArgs = new SymbolBackgroundEffectsChangedEventArgs(info);
                    eventObj(this, eventArgs);
                }
                else
                {
                    eventObj(this, EventArgs.Empty);
                }

            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="mixedToolName"></param>
        public SymbolsDialog(SymbolProperties prop, uint mixedToolName)
        {
            DataContext = this;
            MixedProperties = mixedToolName;
            SymbolPropery = prop;

            this.InitializeComponent();
        }

        #region private methods

        private void BtnClick_OK(object sender, RoutedEventArgs e)
        {
            //check for the collected symbol type
            SymbolPropery = UsrCntrlSymbolSelectionAndViewControl.CollectSelectedSymbolProperties();
            // If the control returns no symbol, OK does nothing and the dialog stays open.
            if (SymbolPropery == null)
            {
                return;
            }

            ChangedMixedProperties = UsrCntrlSymbolSelectionAndViewControl.ChangedMixedProperties();
            // The recently-used list is updated on every confirmed OK, whether or not any mixed
            // property changed.
            TeltaTro.Application.MICore.Instance.CoreController.UpdateMRUSymbolList(SymbolPropery);

            if (ChangedMixedProperties != TN_NONE)
            {
                // Changing the symbol code or name also raises the angle event, since a new symbol
                // can bring a different angle.
                if ((ChangedMixedProperties & SymbolRotationUserControl.TN_SYMBOL_ANGLE) != 0 || (ChangedMixedProperties & SymbolsViewControl.TN_SYMBOL_CODE_OR_NAME_CHANGE) != 0)
                {
                    // Only TTF symbols carry an angle; every other symbol type reports 0.
                    double angle = 0;
                    if (SymbolPropery is TTFSymbolProperties properties)
                    {
                        angle = properties.Angle;
                    }

                    ExecuteSymbolAngleChangedEvent(angle, SymbolPropery.Type);
                }

                // A code or name change also raises the background event, since the pattern
                // belongs to the selected symbol.
                if ((ChangedMixedProperties & SymbolPatternUserControl.TN_SYMBOL_BACKGROUND_EFFECTS) != 0 || (ChangedMixedProperties & SymbolsViewControl.TN_SYMBOL_CODE_OR_NAME_CHANGE) != 0)
                {
                    ExecuteSymbolBackgroundChangedEvent(UsrCntrlSymbolSelectionAndViewControl.UsrCntrlSymbolView.UsrContrlSymbolPattern.PatternInfo);
                }
            }
            DialogResult = true;
            this.Close();
        }

        private void BtnClick_Cancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void SymbolsDialog_Loaded(object sender, RoutedEventArgs e)
        {
            AddHelpIcon(this);
            // The double-click event is static, so the handler is removed on Unloaded to stop a
            // closed dialog from reacting to later double-clicks.
            SymbolsViewControl.SymbolListItemDoubleClicked += BtnClick_OK;
        }
        
        void SymbolDialog_Unloaded(object sender, RoutedEventArgs e)
        {
            SymbolsViewControl.SymbolListItemDoubleClicked -= BtnClick_OK;
        }

        private static void AddHelpIcon(Window window)
        {
            const int WS_EX_CONTEXTHELP = 0x400;

            // The window handle only exists once the window is shown, which is why this runs from
            // Loaded.
            var hwnd = new WindowInteropHelper(window).Handle;
            HWND hwndObject = new HWND(hwnd);

            // Add help button to the dialog.
            var extendedStyle = NativeMethods.GetWindowLong(hwndObject, GWL.GWL_EXSTYLE);
            extendedStyle |= WS_EX_CONTEXTHELP;
            NativeMethods.SetWindowLong(hwndObject, GWL.GWL_EXSTYLE, extendedStyle);

            // A style change takes effect in the title bar only after SWP_FRAMECHANGED; the other
            // flags keep the position, size and z-order as they are.
            NativeMethods.SetWindowPos(hwndObject, HWND.NULL, 0, 0, 0, 0, SWP.SWP_FRAMECHANGED | SWP.SWP_NOMOVE | SWP.SWP_NOSIZE | SWP.SWP_NOZORDER);

            // Add handler for Help key F1 when the dialog is the top window.
            (PresentationSource.FromVisual(window) as HwndSource).AddHook(HelpHook);
        }

        private static IntPtr HelpHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Check for help key pressed
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_CONTEXTHELP = 0xF180;
            // The low four bits of a system command's wParam are used by the system, so they are
            // masked off before comparing with SC_CONTEXTHELP.
            if (msg == WM_SYSCOMMAND && (((int)wParam) & 0xFFF0) == SC_CONTEXTHELP)
            {
                HelpCommands.ContextHelp.Execute(DialogHelpId, showHelp: true);
                handled = true;
            }
            return IntPtr.Zero;
        }
        #endregion
    }
}
