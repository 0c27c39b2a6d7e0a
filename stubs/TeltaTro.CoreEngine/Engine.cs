// Stand-in for the engine core's session services (TeltaTro.Engine): the session interfaces,
// settings, configuration section, resources, extension handler contract and the small
// classes the session (014) builds. Compiled into TeltaTro.CoreEngine together with 014
// (TeltaTro.CoreEngine/TeltaTro.CoreEngine.csproj), because the session's own code and these
// classes live in one assembly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Xml;
using TeltaTro.ApplicationWrapper;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Engine
{
    /// <summary>The services of one engine session.</summary>
    public interface ISession
    {
        void Clear();
        void Reload(bool clearState);
        Catalog Catalog { get; }
        CoordSysFactory CoordSysFactory { get; }
        StyleRepository StyleRepository { get; }
        SearchPath TableSearchPath { get; set; }
        Selections Selections { get; }
        CustomProperties CustomProperties { get; set; }
        Resources Resources { get; }
        string[] AppDataPaths { get; }
    }

    /// <summary>The session's engine-side objects and its activation hooks.</summary>
    internal interface ISessionInternal
    {
        mMIApp GetInternalApp();
        TeltaTro.CoordSysWrapper.mCSysMilGrid GetCSysMilGrid();
        TeltaTro.CoordSysWrapper.mCSysUSNGrid GetCSysUSNGrid();
        void Activate();
        void Deactivate();
        void SetObjectData(SerializationInfo info, StreamingContext context);
    }

    /// <summary>
    /// An extension loaded from a *.SessionEventHandler.dll; it is called around the workspace
    /// load of every new session.
    /// </summary>
    public interface ISessionEventHandler
    {
        void BeforeWorkspaceLoad(ISession session);
        void AfterWorkspaceLoad(ISession session);
    }

    /// <summary>The loaded extensions; a call goes to each in the order they were added.</summary>
    internal class SessionEventHandlerCollection
    {
        private readonly List<ISessionEventHandler> _handlers = new List<ISessionEventHandler>();

        public void Add(ISessionEventHandler handler)
        {
            lock (_handlers)
                _handlers.Add(handler);
        }

        public int Count
        {
            get { lock (_handlers) return _handlers.Count; }
        }

        public void BeforeWorkspaceLoad(ISession session)
        {
            foreach (ISessionEventHandler handler in Snapshot())
                handler.BeforeWorkspaceLoad(session);
        }

        public void AfterWorkspaceLoad(ISession session)
        {
            foreach (ISessionEventHandler handler in Snapshot())
                handler.AfterWorkspaceLoad(session);
        }

        private ISessionEventHandler[] Snapshot()
        {
            lock (_handlers)
                return _handlers.ToArray();
        }
    }

    /// <summary>Session settings of this process.</summary>
    public static class SessionSettings
    {
        /// <summary>Culture (LCID) for the engine; 0 keeps the thread's culture.</summary>
        public static int LanguagePreference { get; set; }
        public static int ArcNodeResolution { get; set; } = 5;
        /// <summary>Writes session debug messages to the event log.</summary>
        public static bool DebugMessages { get; set; }
        /// <summary>Keeps the session per web request or per thread instead of in the thread id table.</summary>
        public static bool UseCallContext { get; set; }
        /// <summary>Takes sessions from the COM+ object pool.</summary>
        public static bool Pooled { get; set; }
    }

    /// <summary>
    /// The "TeltaTro.CoreEngine" configuration section: application data paths and the EPSG,
    /// SRID and CRS code mappings. It is its own section handler.
    /// </summary>
    public class ConfigurationInfo : IConfigurationSectionHandler
    {
        public string[] ApplicationDataPaths { get; set; }
        public XmlNodeList EPSGCodes { get; set; }
        public XmlNodeList SRIDCodes { get; set; }
        public XmlNodeList CRSCodes { get; set; }

        object IConfigurationSectionHandler.Create(object parent, object configContext, XmlNode section)
        {
            ConfigurationInfo info = new ConfigurationInfo();
            List<string> paths = new List<string>();
            foreach (XmlNode node in section.SelectNodes("ApplicationDataPaths/Path"))
                paths.Add(node.InnerText);
            info.ApplicationDataPaths = paths.ToArray();
            info.EPSGCodes = section.SelectNodes("EPSGCodes/Mapping");
            info.SRIDCodes = section.SelectNodes("SRIDCodes/Mapping");
            info.CRSCodes = section.SelectNodes("CRSCodes/Mapping");
            return info;
        }
    }

    /// <summary>String resources of the engine, read from a resource table of an assembly.</summary>
    public class Resources : TeltaTro.Engine.IResources
    {
        private readonly Assembly _assembly;
        private readonly string _baseName;
        private readonly ResourceManager _manager;

        public Resources(Assembly assembly, string baseName)
        {
            if (assembly == null)
                throw new ArgumentNullException("assembly");
            _assembly = assembly;
            _baseName = baseName;
            _manager = new ResourceManager(baseName, assembly);
        }

        public string GetString(string resName)
        {
            string text = _manager.GetString(resName);
            if (text == null)
                throw new MissingManifestResourceException(string.Format("Resource {0} is not in {1}.", resName, _baseName));
            return text;
        }

        public string GetTableString(string resourceTable, string resName)
        {
            return new ResourceManager(resourceTable, _assembly).GetString(resName);
        }

        /// <summary>
        /// The fill pattern bitmaps handed to the engine. No native engine draws here, so there
        /// are none.
        /// </summary>
        public IntPtr[] GetPatternHBitmaps()
        {
            return new IntPtr[0];
        }
    }

    /// <summary>An error raised by the engine.</summary>
    public class CoreEngineException : ApplicationException
    {
        private static Resources _resources;

        public CoreEngineException(string message) : base(message)
        {
        }

        public CoreEngineException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>Sets the resources that engine error messages are read from.</summary>
        internal static void SetIxbemexResMngr(Resources resources)
        {
            _resources = resources;
        }
    }

    public enum SessionInitError
    {
        MissingCoordinateSystemSetFile
    }

    /// <summary>One problem found while a session was built.</summary>
    public class SessionInitErrorInfo
    {
        public SessionInitErrorInfo(SessionInitError error)
        {
            Error = error;
        }

        public SessionInitError Error { get; private set; }
    }

    public delegate void ErrorInitializingEventHandler(object sender, ErrorInitializingEventArgs e);

    public class ErrorInitializingEventArgs : EventArgs
    {
        public ErrorInitializingEventArgs(SessionInitErrorInfo[] errors)
        {
            Errors = errors;
        }

        public SessionInitErrorInfo[] Errors { get; private set; }
    }

    /// <summary>
    /// Rebuilds a serialized session: the data written by GetObjectData is loaded into the
    /// current session, which is returned in place of the serialized one.
    /// </summary>
    [Serializable]
    internal sealed class SessionDeserializer : ISerializable, IObjectReference
    {
        private readonly ISession _session;

        private SessionDeserializer(SerializationInfo info, StreamingContext context)
        {
            _session = Session.Current;
            ((ISessionInternal)_session).SetObjectData(info, context);
        }

        public object GetRealObject(StreamingContext context)
        {
            return _session;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>Ends the engine session kept in an ASP.NET session.</summary>
    internal static class WebSessionActivator
    {
        internal static class InProcStateSessionActivator
        {
            public static void OnSessionEnd(System.Web.SessionState.HttpSessionState sessionState)
            {
                IDisposable session = sessionState[Session.DataSlotName] as IDisposable;
                if (session != null)
                {
                    sessionState.Remove(Session.DataSlotName);
                    session.Dispose();
                }
            }
        }
    }
}

namespace TeltaTro.PBAPIs
{
    /// <summary>Entry point of the engine's geocoding and routing APIs; no service is reachable here.</summary>
    public class PBAPI
    {
    }
}

namespace TeltaTro.Styles
{
    public enum StyleStringType
    {
        MapBasicString
    }

    /// <summary>The named styles of a session.</summary>
    public class StyleRepository
    {
        private readonly Dictionary<string, Style> _styles = new Dictionary<string, Style>();

        public StyleRepository(mMIApp app, TeltaTro.Engine.Resources resources)
        {
        }

        public void Add(string name, Style style)
        {
            _styles[name] = style;
        }

        public Style this[string name]
        {
            get
            {
                Style style;
                return _styles.TryGetValue(name, out style) ? style : null;
            }
        }
    }

    /// <summary>A point symbol drawn from the engine's vector symbol font.</summary>
    public class SimpleVectorPointStyle : Style
    {
        public short Code { get; set; }
        public double PointSize { get; set; }
        public System.Drawing.Color Color { get; set; }

        public override object Clone()
        {
            return new SimpleVectorPointStyle { Code = Code, PointSize = PointSize, Color = Color };
        }

        /// <summary>The MapBasic clause: Symbol (shape, color, size).</summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Symbol ({0},{1},{2})",
                Code, Color.ToArgb() & 0xFFFFFF, PointSize);
        }

        public override string ToString(StyleStringType stringType)
        {
            return ToString();
        }
    }
}
