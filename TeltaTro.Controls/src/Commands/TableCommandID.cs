using System;
using System.Linq;
using System.Windows;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Table Commands.
    /// Note: These values must be in synch with those in TableCommands.h
    /// in the Common MFC project
    /// </summary>
    [Command(typeof(TableCommands))]
    public enum TableCommandID
    {
        /// <summary>
        /// Revert
        /// </summary>
        RevertTable = 107,

        /// <summary>
        /// Update Column
        /// </summary>
        UpdateColumn = 405,

        /// <summary>
        /// Append
        /// </summary>
        Append = 411,

        /// <summary>
        /// GeoCode
        /// </summary>
        GeoCode = 407,

        /// <summary>
        /// Web Geo Code
        /// </summary>
        WebGeoCode = 424,

        /// <summary>
        /// Create Points
        /// </summary>
        CreatePoints = 408,

        /// <summary>
        /// Merge Using Column
        /// </summary>
        MergeUsingColumn = 406,

        /// <summary>
        /// Buffer
        /// </summary>
        Buffer = 419,

        /// <summary>
        /// Import
        /// </summary>
        Import = 401,

        /// <summary>
        /// Export
        /// </summary>
        Export = 402,

        /// <summary>
        /// Modify Structure
        /// </summary>
        ModifyStructure = 404,

        /// <summary>
        /// Delete Columns
        /// </summary>
        Delete = 409,

        /// <summary>
        /// Rename Columns
        /// </summary>
        Rename = 410,

        /// <summary>
        /// Pack 
        /// </summary>
        Pack = 403,
        
        /// <summary>
        /// Make Mappable
        /// </summary>
        MakeMappable = 415,

        /// <summary>
        /// Change Symbol
        /// </summary>
        ChangeSymbol = 418,

        /// <summary>
        /// Unlink Table
        /// </summary>
        Unlink = 416,

        /// <summary>
        /// Refresh Dbms
        /// </summary>
        RefreshDBMS = 417,

        /// <summary>
        /// Edit Raster Style
        /// </summary>
        RasterStyle = 414,

        /// <summary>
        /// Register Raster
        /// </summary>
        RasterReg = 413,

        /// <summary>
        /// Refresh Data
        /// </summary>
        UniversalDataRefresh = 426,

        /// <summary>
        /// Add Selection to Library
        /// </summary>
        AddToLibrary = 1740,

        /// <summary>
        /// Edit Metadata
        /// </summary>
        ViewEditMetadata = 1741,

        /// <summary>
        /// Sets The Table HotLink Column
        /// </summary>
        HotlinkOptions = 714,

        /// <summary>
        /// Generates SQL Select statement to open table directly from DBMS.
        /// </summary>
        OpenDBMSTable = 3101,

        /// <summary>
        /// Closes DBMS Table, if it was opened using OpenDBMSTable command.
        /// </summary>
        CloseDBMSTable = 3102,


        /// <summary>
        /// Closes All Tables opened by OpenDBMS command for this DBMS connection.
        /// </summary>
        CloseDBMSConnection = 3103,
        /// <summary>
        /// calculating column statistics
        /// </summary>
        CalcColStats = 309

    }
}
