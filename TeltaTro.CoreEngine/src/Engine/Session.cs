/*
 * Keeps one engine session per execution context, and builds, activates, tears down and serializes
 * the session objects. The outer static Session class stores the active ISession in one of three
 * places chosen by SessionSettings: the current HTTP request's Items, a thread-static field, or a
 * map keyed by managed thread id under a reader-writer lock. SessionInternal holds the real state
 * (native app wrapper, catalog, selections, coordinate system factory, styles). It also keeps a
 * static list of all live instances, so domain unload and process exit can dispose each one.
 * PooledSession wraps a SessionInternal inside a COM+ pooled component and forwards its ISession
 * and ISessionInternal calls to it. Activation is exclusive: a context must be deactivated before
 * another session can be activated in it, so the SessionInternal constructor and Dispose
 * deactivate first and restore the previous session afterwards.
 */
namespace TeltaTro.Engine
{
    using System;
    using System.Threading;
    using System.Web;
    using System.Diagnostics;
    using System.Collections.Specialized;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.Serialization;
    using TeltaTro.Data;
    using TeltaTro.ApplicationWrapper;
    using TeltaTro.Styles;
    using TeltaTro.Geometry;
    using System.IO;
    using System.Globalization;
    using System.Configuration;
    using System.Xml;

    /// <summary>
    /// The class interface definition for the Session
    /// </summary>
    public sealed class Session
    {
        /// <summary>
        /// Concrete session. Its constructor puts it in the static _sessions list, makes it the
        /// active session while it initializes, and builds the engine objects; IDisposable.Dispose
        /// reverses this and removes it from the list. State shared by all sessions (pattern
        /// bitmaps with their reference count, and the loaded event handlers) is guarded by the
        /// _syncLock monitor or by _sessionsLock.
        /// </summary>
        [Serializable]
        internal sealed class SessionInternal : ISession, ISerializable, ISessionInternal, IDisposable, ISessionInternalCallback
        {
            //Static Constructor
            static SessionInternal()
            {
                // Static fields are reset here even though most have initializers; the event
                // handler collection below is loaded once per application domain and shared by
                // every session.
                _sessions = new ArrayList();
                // The empty array serves only as the monitor target for the pattern bitmap and
                // counter updates; its contents are never read.
                _syncLock = new object[0];
                _sessionEventHandler = null;
                _hFillPatternBitmaps = null;
                _hFillPatternBitmapsCount = 0;
                _leadtoolsCounter = 0;

                //Create the Session event handler collection...
                try
                {
                    
                    // Created before the folder search, so sessions can call BeforeWorkspaceLoad
                    // and AfterWorkspaceLoad on it even when no handler folder exists or the
                    // search fails.
                    _sessionEventHandler = new SessionEventHandlerCollection();

                    //Search for "*.SessionEventHandler.dll" to support dynamically adding...
                    string SessionEventHandlerPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
                    // The folder is the common Program Files directory plus fixed company, module,
                    // version and SessionEventHandlers segments; a missing folder simply means no
                    // handlers are loaded.
                    SessionEventHandlerPath = System.IO.Path.Combine(SessionEventHandlerPath, "TeltaTro");
                    SessionEventHandlerPath = System.IO.Path.Combine(SessionEventHandlerPath, "MapXtreme");
                    SessionEventHandlerPath = System.IO.Path.Combine(SessionEventHandlerPath, string.Format("{0}.{1}.{2}", "19", "0", "0"));
                    SessionEventHandlerPath = System.IO.Path.Combine(SessionEventHandlerPath, "SessionEventHandlers");

                    if (System.IO.Directory.Exists(SessionEventHandlerPath))
                    {
                        string[] SessionEventHandlers = null;
                        try
                        {
                            SessionEventHandlers = System.IO.Directory.GetFiles(SessionEventHandlerPath, "*.SessionEventHandler.dll");
                        }
                        catch (Exception ex)
                        {
                            Session.DebugMsg(string.Format("Error looking for *.SessionEventHandler.dll in [{0}] - {1}", SessionEventHandlerPath, ex.Message), 0);
                            // Leaves the whole static constructor early: if the folder cannot be
                            // listed, no handler assembly is loaded at all.
                            return;
                        }

                        // Each file has its own try block, so a file that fails to load, or whose
                        // types cannot be enumerated, is logged and the remaining files are still
                        // tried.
                        foreach (string SessionEventHandlerFilePath in SessionEventHandlers)
                        {
                            try
                            {
                                Session.DebugMsg(string.Format("Loading extension [{0}]", SessionEventHandlerFilePath), 0);
                                Assembly SessionEventHandlerAssembly = Assembly.LoadFrom(SessionEventHandlerFilePath);
                                foreach (Type SessionEventHandlerType in SessionEventHandlerAssembly.GetTypes())
                                {
                                    // Type.GetInterface with a simple name matches by name alone,
                                    // so the cast below is what confirms that the type really
                                    // implements this ISessionEventHandler.
                                    if (SessionEventHandlerType.GetInterface("ISessionEventHandler") == null) continue;

                                    // only non-abstract types can be instantiated
                                    if (!SessionEventHandlerType.IsAbstract)
                                    {
                                        Session.DebugMsg(string.Format("Creating Instance of extension type [{0}]", SessionEventHandlerType.FullName), 0);
                                        try
                                        {
                                            // Runs the type's parameterless constructor, whether
                                            // public or non-public; a type without one throws here
                                            // and is only logged.
                                            ISessionEventHandler temp = SessionEventHandlerType.InvokeMember(SessionEventHandlerType.Name,
                                                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance,
                                                null, null, null) as ISessionEventHandler;
                                            // A type whose matching interface is a different
                                            // ISessionEventHandler gives null from the cast and is
                                            // skipped.
                                            if (temp != null)
                                                _sessionEventHandler.Add(temp);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A throwing constructor arrives wrapped, so the inner
                                            // exception's message is preferred when there is one;
                                            // the type object is passed only to tag the log entry
                                            // with its hash code.
                                            if (ex.InnerException != null)
                                                Session.DebugMsg(ex.InnerException.Message, SessionEventHandlerType);
                                            else
                                                Session.DebugMsg(ex.Message, SessionEventHandlerType);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Session.DebugMsg(ex.Message, SessionEventHandlerFilePath);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure is logged and swallowed, so the type still initializes;
                    // sessions then run with whatever handlers were added before the failure.
                    Session.DebugMsg(string.Format("Unknown error in static session constructor - {0}", ex.Message), 0);
                }
            }

            //Constructor
            //	Note:  Keep the constructor public for serialization/session cleanup.
            public SessionInternal()
            {
				// Passing this puts the instance's hash code in the log entry, so the construction
				// and disposal entries of one session can be matched.
				Session.DebugMsg("SessionInternal.CTor();", this);
                // Registered first so that DisposeAll can find it; the catch block below removes
                // it again if construction fails.
                Add(this); //Add() will lock before adding
				// This session is made the active one while it initializes, and because
				// Session.Activate throws when a context already has an active session, the
				// current one is deactivated first. When called from Session.Create, ActiveSession
				// is null. This session is then active during initialization and left inactive at
				// the end, and Create activates it afterwards.
				ISession ActiveSession = Session.GetCurrent( false );
				if( (object) this != (object) ActiveSession )
				{
					Session.Deactivate();
					Session.Activate(this);
				}
				
				// Collects non-fatal problems found during initialization; they are reported
				// together through Session.ErrorInitializing once everything is built.
				_initErrors = new ArrayList();
                //Construct and init the internal members
                try
                {
                    // Must run before mMIApp is created, because mMIApp receives the path list as
                    // an array.
                    InitAppDataPaths();
                    _resources = new Resources(this.GetType().Assembly, "TeltaTro.CoreEngine.Resources");
                    // Hands the resource manager to CoreEngineException as a static setting;
                    // Dispose sets it back to null.
                    CoreEngineException.SetIxbemexResMngr(_resources);

                    // get the pattern hbitmaps
                    object[] syncObjectArray = _syncLock;
                    // The pattern bitmaps are shared by all sessions and reference counted. The
                    // first constructor loads them, each constructor increments the count, and
                    // Dispose decrements it and drops the array at zero. For example, two sessions
                    // give a count of 2; disposing one leaves 1 and keeps the handles.
                    Monitor.Enter(syncObjectArray);
                    try
                    {
                        if (_hFillPatternBitmaps == null)
                        {
                            _hFillPatternBitmaps = _resources.GetPatternHBitmaps();
                        }
                        _hFillPatternBitmapsCount++;
                    }
                    finally
                    {
                        Monitor.Exit(syncObjectArray);
                    }
                    syncObjectArray = _syncLock;
                    Monitor.Enter(syncObjectArray);
                    try
                    {
                        // A second shared counter, incremented here and decremented in Dispose
                        // under the same lock.
                        _leadtoolsCounter++;
                    }
                    finally
                    {
                        Monitor.Exit(syncObjectArray);
                    }
                    //
                    string csSetPath = GetDefaultCoordinateSystemSetFile();
                    // A missing coordinate system set file is not fatal; it is recorded and the
                    // native app is still created with the empty or null path.
                    if (string.IsNullOrEmpty(csSetPath))
                        _initErrors.Add(new SessionInitErrorInfo(SessionInitError.MissingCoordinateSystemSetFile));
                    // The native application wrapper takes the shared bitmap handles, the data
                    // search paths, the language preference, the coordinate system set file and
                    // the arc node resolution. Catalog, selections and the style repository below
                    // are all built on this instance.
                    _mmiapp = new mMIApp(_hFillPatternBitmaps, (string[])_appDataPaths.ToArray(typeof(string)),
                        SessionSettings.LanguagePreference, csSetPath, SessionSettings.ArcNodeResolution);
                    //
                    if (SessionSettings.LanguagePreference != 0)
                        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(SessionSettings.LanguagePreference);
                    //
                    _catalog = new Catalog(_mmiapp);
                    // Catalog and selections share the native app created above; a nonzero
                    // LanguagePreference has already been applied as this thread's culture
                    // identifier just before.
                    _selections = new Selections(_mmiapp);
                    _csysFactory = new CoordSysFactory();
                    // Depends on _csysFactory existing, because the configured codes are
                    // registered into it.
                    LoadCoordSysMappings();

                    _pbAPI = new TeltaTro.PBAPIs.PBAPI();

                    _styleRepository = new StyleRepository(_mmiapp, _resources);
                    _customProperties = new CustomProperties();

                    // Registered event handlers get a hook before and after the workspace load;
                    // with false, Reload clears nothing, so here the call only brackets those two
                    // hooks.
                    _sessionEventHandler.BeforeWorkspaceLoad(this);
                    ((ISession)this).Reload(false);
                    _sessionEventHandler.AfterWorkspaceLoad(this);
                    //
                    if (_initErrors.Count > 0)
                    {
                        // The error event is raised with the current session, which at this point
                        // is this one because it was activated above.
                        SessionInitErrorInfo[] errorList = _initErrors.ToArray(typeof(SessionInitErrorInfo)) as SessionInitErrorInfo[];
                        if (errorList != null)
                            Session.RaiseErrorInitializingEvent(Session.GetCurrent(false), errorList);
                    }
                    // Cleared so that errors already reported are not kept.
                    _initErrors.Clear();
                }
                catch //Ensure the current session info is replaced
                {
					// On failure the previous session, if any, is made active again, and this
					// instance leaves the static list before the exception is rethrown, so
					// DisposeAll never sees a half-built session.
					if( (object) this != (object) ActiveSession )
					{
						Session.Deactivate();
						if( ActiveSession != null )
						Session.Activate(ActiveSession);
					}
                    Remove(this);
                    throw;	
                }  
				
				// Normal exit undoes the temporary activation the same way; the caller decides
				// whether to activate the new session afterwards.
				if( (object) this != (object) ActiveSession )
				{
					Session.Deactivate();
					if( ActiveSession != null )
					Session.Activate(ActiveSession);
				}
            }

            //ISessionInternalCallback
            bool ISessionInternalCallback.IsWeb
            {
                get { return Session.IsWeb; }
            }

            /// <summary>
            /// Joins the data paths with semicolons and no trailing separator; for example ["A",
            /// "B"] becomes "A;B", and an empty list gives an empty string.
            /// </summary>
            string ISessionInternalCallback.AppDataPaths
            {
                get
                {
                    string temp = "";
                    for (int i = 0; i < _appDataPaths.Count; i++)
                        temp += (string)_appDataPaths[i] + (i < _appDataPaths.Count - 1 ? ";" : "");
                    return temp;
                }
            }

            //ISessionInternal
            mMIApp ISessionInternal.GetInternalApp()
            {
                return _mmiapp;
            }

            /// <summary>
            /// Created on first request and kept until Dispose; the USN grid below follows the same
            /// pattern.
            /// </summary>
            TeltaTro.CoordSysWrapper.mCSysMilGrid ISessionInternal.GetCSysMilGrid()
            {
                if (_mCSysMilGrid == null)
                    _mCSysMilGrid = new TeltaTro.CoordSysWrapper.mCSysMilGrid();
                return _mCSysMilGrid;
            }

            TeltaTro.CoordSysWrapper.mCSysUSNGrid ISessionInternal.GetCSysUSNGrid()
            {
                if (_mCSysUSNGrid == null)
                    _mCSysUSNGrid = new TeltaTro.CoordSysWrapper.mCSysUSNGrid();
                return _mCSysUSNGrid;
            }

            void ISessionInternal.Activate()
            {
            }

            void ISessionInternal.Deactivate()
            {
            }

            //ISession
            void ISession.Clear()
            {
                // Empties the session's state without destroying its objects: selections first,
                // then the catalog's open tables and named connections, then custom properties and
                // the coordinate system factory.
                Session.DebugMsg("SessionInternal.Clear();", this);
                _selections.Clear();
                _catalog.CloseAll();
                _catalog.NamedConnections.Clear();
                _customProperties.Clear();
                _csysFactory.Clear();
            }

            /// <summary>
            /// Only clears when asked; with false nothing changes.
            /// </summary>
            void ISession.Reload(bool clearState)
            {
                if (clearState)
                    ((ISession)this).Clear();
            }

            TeltaTro.Data.Catalog ISession.Catalog
            {
                get
                {
                    return _catalog;
                }
            }

            CoordSysFactory ISession.CoordSysFactory
            {
                get
                {
                    return _csysFactory;
                }
            }

            StyleRepository ISession.StyleRepository
            {
                get
                {
                    return _styleRepository;
                }
            }

            /// <summary>
            /// Null is refused, so _tableSearchPath, which starts as a SearchPath with an empty
            /// path, stays non-null until Dispose.
            /// </summary>
            SearchPath ISession.TableSearchPath
            {
                get
                {
                    return _tableSearchPath;
                }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException();
                    _tableSearchPath = value;
                }
            }

            Selections ISession.Selections
            {
                get
                {
                    return _selections;
                }
            }

            CustomProperties ISession.CustomProperties
            {
                get
                {
                    return _customProperties;
                }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("CustomProperties");
                    _customProperties = value;
                }
            }

            Resources ISession.Resources
            {
                get
                {
                    return _resources;
                }
            }


            TeltaTro.PBAPIs.PBAPI _pbAPI;
            public TeltaTro.PBAPIs.PBAPI PBAPI
            {
                get { return _pbAPI; }
            }

            /// <summary>
            /// Returns a fresh array copy, so callers cannot change the session's own path list
            /// through it.
            /// </summary>
            string[] ISession.AppDataPaths
            {
                get { return (string[])_appDataPaths.ToArray(typeof(string)); }
            }

            static object[] _syncLock;

            /// <summary>
            /// Builds the ordered list of data search folders. Paths from the configuration section
            /// come first, then the raster handler folder, the versioned common Program Files
            /// folder and the application base directory. The versioned common application data
            /// folder is added last.
            /// </summary>
            private void InitAppDataPaths()
            {
                ConfigurationInfo configInfo = ConfigurationManager.GetSection("TeltaTro.CoreEngine") as ConfigurationInfo;
                // The configuration section is optional; without it, or with no paths in it, the
                // list starts empty.
                if (configInfo != null && configInfo.ApplicationDataPaths != null && configInfo.ApplicationDataPaths.Length > 0)
                    _appDataPaths = new ArrayList(configInfo.ApplicationDataPaths);
                else
                    _appDataPaths = new ArrayList();

                string companyString = "TeltaTro";
                string moduleNameString = "MapXtreme";
                string verisonString = string.Format("{0}.{1}.{2}", "19", "0", "0");

                //CommonProgramFilesDirPath/TeltaTro/MapXtreme/19.0.0
                string progDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
                progDir = System.IO.Path.Combine(progDir, companyString);
                progDir = System.IO.Path.Combine(progDir, moduleNameString);
                progDir = System.IO.Path.Combine(progDir, verisonString);

                //RASTER HANDLERS: CommonProgramFilesDirPath/TeltaTro/MapXtreme/19.0.0/RasterGridHandlers
	            string rasterHandlerDir = System.IO.Path.Combine(progDir, "RasterGridHandlers");
				_appDataPaths.Add(rasterHandlerDir);

                _appDataPaths.Add(progDir);//add program files


                //add the application base dir
                string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                _appDataPaths.Add(appDir);

                //if any have trailing slash, chomp it
                for (int i = 0; i < _appDataPaths.Count; i++)
                {
                    string path = _appDataPaths[i] as string;
                    // Removes one trailing slash or backslash from each entry added so far, so
                    // C:\App\ becomes C:\App. The common application data folder is added after
                    // this loop and is not trimmed.
                    if (path.Length > 0 && (path.EndsWith("\\") || path.EndsWith("/")))
                        _appDataPaths[i] = path.Substring(0, path.Length - 1);
                }

                //Common Application Data Dir //CommonAppDataDirPath/TeltaTro/MapXtreme/19.0.0
                string appDataDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                appDataDir = System.IO.Path.Combine(appDataDir, companyString);
                appDataDir = System.IO.Path.Combine(appDataDir, moduleNameString);
                appDataDir = System.IO.Path.Combine(appDataDir, verisonString);
                _appDataPaths.Add(appDataDir);
            }

            private string SearchForAppFile(string file)
            {
                return null;
            }

            private string GetDefaultCoordinateSystemSetFile()
            {
                // Returns a fixed file name with no folder part.
                return "TeltaTroCoordinateSystemSet.xml";
            }

            /// <summary>
            /// Reads three mapping lists from the configuration section (EPSG, SRID and CRS) and
            /// handles each the same way. A node's srsID/codeSpace text must be one of four code
            /// spaces, compared without regard to case. The factory is then asked for the system
            /// named codeSpace:code, so codeSpace EPSG and code 100 give EPSG:100. Each integer
            /// listed under the node is registered to that system.
            /// </summary>
            private void LoadCoordSysMappings()
            {
                //Load the EPSG Codes
                ConfigurationInfo configInfo = ConfigurationManager.GetSection("TeltaTro.CoreEngine") as ConfigurationInfo;
                if (configInfo != null && configInfo.EPSGCodes != null && configInfo.EPSGCodes.Count > 0)
                {
                    foreach (XmlNode node in configInfo.EPSGCodes)
                    {
                        CoordSys CS = null;
                        string codeSpace = node.SelectSingleNode("srsID/codeSpace").InnerText;
                        // A node with any other code space, or whose coordinate system comes back
                        // null, registers nothing.
                        if (codeSpace.ToLower().Equals("teltatro") || codeSpace.ToUpper().Equals("EPSG") || codeSpace.ToUpper().Equals("SRID") || codeSpace.ToUpper().Equals("CRS"))
                        {
                            string code = node.SelectSingleNode("srsID/code").InnerText;
                            CS = _csysFactory.CreateCoordSys(codeSpace + ":" + code);
                        }
                        if (CS != null)
                        {
                            foreach (XmlNode epsgNode in node.SelectNodes("EPSG_Codes/EPSG_Code"))
                            {
                                string epsgCode = epsgNode.InnerText;
                                // int.Parse throws on non-numeric text; the exception reaches the
                                // session constructor, whose catch removes the session and
                                // rethrows.
                                _csysFactory.RegisterEPSGCode(int.Parse(epsgCode), CS);
                            }
                        }
                    }
                }
                //Load the SRID Codes
                if (configInfo != null && configInfo.SRIDCodes != null && configInfo.SRIDCodes.Count > 0)
                {
                    // Same steps as the EPSG block, registering SRID_Code values through
                    // RegisterSRIDCode.
                    foreach (XmlNode node in configInfo.SRIDCodes)
                    {
                        TeltaTro.Geometry.CoordSys CS = null;
                        string codeSpace = node.SelectSingleNode("srsID/codeSpace").InnerText;
                        if (codeSpace.ToLower().Equals("teltatro") || codeSpace.ToUpper().Equals("EPSG") || codeSpace.ToUpper().Equals("SRID") || codeSpace.ToUpper().Equals("CRS"))
                        {
                            string code = node.SelectSingleNode("srsID/code").InnerText;
                            CS = _csysFactory.CreateCoordSys(codeSpace + ":" + code);
                        }
                        if (CS != null)
                        {
                            foreach (XmlNode sridNode in node.SelectNodes("SRID_Codes/SRID_Code"))
                            {
                                string sridCode = sridNode.InnerText;
                                _csysFactory.RegisterSRIDCode(int.Parse(sridCode), CS);
                            }
                        }
                    }
                }
                //Load the CRS Codes
                if (configInfo != null && configInfo.CRSCodes != null && configInfo.CRSCodes.Count > 0)
                {
                    // Same steps again, registering CRS_Code values through RegisterCRSCode.
                    foreach (XmlNode node in configInfo.CRSCodes)
                    {
                        TeltaTro.Geometry.CoordSys CS = null;
                        string codeSpace = node.SelectSingleNode("srsID/codeSpace").InnerText;
                        if (codeSpace.ToLower().Equals("teltatro") || codeSpace.ToUpper().Equals("EPSG") || codeSpace.ToUpper().Equals("SRID") || codeSpace.ToUpper().Equals("CRS"))
                        {
                            string code = node.SelectSingleNode("srsID/code").InnerText;
                            CS = _csysFactory.CreateCoordSys(codeSpace + ":" + code);
                        }
                        if (CS != null)
                        {
                            foreach (XmlNode crsNode in node.SelectNodes("CRS_Codes/CRS_Code"))
                            {
                                string crsCode = crsNode.InnerText;
                                _csysFactory.RegisterCRSCode(int.Parse(crsCode), CS);
                            }
                        }
                    }
                }
            }


            #region Dispose Stuff
            //Shutdown
            void IDisposable.Dispose()
            {
				// Makes this session active while it tears down, as the constructor does. It then
				// releases the grids, selections, catalog, its share of the pattern bitmaps, the
				// resources and finally the native app. The finally block deactivates, removes the
				// instance from the static list, and restores the previous session if that was a
				// different one.
				ISession ActiveSession = Session.GetCurrent( false );
				if( (object) this != (object) ActiveSession )
				{
					Session.Deactivate();
					Session.Activate(this);
				}
				

                try
                {
                    // Grid wrappers exist only if they were requested, so each is disposed only
                    // when present.
                    if (_mCSysMilGrid != null)
                    {
                        _mCSysMilGrid.Dispose();
                        _mCSysMilGrid = null;
                    }
                    if (_mCSysUSNGrid != null)
                    {
                        _mCSysUSNGrid.Dispose();
                        _mCSysUSNGrid = null;
                    }
                    if (_selections != null)
                    {
                        _selections.ClearAll();
                        _selections = null;
                    }
                    // Open tables are closed before the catalog is shut down.
                    if (_catalog != null)
                    {
                        _catalog.CloseAll();
                        _catalog.ShutDown();
                        _catalog = null;
                    }
                    _styleRepository = null;
                    object[] syncObjectArray = _syncLock;
                    Monitor.Enter(syncObjectArray);
                    try
                    {
                        // The last session to be disposed releases the shared pattern bitmap
                        // array; with a count of 1, the decrement gives 0 and the array is
                        // dropped.
                        if ((--_hFillPatternBitmapsCount) == 0)
                        {
                            _hFillPatternBitmaps = null;
                        }
                    }
                    finally
                    {
                        Monitor.Exit(syncObjectArray);
                    }
                    syncObjectArray = _syncLock;
                    Monitor.Enter(syncObjectArray);
                    try
                    {
                        _leadtoolsCounter--;
                    }
                    finally
                    {
                        Monitor.Exit(syncObjectArray);
                    }
                    CoreEngineException.SetIxbemexResMngr(null);
                    _resources = null;
                    _csysFactory = null;
                    _tableSearchPath = null;
                    _customProperties = null;
                    _appDataPaths = null;
                    // The native app is disposed last, after the catalog and selections that were
                    // built on it.
                    if (_mmiapp != null)
                    {
                        _mmiapp.Dispose();
                        _mmiapp = null;
                    }
                }
                finally
                {
                    // Runs even if a release step throws, so the instance does not stay in the
                    // static list; DisposeAll depends on that to make progress.
                    Session.Deactivate();
                    Remove(this);
                    if (ActiveSession != null)
						if ( (object) this != (object) ActiveSession)
                        Session.Activate(ActiveSession);

                    Session.DebugMsg("SessionInternal.Disposed();", this);
                    GC.SuppressFinalize(this);
                }
            }

            //Dispose of all sessions...
            static internal void DisposeAll()
            {
                // First disposes the current context's session through Session.Dispose, so its
                // slot is cleared. It then keeps taking the first entry of the static list and
                // disposing it. The loop ends because each Dispose removes its instance in a
                // finally block: three listed sessions take three passes, and then GetFirstSession
                // returns null.
                if (Session.GetCurrent(false) != null)
                    Session.Dispose();
                for (IDisposable session = GetFirstSession(); session != null; session = GetFirstSession())
                    session.Dispose();
            }

            #endregion

            #region Session List Maintenance

            //Session Collection Handling
            static ReaderWriterLock _sessionsLock = new ReaderWriterLock();
            /// <summary>
            /// Holds each SessionInternal from construction until disposal or failed construction,
            /// whichever context it belongs to.
            /// </summary>
            static ArrayList _sessions;
            // store a list of ISessionEventHandler implementations loaded in with this session...
            static SessionEventHandlerCollection _sessionEventHandler = null;

            //Add Session to Session List
            static void Add(SessionInternal session)
            {
                // A timeout of -1 waits for the lock indefinitely.
                _sessionsLock.AcquireWriterLock(-1);
                try
                {
                    _sessions.Add(session);
                }
                finally
                {
                    _sessionsLock.ReleaseWriterLock();
                }
            }

            //Remove Session from Session List
            static void Remove(SessionInternal session)
            {
                _sessionsLock.AcquireWriterLock(-1);
                try
                {
                    _sessions.Remove(session);
                }
                finally
                {
                    _sessionsLock.ReleaseWriterLock();
                }
            }

            //Get First Session from Session List
            static IDisposable GetFirstSession()
            {
                IDisposable ret = null;
                // The writer lock is taken even for this read, so it also shuts out concurrent
                // readers.
                _sessionsLock.AcquireWriterLock(-1);
                try
                {
                    if (_sessions.Count > 0)
                        ret = _sessions[0] as IDisposable;
                }
                finally
                {
                    _sessionsLock.ReleaseWriterLock();
                }
                return ret;
            }
            #endregion
            //
            SearchPath _tableSearchPath = new SearchPath("");

            /// <summary>
            /// Per-session engine objects created by the constructor and released in Dispose; any
            /// the constructor did not reach before failing stay null.
            /// </summary>
            mMIApp _mmiapp = null;
            Catalog _catalog = null;
            CoordSysFactory _csysFactory = null;
            StyleRepository _styleRepository = null;
            Selections _selections = null;
            CustomProperties _customProperties = null;
            Resources _resources = null;
            TeltaTro.CoordSysWrapper.mCSysMilGrid _mCSysMilGrid = null;
            TeltaTro.CoordSysWrapper.mCSysUSNGrid _mCSysUSNGrid = null;
            ArrayList _appDataPaths = null;
            ArrayList _initErrors = null;
            /// <summary>
            /// Shared by all sessions in the domain; see the reference counting in the constructor
            /// and in Dispose.
            /// </summary>
            static IntPtr[] _hFillPatternBitmaps = null;
            static int _hFillPatternBitmapsCount = 0;
            static int _leadtoolsCounter = 0;

            #region ISerializable Members

            //Get Object Serialization/Deserialization Data
            public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                // Writes the search path string, catalog, coordinate system factory, selections
                // and custom properties, in that order, into one MemoryStream stored under the key
                // Data. SetType makes the formatter create a SessionDeserializer instead of this
                // class when the data is read back.
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                formatter.Serialize(stream, _tableSearchPath.Path);
                formatter.Serialize(stream, _catalog);
                formatter.Serialize(stream, _csysFactory);
                formatter.Serialize(stream, _selections);
                formatter.Serialize(stream, _customProperties);

                info.AddValue("Data", stream);
                stream = null;
                info.SetType(typeof(SessionDeserializer));
            }

            /// <summary>
            /// Must read the values in the same order GetObjectData wrote them; the stream is
            /// rewound first so reading starts at the first value.
            /// </summary>
            public void SetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                System.IO.MemoryStream stream = (System.IO.MemoryStream)info.GetValue("Data", typeof(System.IO.MemoryStream));
                stream.Position = 0;
                _tableSearchPath.Path = (string)formatter.Deserialize(stream);
                _catalog = (Catalog)formatter.Deserialize(stream);
                _csysFactory = (CoordSysFactory)formatter.Deserialize(stream);
                _selections = (Selections)formatter.Deserialize(stream);
                _customProperties = (CustomProperties)formatter.Deserialize(stream);
            }
            #endregion
        }

        /// <summary>
        /// Session instance with EnterpriseServices (COM+) Object Pool
        /// </summary>
        [System.EnterpriseServices.ObjectPooling(MinPoolSize = 1, MaxPoolSize = 2, CreationTimeout = 60000)]
        [Serializable]
        public class PooledSession : System.EnterpriseServices.ServicedComponent, ISession, ISerializable, ISessionInternal
        {
            //
            SessionInternal _internal = null;

            /// <summary>
            /// Public constructor
            /// </summary>
            public PooledSession()
                : base()
            {
            }

            //Dispose
            protected override void Dispose(bool disposing)
            {
                // Only on explicit disposal: this pooled object is deactivated if it is the active
                // session, then its inner session is disposed, which also removes that session
                // from the static list.
                if (disposing)
                {
                    //Deactivate if necessary before finalizing
                    if ((object)this == (object)Session.GetCurrent(false))
                        Session.Deactivate();
                    //Clean up the session
                    if (_internal != null)
                        ((IDisposable)_internal).Dispose();
                }
            }

            //Construct
            protected override void Construct(string s)
            {
            }

            //CanBePooled
            protected override bool CanBePooled()
            {
                // Returning true lets COM+ put the object back in the pool on deactivation instead
                // of destroying it, which is why the inner session is reused.
                return true;
            }

            //Activate
            protected override void Activate()
            {
                // COM+ calls this each time the object is taken from the pool; the inner session
                // is built only the first time, so its state carries over between uses.
                if (_internal == null)
                    _internal = new SessionInternal();
            }

            //Deactivate
            protected override void Deactivate()
            {
                ((ISessionInternal)_internal).Deactivate();
            }

            #region ISessionInternal Members

            /// <summary>
            /// Each member in these regions forwards to the inner SessionInternal created in
            /// Activate.
            /// </summary>
            mMIApp ISessionInternal.GetInternalApp()
            {
                return ((ISessionInternal)_internal).GetInternalApp();
            }

            TeltaTro.CoordSysWrapper.mCSysMilGrid ISessionInternal.GetCSysMilGrid()
            {
                return ((ISessionInternal)_internal).GetCSysMilGrid();
            }

            TeltaTro.CoordSysWrapper.mCSysUSNGrid ISessionInternal.GetCSysUSNGrid()
            {
                return ((ISessionInternal)_internal).GetCSysUSNGrid();
            }

            void ISessionInternal.Activate()
            {
                ((ISessionInternal)_internal).Activate();
            }

            void ISessionInternal.Deactivate()
            {
                ((ISessionInternal)_internal).Deactivate();
            }
            #endregion

            #region ISession Members

            void ISession.Clear()
            {
                ((ISession)_internal).Clear();
            }

            void ISession.Reload(bool clearState)
            {
                ((ISession)_internal).Reload(clearState);
            }

            Catalog ISession.Catalog
            {
                get { return ((ISession)_internal).Catalog; }
            }

            CoordSysFactory ISession.CoordSysFactory
            {
                get { return ((ISession)_internal).CoordSysFactory; }
            }

            StyleRepository ISession.StyleRepository
            {
                get { return ((ISession)_internal).StyleRepository; }
            }

            SearchPath ISession.TableSearchPath
            {
                get
                {
                    return ((ISession)_internal).TableSearchPath;
                }
                set
                {
                    ((ISession)_internal).TableSearchPath = value;
                }
            }

            Selections ISession.Selections
            {
                get { return ((ISession)_internal).Selections; }
            }

            public CustomProperties CustomProperties
            {
                get
                {
                    return ((ISession)_internal).CustomProperties;
                }
                set
                {
                    // Null is checked here as well as in the inner session; both throw
                    // ArgumentNullException naming CustomProperties.
                    if (value == null)
                        throw new ArgumentNullException("CustomProperties");
                    ((ISession)_internal).CustomProperties = value;
                }
            }

            Resources ISession.Resources
            {
                get
                {
                    return ((ISession)_internal).Resources;
                }
            }

            string[] ISession.AppDataPaths
            {
                get { return ((ISession)_internal).AppDataPaths; }
            }
            #endregion

            #region ISerializable Members

            /// <summary>
            /// Serialization goes through the inner session, so the stored type is
            /// SessionDeserializer, not PooledSession.
            /// </summary>
            void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                _internal.GetObjectData(info, context);
            }

            void ISessionInternal.SetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                _internal.SetObjectData(info, context);
            }
            #endregion
        }

        #region Definition

        //Define the data slot name to use for sharing the Session...
        internal static readonly string DataSlotName = typeof(ISession).FullName;

        //Temporary for non-ASP.NET support...
        [ThreadStatic]
        private static ISession _nonAspNetContext = null;

        /// <summary>
        /// Stores the session in the current request's Items under DataSlotName, so it lives only
        /// as long as that request; null removes the entry.
        /// </summary>
        private static void SetSessionIntoWebContext(ISession session)
        {
            if (session == null)
                HttpContext.Current.Items.Remove(Session.DataSlotName);
            else
                System.Web.HttpContext.Current.Items[Session.DataSlotName] = session;
        }

        private static ISession GetSessionFromWebContext()
        {
            return System.Web.HttpContext.Current.Items[Session.DataSlotName] as ISession;
        }

        /// <summary>
        /// Stores the session in the [ThreadStatic] field, so each thread sees only its own value;
        /// null clears it.
        /// </summary>
        private static void SetSessionIntoCallContext(ISession session)
        {
            if (session == null)
                _nonAspNetContext = null;
            else
                _nonAspNetContext = session;
        }

        private static ISession GetSessionFromCallContext()
        {
            return _nonAspNetContext;
        }

        //Session management...
        static ReaderWriterLock _sessionsLock = new ReaderWriterLock();
        /// <summary>
        /// Maps a managed thread id to that thread's session when call context storage is turned
        /// off.
        /// </summary>
        static HybridDictionary _sessions = new HybridDictionary();

        private static void SetSessionById(int threadID, ISession session)
        {
            _sessionsLock.AcquireWriterLock(-1);
            try
            {
                // Null removes the thread's entry; adding a second session for a thread that
                // already has one throws instead of replacing it.
                if (session == null)
                    Session._sessions.Remove(threadID);
                else if (Session._sessions.Contains(threadID))
                    throw new ApplicationException(
                        new Resources(typeof(Session).Assembly, "TeltaTro.CoreEngine.Resources").GetString
                        ("TeltaTro.Engine.Session.ActiveSessionAlready")
                        );
                else
                    Session._sessions.Add(threadID, session);
            }
            finally
            {
                _sessionsLock.ReleaseWriterLock();
            }
        }

        private static ISession GetSessionById(int threadID)
        {
            _sessionsLock.AcquireReaderLock(-1);
            try
            {
                // The indexer returns null for a thread with no entry.
                return Session._sessions[threadID] as ISession;
            }
            finally
            {
                _sessionsLock.ReleaseReaderLock();
            }
        }

        private static void ClearSessionsById()
        {
            _sessionsLock.AcquireWriterLock(-1);
            try
            {
                Session._sessions.Clear();
            }
            finally
            {
                _sessionsLock.ReleaseWriterLock();
            }
        }



        // static constructor
        static Session()
        {
            // Both events lead to the same cleanup, so sessions are disposed whether the domain is
            // unloaded or the process exits.
            System.AppDomain.CurrentDomain.DomainUnload += new EventHandler(OnDomainUnload);
            System.AppDomain.CurrentDomain.ProcessExit += new EventHandler(OnProcessExit);
        }

        /// <summary> Outputs a message </summary>
        /// <param name="msg">message</param>
        /// <param name="obj">object to make it unique</param>
        internal static void DebugMsg(string msg, object obj)
        {
            // Writes to the Windows event log under a fixed source, and only when
            // SessionSettings.DebugMessages is on. obj contributes nothing but its hash code, so
            // callers pass 0, a type or a path just to tag the entry.
            if (SessionSettings.DebugMessages)
            {
                EventLog el = new EventLog();
                el.Source = "MXTSessDebug";
                el.WriteEntry(msg + "  :  " + obj.GetHashCode().ToString() + "\n\nCLR Version: " + System.Environment.Version.ToString());
            }
        }

        /// <summary> Called when the domain is unloaded </summary>
        internal static void OnDomainUnload(Object sender, EventArgs e)
        {
            // The thread-id map is cleared first. After that, in thread-id mode, DisposeAll finds
            // no current session and disposes everything through the static list.
            Session.DebugMsg("Session.OnDomainUnload()", 0);
            ClearSessionsById();
            SessionInternal.DisposeAll();
        }

        /// <summary> Called when the process is exiting </summary>
        internal static void OnProcessExit(Object sender, EventArgs e)
        {
            Session.DebugMsg("Session.OnProcessExit()", 0);
            ClearSessionsById();
            SessionInternal.DisposeAll();
        }

        /// <summary>
        /// Chooses where the active session lives. With UseCallContext on, it is the request Items
        /// when an HTTP context exists, and the thread-static field otherwise; with UseCallContext
        /// off, it is the thread-id map. SetActiveSession makes the same choice, so the two must
        /// stay in step.
        /// </summary>
        private static ISession GetActiveSession()
        {
            if (SessionSettings.UseCallContext)
            {
                if (Session.IsWeb)
                    return GetSessionFromWebContext();
                else
                    return GetSessionFromCallContext();
            }
            return GetSessionById(Thread.CurrentThread.ManagedThreadId);
        }

        private static void SetActiveSession(ISession session)
        {
            if (SessionSettings.UseCallContext)
            {
                if (Session.IsWeb)
                    SetSessionIntoWebContext(session);
                else
                    SetSessionIntoCallContext(session);
            }
            else
                SetSessionById(Thread.CurrentThread.ManagedThreadId, session);
        }

        //Public Session member declarations...
        //	Note:  The outer static class is the public interface for the session...  

        //Get the Current Session
        public static ISession Current
        {
            get
            {
                // Creates a session on first use, except in web mode, where GetCurrent throws
                // instead.
                return GetCurrent(true);
            }
        }

        public static event ErrorInitializingEventHandler ErrorInitializing;
        /// <summary>
        /// Handlers receive the session as sender and the collected errors in the event arguments;
        /// nothing is raised when no handler is attached.
        /// </summary>
        static internal void RaiseErrorInitializingEvent(ISession curSession, SessionInitErrorInfo[] errorList)
        {
            if (ErrorInitializing != null)
                ErrorInitializing(curSession, new ErrorInitializingEventArgs(errorList));
        }

        //Gets the internal session for this...
        internal static ISessionInternal InternalCurrent
        {
            get
            {
                return Current as ISessionInternal;
            }
        }

        //Check for Web...
        internal static bool IsWeb
        {
            get
            {
                // Web mode is decided on each call by whether an HTTP context exists on the
                // current thread.
                return HttpContext.Current != null;
            }
        }


        //Create the pooled session when necessary...
        //	Note: The pooled session object SHOULD NOT be created per thread...
        internal static void Create()
        {
            // Builds a pooled or plain session according to SessionSettings.Pooled and makes it
            // active in the current context.
            ISession session = null;
            if (SessionSettings.Pooled)
            {
                try
                {
                    session = new PooledSession();
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Only this COM error code is turned into a TimeoutException with a localized
                    // message; any other COM error is rethrown.
                    if (ex.ErrorCode == -2147164124)
                        throw new TimeoutException
                            (
                            new Resources(typeof(Session).Assembly, "TeltaTro.CoreEngine.Resources").GetString
                            ("TeltaTro.Engine.Session.Timeout"), ex);
                    else
                        throw ex;
                }
            }
            else
                session = new SessionInternal();

            // When reached from GetCurrent, no session is active here, because GetCurrent found
            // none and the SessionInternal constructor leaves none active.
            Activate(session);
        }

        //Dispose the active session (if any)
        public static void Dispose()
        {
            // Disposes the context's active session and clears the slot; does nothing when no
            // session is active.
            ISession session = GetActiveSession();
            if (session != null)
            {
                (session as IDisposable).Dispose();
                SetActiveSession(null);
            }
        }

        public static void Dispose(System.Web.SessionState.HttpSessionState sessionState)
        {
            // Forwards end-of-session cleanup for an ASP.NET session state to WebSessionActivator.
            WebSessionActivator.InProcStateSessionActivator.OnSessionEnd(sessionState);
        }

        //Activate the specified session...
        internal static void Activate(ISession session)
        {
            // Activation never replaces an existing session: callers must call Deactivate first,
            // or an ApplicationException with a localized message is thrown.
            if (GetActiveSession() != null)
                throw new System.ApplicationException(
                    new Resources(typeof(Session).Assembly, "TeltaTro.CoreEngine.Resources").GetString
                ("TeltaTro.Engine.Session.ActiveSessionAlready")
                    );
            SetActiveSession(session);
            (session as ISessionInternal).Activate();
        }

        //Deactivate the active session (if any) and return the session that was deactivated...
        internal static ISession Deactivate()
        {
            // Returns the session that was active, or null, so a caller can reactivate it later,
            // as the SessionInternal constructor does.
            ISession session = GetActiveSession();
            if (session != null)
            {
                (session as ISessionInternal).Deactivate();
                SetActiveSession(null);
            }
            return session;
        }

        //Get the current session, and create it if it doesn't exist...
        internal static ISession GetCurrent(bool bCreate)
        {
            // With bCreate, a missing session is created on demand outside web mode; in web mode a
            // NotSupportedException is thrown instead.
            ISession session = GetActiveSession();
            if ((session == null) && bCreate)
            {
                if (IsWeb)
                    throw new System.NotSupportedException(
                        new Resources(typeof(Session).Assembly, "TeltaTro.CoreEngine.Resources").GetString
                        ("TeltaTro.Engine.Session.NotActive")
                        );

                // Create stores the new session through Activate, so reading the slot again
                // returns that session.
                Create();
                return GetActiveSession();
            }
            return session;
        }

        //Session, above is the public interface.  Avoid instantiation.
        private Session()
        {
        }

        #endregion
    }
}
