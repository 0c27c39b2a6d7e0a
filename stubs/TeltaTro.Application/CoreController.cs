// Stand-in for the native engine's core controllers (ICommandController, ICoreController) that the
// shell's commands, tabs and dialogs call. CoreController hands MapBasic to the stand-in core
// (TeltaTroCore), which records it; it keeps the command states, command info and script context
// that it is given; the core's licence check stays in force (nothing is licensed); the lists and
// dialogs that only the native engine could fill answer empty or "not done".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using TeltaTro.Application;
using TeltaTro.MelsaNex;
using TeltaTro.Types;

namespace GartaTix
{
    /// <summary>Runs MapBasic and answers the command states of the ribbon.</summary>
    public partial interface ICommandController
    {
        void RunMapBasicCommand(string command, bool doNotRecord = false, bool showcommand = false);

        string EvalMapBasicCommand(string command, bool echo = false, bool updateSession = false, ExprInfo exprInfo = null);

        void EnableCommand(int commandId, bool enable);

        bool IsCommandEnabled(int commandId);

        int GetCommandIdToExecute(int commandId);

        bool IsFeatureLicensed(int featureId, bool quitIfUnlicensed = false);

        bool IsUIControlLicensed(string controls, bool quitIfUnlicensed = false);

        void CallMapBasicSubroutine(string subroutine, UIntPtr programHandle, string argument);

        void InvokeOleDdeCallback(int type, string server, string topic);

        ILayoutCommand LayoutCommand(int windowId);

        ILegendCommand LegendCommand(int windowId);
    }

    /// <summary>The control of a layout window, through which the core drives it.</summary>
    public interface ILayoutCommand
    {
    }

    /// <summary>The control of a legend window, through which the core drives it.</summary>
    public interface ILegendCommand
    {
    }

    /// <summary>The core's own controller: command info, scripting context, lists and dialogs of the engine.</summary>
    public partial interface ICoreController : ICommandController
    {
        void SetCmdInfo(int id, int value);

        void SetCmdInfo(int id, string value);

        string GetVersionDisplayString();

        void ShowContextHelp(int helpId, bool isDialog);

        UIntPtr GetCurrentMbProgramHandle();

        void SetScriptContext(int windowId, string table, string column, int layerId, string expression);

        string GetAndClearErrors();

        bool WorkspaceLoading();

        void MapperSizeStateChanged(int windowId);

        string GetFunctionList();

        string GetRegisteredFunctionList();

        string GetDefinesList();

        string GetGenericDefinesList();

        string GetTokensList();

        bool GetFcnInfo(string name, out MBFcnInfo fcnInfo);

        LayerType GetLayerType(int mapId, int layerId);

        Dictionary<string, int> GetRasterImageStyles(int mapId, int layerId);

        IEnumerable<string> GetAllSupportedOGRDrivers();

        string GetOGRDriverMetadata(string driver, string key);

        string GetAdornmentDefaultBackgroundClause();

        bool IsSupportedDropObject(IDataObject data);

        bool HandleDragDrop(IDataObject data);

        void RaiseLayoutDesignerTextStyleChanged(int layoutWindowId);

        bool ShowExpressionDialog(ref string expression, string table, out int resultType);

        void ValidateTableExpr(string expression, string table, out int resultType);

        bool GetJoinCondition(string table1, string table2, ref string column1, ref string column2, ref int score, bool interactive);

        void ShowTableStatisticsDialog(string table);

        void GetSelectedLayers(List<int> mapNumbers, List<int> layerNumbers);

        IEnumerable<KeyValuePair<string, string>> GetStyleProviderOverrides();

        ImageSource GetStyleSwatch(string style, int styleType, int width, int height);

        string GetSaveImageMB(IntPtr window, int fileType, bool showDialog, bool exportTimeSlider);

        void ExportTimeSeriesImages(IntPtr window, IntPtr mapWindow, string imageProperties, string fileName, int fileType, int suffix, List<string> frames);

        IEnumerable<string> GetConnectionSchemas(UIntPtr connection);

        string GetConnectionTableSrid(UIntPtr connection, string schema, string table, string column, ref int srid);
    }

    /// <summary>What an evaluation tells about its expression: the column type of the result.</summary>
    public class ExprInfo
    {
        public int ExprType { get; set; }
    }

    /// <summary>The stand-in core's controller.</summary>
    public partial class CoreController : ICoreController
    {
        private readonly object _lock = new object();
        private readonly HashSet<int> _disabledCommands = new HashSet<int>();
        private readonly Dictionary<int, object> _cmdInfo = new Dictionary<int, object>();

        /// <summary>The command info set for the next command (menu id, tool button id, name…).</summary>
        public object GetCmdInfo(int id)
        {
            lock (_lock)
            {
                object value;
                return _cmdInfo.TryGetValue(id, out value) ? value : null;
            }
        }

        /// <summary>The window, table, column and layer that scripts run against.</summary>
        public Tuple<int, string, string, int, string> ScriptContext { get; private set; }

        public void RunMapBasicCommand(string command, bool doNotRecord = false, bool showcommand = false)
        {
            TeltaTroCore.RunMapBasicCommand(command, doNotRecord, showcommand);
        }

        public string EvalMapBasicCommand(string command, bool echo = false, bool updateSession = false, ExprInfo exprInfo = null)
        {
            return TeltaTroCore.EvalMapBasicCommand(command, echo, updateSession);
        }

        public void EnableCommand(int commandId, bool enable)
        {
            lock (_lock)
            {
                if (enable)
                {
                    _disabledCommands.Remove(commandId);
                }
                else
                {
                    _disabledCommands.Add(commandId);
                }
            }
        }

        public bool IsCommandEnabled(int commandId)
        {
            lock (_lock)
            {
                return !_disabledCommands.Contains(commandId);
            }
        }

        public int GetCommandIdToExecute(int commandId) => commandId;

        /// <summary>The stand-in core holds no licence: no feature is licensed.</summary>
        public bool IsFeatureLicensed(int featureId, bool quitIfUnlicensed = false) => TeltaTroCore.IsLicensed;

        /// <summary>The stand-in core holds no licence: no control group is licensed.</summary>
        public bool IsUIControlLicensed(string controls, bool quitIfUnlicensed = false) => TeltaTroCore.IsLicensed;

        public void CallMapBasicSubroutine(string subroutine, UIntPtr programHandle, string argument)
        {
            RunMapBasicCommand("Call " + subroutine + (argument == null ? "" : "(\"" + argument.Replace("\"", "\"\"") + "\")"));
        }

        public void InvokeOleDdeCallback(int type, string server, string topic)
        {
            // No OLE or DDE client is connected to the stand-in core.
        }

        /// <summary>The layout control that the shell shows for that window, if it is one.</summary>
        public ILayoutCommand LayoutCommand(int windowId) => (TeltaTroApplication.Instance.Windows.FromId(windowId) as WindowInfo)?.UserControl as ILayoutCommand;

        /// <summary>The legend control that the shell shows for that window, if it is one.</summary>
        public ILegendCommand LegendCommand(int windowId) => (TeltaTroApplication.Instance.Windows.FromId(windowId) as WindowInfo)?.UserControl as ILegendCommand;

        public void SetCmdInfo(int id, int value)
        {
            lock (_lock) _cmdInfo[id] = value;
        }

        public void SetCmdInfo(int id, string value)
        {
            lock (_lock) _cmdInfo[id] = value;
        }

        public string GetVersionDisplayString() => TeltaTroCore.GetVersionDisplayString();

        /// <summary>The stand-in core has no help viewer of its own.</summary>
        public void ShowContextHelp(int helpId, bool isDialog)
        {
        }

        /// <summary>No MapBasic program (.MBX) runs in the stand-in core.</summary>
        public UIntPtr GetCurrentMbProgramHandle() => UIntPtr.Zero;

        public void SetScriptContext(int windowId, string table, string column, int layerId, string expression)
        {
            ScriptContext = Tuple.Create(windowId, table, column, layerId, expression);
        }

        public string GetAndClearErrors() => TeltaTroCore.GetAndClearErrors();

        public bool WorkspaceLoading() => false;

        public void MapperSizeStateChanged(int windowId)
        {
        }

        // The stand-in core has no MapBasic function, define or token tables.
        public string GetFunctionList() => "";

        public string GetRegisteredFunctionList() => "";

        public string GetDefinesList() => "";

        public string GetGenericDefinesList() => "";

        public string GetTokensList() => "";

        public bool GetFcnInfo(string name, out MBFcnInfo fcnInfo)
        {
            fcnInfo = new MBFcnInfo();
            return false;
        }

        public LayerType GetLayerType(int mapId, int layerId) => TeltaTroCore.LayerTypeOf(mapId, layerId);

        public Dictionary<string, int> GetRasterImageStyles(int mapId, int layerId) => new Dictionary<string, int>();

        public IEnumerable<string> GetAllSupportedOGRDrivers() => Enumerable.Empty<string>();

        public string GetOGRDriverMetadata(string driver, string key) => "";

        public string GetAdornmentDefaultBackgroundClause() => "";

        /// <summary>Files dropped on the shell open as tables.</summary>
        public bool IsSupportedDropObject(IDataObject data) => data != null && data.GetDataPresent(DataFormats.FileDrop);

        public bool HandleDragDrop(IDataObject data)
        {
            if (!IsSupportedDropObject(data))
            {
                return false;
            }
            foreach (var file in (string[])data.GetData(DataFormats.FileDrop))
            {
                RunMapBasicCommand("Open Table \"" + file + "\" Interactive", false, true);
            }
            return true;
        }

        public void RaiseLayoutDesignerTextStyleChanged(int layoutWindowId)
        {
            MICore.Instance.EventBroker.OnLayoutDesignerTextStyleChanged(new WindowEventArgs());
        }

        /// <summary>The stand-in core has no expression dialog: the expression stays as it is.</summary>
        public bool ShowExpressionDialog(ref string expression, string table, out int resultType)
        {
            resultType = 0;
            return false;
        }

        public void ValidateTableExpr(string expression, string table, out int resultType)
        {
            resultType = 0;
        }

        /// <summary>The stand-in core knows no columns, so it finds no join condition.</summary>
        public bool GetJoinCondition(string table1, string table2, ref string column1, ref string column2, ref int score, bool interactive) => false;

        /// <summary>The stand-in core keeps no layer selection: the lists stay empty.</summary>
        public void GetSelectedLayers(List<int> mapNumbers, List<int> layerNumbers)
        {
        }

        /// <summary>No style overrides are set in the stand-in core.</summary>
        public IEnumerable<KeyValuePair<string, string>> GetStyleProviderOverrides() => Enumerable.Empty<KeyValuePair<string, string>>();

        /// <summary>The stand-in core has no renderer, so it draws no swatch.</summary>
        public ImageSource GetStyleSwatch(string style, int styleType, int width, int height) => null;

        /// <summary>The stand-in core has no image-properties dialog: no extra clause.</summary>
        public string GetSaveImageMB(IntPtr window, int fileType, bool showDialog, bool exportTimeSlider) => "";

        /// <summary>Saves the map window as one image; the stand-in core has no time frames to add.</summary>
        public void ExportTimeSeriesImages(IntPtr window, IntPtr mapWindow, string imageProperties, string fileName, int fileType, int suffix, List<string> frames)
        {
            RunMapBasicCommand("Save Window " + mapWindow.ToInt64() + " As \"" + fileName + "\" " + imageProperties);
        }

        // The stand-in core has no database connections, so it lists no schemas and finds no SRID.
        public IEnumerable<string> GetConnectionSchemas(UIntPtr connection) => Enumerable.Empty<string>();

        public string GetConnectionTableSrid(UIntPtr connection, string schema, string table, string column, ref int srid) => "";

        /// <summary>The stand-in core has no statistics dialog.</summary>
        public void ShowTableStatisticsDialog(string table)
        {
        }
    }
}
