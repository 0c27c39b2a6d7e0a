// Stand-in for the engine wrapper's managed classes over native objects (application,
// data keys, values, key lists, grid systems) that the session (014) and the tool
// interfaces (015) use; compiled into the wrapper assembly. No native engine stands
// behind them: each keeps in managed memory what it was given.
using System;

namespace TeltaTro.ApplicationWrapper
{
    /// <summary>The engine application object that a session's catalog, selections and styles are made from.</summary>
    public class mMIApp : IDisposable
    {
        public mMIApp(IntPtr[] hFillPatternBitmaps, string[] appDataPaths, int languagePreference, string coordSysSetFile, int arcNodeResolution)
        {
            FillPatternBitmaps = hFillPatternBitmaps;
            AppDataPaths = appDataPaths ?? new string[0];
            LanguagePreference = languagePreference;
            CoordSysSetFile = coordSysSetFile;
            ArcNodeResolution = arcNodeResolution;
        }

        public IntPtr[] FillPatternBitmaps { get; private set; }
        public string[] AppDataPaths { get; private set; }
        public int LanguagePreference { get; private set; }
        public string CoordSysSetFile { get; private set; }
        public int ArcNodeResolution { get; private set; }
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}

namespace TeltaTro.AllTypeWrapper
{
    /// <summary>A row key of a table, kept in its serialized form.</summary>
    public class mMIDataKey
    {
        private readonly string _key;

        public mMIDataKey(string serializedKey)
        {
            _key = serializedKey;
        }

        public string Serialize()
        {
            return _key;
        }
    }

    /// <summary>A value of any engine type, passed to the tools.</summary>
    public class AllType
    {
        public object Value { get; set; }
    }
}

namespace TeltaTro.SelectionWrapper
{
    /// <summary>Sets of row keys per table, as a tool's selection result.</summary>
    public class mKeyListSet
    {
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> Keys { get; }
            = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
    }
}

namespace TeltaTro.CoordSysWrapper
{
    /// <summary>Military grid reference system converter of a session.</summary>
    public class mCSysMilGrid : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    /// <summary>US National Grid converter of a session.</summary>
    public class mCSysUSNGrid : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
