using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using LANVARIO.Ogc.Csw.Client;
using LANVARIO.Ogc.Ows;
using SchemaProviderDefinitions;

namespace CatalogServicesUI
{
    /// <summary>Opens (or only saves) the data behind a record's distribution link.</summary>
    public delegate void LaunchUrlDelegate(IDistributionInfo distInfo, IRecordViewer viewer, bool saveOnly);

    /// <summary>What the host can do with a link: -1 none, 0 shell-open, above 0 a handler kind.</summary>
    public delegate int DistributionOptionActionsDelegate(IDistributionInfo distInfo);

    /// <summary>Draws (or clears) a record's extent on a map window.</summary>
    public delegate void DrawBoundsOnMapDelegate(MapperWindowInfo mapper, BoundingBox bounds, DrawBoundsType drawType);

    public delegate void ShowOptionsDialogDelegate();

    /// <summary>Makes the host's main window the owner of a window about to open.</summary>
    public delegate void SetWindowOwnerDelegate(Window window);

    public delegate void UpdateMapperBBoxEventHandler(object sender, UpdateBBoxEventArgs e);
    public delegate void UpdateSelectionBBoxEventHandler(object sender, UpdateBBoxEventArgs e);
    public delegate void UpdateMapperListEventHandler(object sender, UpdateMapperListEventArgs e);
    public delegate void MapperWindowClosedEventHandler(object sender, MapperWindowClosedEventArgs e);
    public delegate void UpdateFrontWindowEventHandler(object sender, MapperWindowClosedEventArgs e);
    public delegate void ErrorRaisedEventHandler(object sender, ErrorRaisedEventArgs e);
    public delegate void RetrieveMapperListEventHandler(object sender, RetrieveMapperListEventArgs e);
    public delegate void RetrieveMapperBBoxEventHandler(object sender, RetrieveBBoxEventArgs e);
    public delegate void RetrieveSelectionBBoxEventHandler(object sender, RetrieveBBoxEventArgs e);
    public delegate void SetMapperWindowAsFrontEventHandler(object sender, RetrieveBBoxEventArgs e);

    /// <summary>How the browser lays out its search panel and results.</summary>
    public enum DisplayMode
    {
        Normal = 0,
        Accordion
    }

    /// <summary>What the host does with the extent it is given (sent to MapBasic in lower case).</summary>
    public enum DrawBoundsType
    {
        Draw = 0,
        Clear
    }

    /// <summary>A map window of the host: its id, title and current extent.</summary>
    public class MapperWindowInfo
    {
        public MapperWindowInfo(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; private set; }

        public string Name { get; private set; }

        public BoundingBox BBox { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class UpdateBBoxEventArgs : EventArgs
    {
        public UpdateBBoxEventArgs(MapperWindowInfo mapperWindow, bool isFrontWindow)
        {
            MapperWindow = mapperWindow;
            IsFrontWindow = isFrontWindow;
        }

        public MapperWindowInfo MapperWindow { get; private set; }

        /// <summary>True when the change came from the host's front window (not from a request).</summary>
        public bool IsFrontWindow { get; private set; }
    }

    public class UpdateMapperListEventArgs : EventArgs
    {
        public UpdateMapperListEventArgs(List<MapperWindowInfo> mapperWindows)
        {
            MapperWindows = mapperWindows;
        }

        public List<MapperWindowInfo> MapperWindows { get; private set; }
    }

    public class MapperWindowClosedEventArgs : EventArgs
    {
        public MapperWindowClosedEventArgs(MapperWindowInfo mapperWindow)
        {
            MapperWindow = mapperWindow;
        }

        public MapperWindowInfo MapperWindow { get; private set; }
    }

    public class ErrorRaisedEventArgs : EventArgs
    {
        public ErrorRaisedEventArgs(int errorCode, string errorMessage, string functionName)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            FunctionName = functionName;
        }

        public int ErrorCode { get; private set; }

        public string ErrorMessage { get; private set; }

        public string FunctionName { get; private set; }
    }

    public class RetrieveMapperListEventArgs : EventArgs
    {
    }

    public class RetrieveBBoxEventArgs : EventArgs
    {
        public RetrieveBBoxEventArgs(MapperWindowInfo mapperWindow)
        {
            MapperWindow = mapperWindow;
        }

        public MapperWindowInfo MapperWindow { get; private set; }
    }

    /// <summary>
    /// Reads the catalogue addresses the host's library service lists.
    /// </summary>
    public interface ILibSrvcCSWURLAccessor
    {
        bool GetCatalogURLS(ObservableCollection<string> CatalogURLS);
    }

    /// <summary>
    /// Walks, views, edits and deletes the record(s) a record window shows.
    /// </summary>
    public interface IRecordBrowser
    {
        void ViewDetails();
        IRecordViewer CurrentAs(string outputSchema);
        IRecordViewer Current { get; }
        bool SupportsNextPrev();
        bool Next();
        bool Previous();
        bool CanEditRecord();
        void Save(IRecordViewer record, string newXml);
        IRecordViewer GetEditor();
        bool Delete();
    }

    /// <summary>
    /// Settings shared by every request the browser makes.
    /// </summary>
    public static class ConfigurationData
    {
        private static OperationTimeouts _timeouts = new OperationTimeouts(30000, 30000, 60000);

        public static OperationTimeouts TimeoutConfigurationData
        {
            get { return _timeouts; }
            set { _timeouts = value ?? new OperationTimeouts(); }
        }
    }

    /// <summary>
    /// The schema information handed to the providers: the catalogue the record came from.
    /// </summary>
    public class SchemaInfo : ISchemaInfo
    {
        public SchemaInfo(ICatalogServer catalogServer)
        {
            CatalogServer = catalogServer;
        }

        public ICatalogServer CatalogServer { get; private set; }
    }
}
