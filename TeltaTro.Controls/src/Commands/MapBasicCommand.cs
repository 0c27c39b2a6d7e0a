/*
 * Exposes MapBasic statements as WPF commands that all run through one static command controller.
 * The base class keeps a composite format string, and each subclass fills it in Execute with a
 * menu id, a map setting, or a layer id plus an editable flag, then hands the text to
 * RunMapBasicCommand. Enabled state comes from the controller when a command id is positive, and
 * otherwise from the cached field. CommandController must be assigned before use; while it is
 * null, the guarded Execute methods do nothing and the enable setters are ignored. One subclass
 * keeps its own CanExecuteChanged list so it can refresh its subscribers without a global requery.
 */
using System;
using System.Windows.Input;
using TeltaTro.Constants;
using GartaTix;
using TeltaTro.Types;
using TeltaTro.Controls.Properties; 
using TeltaTro.MelsaNex.SolvoVio;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Base for every command here; _mbCommand holds a string.Format pattern that derived Execute
    /// methods fill with their arguments.
    /// </summary>
    public class MapBasicCommand : TeltaTroCommand
    {
        /// <summary>
        /// Set once by the constructor chain; LayerLabelStyleCommand replaces it afterwards in its
        /// own constructor.
        /// </summary>
        protected string _mbCommand;
        protected int? _customHelpId;

        // Reference to the command controller. The command controller exposes methods to
        // run MapBasic commands from this add-in.
        public static ICommandController CommandController
        {
            get;
            set;
        }
       
        public bool EnableCommand
        {
            // Write-only and silently ignored while CommandController is null, so an enableCommand
            // value passed to a constructor before the controller is assigned is dropped.
            set
            {
                if (CommandController != null)
                {
                    CommandController.EnableCommand(CommandId, value);
                }
            }
        }

        public override bool Enabled
        {
            get
            {
                
                try
                {
                    // A positive CommandId asks the controller. For id 0 it falls back to
                    // CanExecute(null, null), which in this class just returns the current
                    // _enabled. Any exception, including a null controller when the id is
                    // positive, yields false. The getter writes _enabled directly, so
                    // PropertyChanged is not raised here.
                    _enabled = (CommandId > 0) ? CommandController.IsCommandEnabled(CommandId) : CanExecute(null, null);
        
                   
                }
                catch 
                {
                    _enabled = false;
                    
                }
                
                return _enabled;
            }

            set
            {
                // Raising only on a real change keeps bound UI from refreshing on every poll.
                if (_enabled != value)
                {
                    _enabled = value;
                    OnPropertyChanged("Enabled");
                }
            }
        }
        public int? CustomHelpId
        {
            get
            {
                return _customHelpId;
            }
            internal set
            {
                // A null value passes this check because a lifted comparison with null is false,
                // so null clears the custom help id.
                if (value < 0)
                    throw new ArgumentException(Resources.Command_TeltaTroCommand_CustomHelpId_Error, "CustomHelpId");

                _customHelpId = value;
            }
        }

        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Reading Enabled refreshes _enabled first, so the return below sees the refreshed
            // value; with a null e the cached value is returned without a refresh.
            if (e != null)
                e.CanExecute = Enabled; 
             return _enabled;
        }
       
        public MapBasicCommand()
            : this("", "", "", typeof(MapBasicCommand), null)
        {
        }

        public MapBasicCommand(string text, string name, string mapBasicCommand, InputGestureCollection inputGestureCollection)
            : this(text, name, mapBasicCommand, typeof(MapBasicCommand), inputGestureCollection)
        {
        }
        
        /// <summary>
        /// Every other constructor in the file ends up here.
        /// </summary>
        public MapBasicCommand(string text, string name, string mapBasicCommand, Type ownerType,
            InputGestureCollection inputGestureCollection) : base(text, name, ownerType, inputGestureCollection)
        {
            _mbCommand = mapBasicCommand;
        }
       
    }

    public class MapBasicRunMenuCommand : MapBasicCommand
    {
        /// <summary>
        /// The placeholder receives the id returned by GetCommandIdToExecute, not CommandId itself.
        /// </summary>
        private const string command = "run menu command {0}";
       
        public MapBasicRunMenuCommand()
            : this(0, "0", typeof(MapBasicRunMenuCommand), null)
        {
        }
        /// <summary>
        /// The base always receives typeof(MapBasicRunMenuCommand) as its owner type, whatever
        /// ownerType holds.
        /// </summary>
        public MapBasicRunMenuCommand(int commandId, string name, Type ownerType, InputGestureCollection inputGestureCollection)
          : base("", name, command, typeof(MapBasicRunMenuCommand), inputGestureCollection)
        {
            CommandId = commandId;
        }
        public MapBasicRunMenuCommand(int commandId, string name, InputGestureCollection inputGestureCollection)
            : this(commandId, name, typeof(MapBasicRunMenuCommand), inputGestureCollection)
        {
            CommandId = commandId;
        }

        /// <summary>
        /// The UI properties are assigned before CreateScreenTip so the tip is built from them.
        /// EnableCommand goes to the controller only if one is already assigned.
        /// </summary>
        public MapBasicRunMenuCommand(int commandId, string name,  InputGestureCollection inputGestureCollection, 
            string text, string smallIcon, string largeIcon,string tooltipDescription, string tooltipText,string tooltipDisabledText,
            bool enableCommand, string category): this(commandId , name,   typeof(MapBasicRunMenuCommand), inputGestureCollection)
        {
            CommandId = commandId;
            Text = text;
            SmallIcon = smallIcon;
            LargeIcon = largeIcon;
            ToolTipDescription = tooltipDescription;
            ToolTipText = tooltipText;
            ToolTipDisabledText = tooltipDisabledText;
            EnableCommand = enableCommand;
            Category = category;
            CreateScreenTip();
        }

        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            if (CommandController != null)
            {
                // The controller maps the stored id to the one to run; if it returns 305, the
                // statement becomes "run menu command 305".
                int cmdId = CommandController.GetCommandIdToExecute(CommandId);
                string mapBasicCommand = string.Format(_mbCommand, cmdId) ;
                // MouseMode transitions based on executed MB(EventHandler, ToolManager)
                CommandController.RunMapBasicCommand(mapBasicCommand, true, false);
                
                // The formatted statement is logged after it has been sent to the controller.
                UsageLogger.LogCommandEvent("mapbasic", mapBasicCommand, null);
            }
        }

        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (CommandController != null)
            {
                // Going through the setter raises PropertyChanged when the controller's answer
                // differs from the cached value.
                Enabled = CommandController.IsCommandEnabled(CommandId);
                return _enabled;
            }
            else
                return false;
          
        }
    }

    /// <summary>
    /// Lets the owner signal CanExecuteChanged to just this command's subscribers instead of
    /// forcing a full CommandManager requery.
    /// </summary>
    public class SelectiveRequeryRunMenuCommand : MapBasicRunMenuCommand
    {
        /// <summary>
        /// Holds the same handlers that are also attached to CommandManager.RequerySuggested.
        /// </summary>
        private EventHandler _internalCanExecuteChanged;

        public SelectiveRequeryRunMenuCommand(int commandId, string name,  InputGestureCollection inputGestureCollection)
            : base(commandId, name, typeof(MapBasicRunMenuCommand), inputGestureCollection)
        {
        }
        // This method overrides the base class handling of events
        public override event EventHandler CanExecuteChanged
        {
            add
            {
                if (value != null)
                {
                    // Each handler joins both lists, so it fires on any global requery and on
                    // RaiseCanExecuteChanged. Remove takes it out of both, which keeps them in
                    // step.
                    _internalCanExecuteChanged += value;
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (value != null)
                {
                    _internalCanExecuteChanged -= value;
                    CommandManager.RequerySuggested -= value;
                }
            }
        }
        // This method was introduced to allow us to call OnCanExecuteChanged 
        // without firing CommandManager.RequerySuggested
        public override void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }
        // This method is called ONLY when we want to refresh enable/disable 
        // states without doing a full CommandManager requery
        protected virtual void OnCanExecuteChanged()
        {
            // Copying to a local keeps the invocation list from changing between the null check
            // and the call.
            EventHandler handler = _internalCanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Its pattern has five placeholders and is set after the base constructor, so it replaces "run
    /// menu command {0}".
    /// </summary>
    [Serializable]
    class LayerLabelStyleCommand : MapBasicRunMenuCommand
    {
        //Note: MapBasic has no GetLayerLabelFontSize() function, requires a special call after any Execute call to update state of attribute family
        public LayerLabelStyleCommand(string text, string name, int cmdId, InputGestureCollection inputGestureCollection)
            :base(cmdId, name, inputGestureCollection)
        {
            _mbCommand = "set map window {0} Layer {1} label font (\"{2}\", {3},{4},0)";
            Text = text;
            // At most one gesture is accepted. A null collection fails here with a
            // NullReferenceException rather than an ArgumentException.
            if (inputGestureCollection.Count > 1)
                throw new ArgumentException(Resources.Command_TeltaTroCommand_MultipleKeyGesture_Error, "inputGestureCollection");
            // This check runs after the base constructor has already stored cmdId in CommandId.
            if (cmdId < 0)
                throw new ArgumentException(Resources.Command_TeltaTroCommand_CommandId_Error, "cmdId");
            CommandId = cmdId;
        }

        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
        }

        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            return false;
        }
    }


    [Serializable]
    class LayerLabelStyleBoldCommand : LayerLabelStyleCommand
    {
        public LayerLabelStyleBoldCommand(string text, string name, int cmdId, InputGestureCollection inputGestureCollection)
            : base(text, name, cmdId, inputGestureCollection)
        {
            
        }
        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
          
        }
    }

    [Serializable]
    class LayerLabelStyleItalicCommand : LayerLabelStyleCommand
    {
        public LayerLabelStyleItalicCommand(string text, string name, int cmdId, InputGestureCollection inputGestureCollection)
            : base(text, name, cmdId, inputGestureCollection)
        {

        }
        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
           
        }
    }

    [Serializable]
    class LayerLabelStyleUnderlineCommand : LayerLabelStyleCommand
    {
        public LayerLabelStyleUnderlineCommand(string text, string name, int cmdId, InputGestureCollection inputGestureCollection)
            : base(text, name, cmdId, inputGestureCollection)
        {
        }
        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
           
        }
    }

    [Serializable]
    class LayerLabelStyleSizeCommand : LayerLabelStyleCommand
    {
        public LayerLabelStyleSizeCommand(string text, string name, int cmdId, InputGestureCollection inputGestureCollection)
            : base(text, name, cmdId, inputGestureCollection)
        {
        }
        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
           
        }
    }

    [Serializable]
    class LayerLabelFontNameCommand : LayerLabelStyleCommand
    {
        public LayerLabelFontNameCommand(string text, string name, int cmdId, InputGestureCollection inputGestureCollection)
            : base(text, name, cmdId, inputGestureCollection)
        {
        }
        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
          
        }
    }

    /// <summary>
    /// Formats "set map {0}" with the parameter captured at construction and runs it whenever the
    /// controller is set.
    /// </summary>
    [Serializable]
    class MapSetCommand : MapBasicCommand
    {
        private const string MbCommand = "set map {0}";

        public string CmdParam { get; private set; }

        public MapSetCommand(string name, string cmd, InputGestureCollection inputGestureCollection) 
            : base("", name, MbCommand, inputGestureCollection)
        {
            // Stored whole and substituted verbatim, so cmd must already be valid MapBasic clause
            // text.
            CmdParam = cmd;
        }

        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            if (CommandController != null)
            {
                string mapBasicCommand = string.Format(_mbCommand, CmdParam);
                CommandController.RunMapBasicCommand(mapBasicCommand, true, true);
            }
        }
        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Reports true without setting e.CanExecute.
            return true;
        }
    }

    [Serializable]
    class LayerEditCommand : MapBasicCommand
    {
        /// <summary>
        /// {0} is the layer taken from the command parameter, and {1} is the Editable value
        /// captured at construction.
        /// </summary>
        private const string MbCommand = "set map window frontwindow() layer {0} Editable {1}";

        public string CmdParam { get; private set; }

        public LayerEditCommand(string name, string cmd, InputGestureCollection inputGestureCollection) 
            : base("", name, MbCommand, inputGestureCollection)
        {
            CmdParam = cmd;
        }

        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            if (CommandController != null && (e.Parameter != null))
            {
                // Only a boxed int counts as a layer; any other parameter type maps to -1 and
                // nothing runs. For example, Parameter 2 with CmdParam "On" gives "set map window
                // frontwindow() layer 2 Editable On".
                var layerId = e.Parameter is int ? (int) e.Parameter:-1; ;

                if (layerId > -1)
                {
                    string mapBasicCommand = string.Format(_mbCommand, e.Parameter, CmdParam);
                    CommandController.RunMapBasicCommand(mapBasicCommand, true, true);
                }
            }
        }
        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e != null)
            {
                // Availability depends only on licensing, not on the controller or the current
                // map.
                e.CanExecute = IsLicensed;
            }
            return IsLicensed;
        }
    }

    /// <summary>
    /// Executes a callback described by a CallBackHandlerCommandParam passed as the command
    /// parameter. Any other parameter type does nothing.
    /// </summary>
    [Serializable]
    public class CustomCallbackHandlerCommand : MapBasicCommand
    {
        public CustomCallbackHandlerCommand()
            : base("", "CustomCallbackHandler", "", null)
        {
        }

        public CustomCallbackHandlerCommand(string name, InputGestureCollection inputGestureCollection)
            : base("", name, "", inputGestureCollection)
        {
        }

        public override void Execute(object sender, ExecutedRoutedEventArgs e)
        {
            var cmdParam = e.Parameter as CallBackHandlerCommandParam;

            if (CommandController != null && (cmdParam != null))
            {
                // Call the command info setter with the appropriate commandinfo ids
                var viewCtrl = CommandController as ICoreController;
                if (viewCtrl != null)
                {
                  
                    // Starts from the parameter's id. It is replaced by the button pad id unless
                    // that lookup returns -1, and any exception during the lookup keeps the
                    // original id.
                    var id = cmdParam.Id;

                    try
                    {
                        if (Application.MICore.Instance.MIApplication != null && Application.MICore.Instance.MIApplication.TeltaTroExtensibility != null)
                        {
                            var actualId = Application.MICore.Instance.MIApplication.TeltaTroExtensibility.GetButtonPadId(id);

                            if (actualId != -1)
                                id = actualId;
                        }
                    }
                    catch
                    {
                        id = cmdParam.Id;
                    }


                    // The menu and tool-button entries receive the same id, so either can be read
                    // back for this call.
                    viewCtrl.SetCmdInfo(TeltaTroConstants.CmdInfoMenuId, id);
                    viewCtrl.SetCmdInfo(TeltaTroConstants.CmdInfoToolBtnId, id);

                    viewCtrl.SetCmdInfo(ConstantsC.CmdInfoName(), cmdParam.Name);
                    viewCtrl.SetCmdInfo(ConstantsC.CmdInfoFullName(), cmdParam.FullName);
                    // The button check uses the original cmdParam.Id, not the remapped id. The
                    // flag entry is written only for ids that are not tool buttons.
                    if (!AddInControlsEnumerator.Instance.IsToolButton(cmdParam.Id))
                        viewCtrl.SetCmdInfo(TeltaTroConstants.CmdInfoFlag, ConstantsC.CmdInfoFlagDefault());
                }

                // The command info is written before the call so the callee can read it. Type 0
                // calls a MapBasic subroutine with Topic and Handle; any other Type goes to
                // InvokeOleDdeCallback with Type, Server and Topic.
                if (cmdParam.Type == 0)
                    CommandController.CallMapBasicSubroutine(cmdParam.Topic, cmdParam.Handle, null);
                else
                    CommandController.InvokeOleDdeCallback(cmdParam.Type, cmdParam.Server, cmdParam.Topic);
            }
        }

        public override bool CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always reports enabled. It assigns e.CanExecute directly, so e must not be null.
            Enabled = e.CanExecute = true; 
            return _enabled;
        }
    }

}
