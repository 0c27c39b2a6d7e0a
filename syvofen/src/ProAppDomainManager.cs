using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Security.Policy;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using TeltaTro.Tools;
using TeltaTro.Serialization;
using Microsoft.Win32;
using TeltaTro.Application;

namespace TeltaTro.MelsaNex.Interop
{
    class ProAppDomainManager : AppDomainManager, IManagedHost
    {
        /// <summary>
        /// Maps handles given to the native host to the objects they stand for.
        /// </summary>
        private readonly Dictionary<int, dynamic> _clrObjectList = new Dictionary<int, dynamic>();

        /// <summary>
        /// Statics are per application domain, so each domain holds its own copy, set through
        /// SetPrimaryDomain when the domain is created.
        /// </summary>
        private static AppDomain _primaryDomain = null;
        private IUnmanagedHost _unmanagedHost = null;

        private static TraceSource _domainTraceSourceField;

        // Index of the Add-in that is created.  There will be only one Custom Frame Add-in started in the addins.xml
        private int m_AddInIndex = 0;

        /// <summary>
        /// The runtime creates the domain manager through this public parameterless constructor.
        /// </summary>
        public ProAppDomainManager() {}

        /// <summary>
        /// Set the primary domain for TeltaTro
        /// </summary>
        /// <param name="primaryDomain">the primary domain</param>
        void SetPrimaryDomain(AppDomain primaryDomain)
        {
            _primaryDomain = primaryDomain;
        }

        /// <summary>
        /// Set the primary domain for TeltaTro as itself
        /// </summary>
        private void SetPrimaryDomainToSelf()
        {
            _primaryDomain = AppDomain.CurrentDomain;
        }

        public static AppDomain GetPrimaryAppDomain()
        {
            return _primaryDomain;
        }

        internal int _ownerDomainId { get; set; }

        /// <summary>
        /// Created on first use; being static, each domain gets its own.
        /// </summary>
        private static TraceSource _domainTraceSource => _domainTraceSourceField ?? (_domainTraceSourceField = new TraceSource("DomainTraceSource"));

        private MethodInvoker _mInvoker;

        public MethodInvoker MInvoker
        {
            get
            {
                // Built on first use over this manager's handle map.
                return _mInvoker ?? (_mInvoker = new MethodInvoker(_clrObjectList));
            }
        }

        /// <summary>
        /// Create a new regular App domain with the assembly binding configuration.
        /// </summary>
        /// <param name="friendlyName"></param>
        /// <param name="securityInfo"></param>
        /// <param name="appDomainInfo"></param>
        /// <returns></returns>
        public override AppDomain CreateDomain(string friendlyName, Evidence securityInfo, AppDomainSetup appDomainInfo)
        {
            _domainTraceSource.TraceInformation("ProAppDomainManager.CreatedDomain:  current friendlyName={0}, new friendlyName={1}", AppDomain.CurrentDomain.FriendlyName, friendlyName);

            if (appDomainInfo == null)
            {
                appDomainInfo = new AppDomainSetup();
            }

            // Must happen before base.CreateDomain, because the setup is read when the domain is
            // created.
            appDomainInfo.SetConfigurationBytes(GetConfigBytes());

            var appDomain = base.CreateDomain(friendlyName, securityInfo, appDomainInfo);
            // The new domain's manager is reached through a remoting proxy, so these property sets
            // cross the domain boundary; the cast requires the new domain to use this same manager
            // type.
            var proAppDomainManager = (ProAppDomainManager)appDomain.DomainManager;
            proAppDomainManager.SetPrimaryDomain(_primaryDomain);

            // Only domains created from the default domain own themselves; domains created from
            // those inherit the creator's owner id, so every nested domain registers under the id
            // of its first-level ancestor.
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                proAppDomainManager._ownerDomainId = appDomain.Id;

                var ownerDomainManager = (ProAppDomainManager)AppDomain.CurrentDomain.DomainManager;
                if (ownerDomainManager != null)
                {
                    if (ownerDomainManager._dispatch != IntPtr.Zero)
                    {
                        proAppDomainManager._dispatch = ownerDomainManager._dispatch;
                    }

                    // IsNewUx is copied only when true; otherwise the new domain keeps its default
                    // of false.
                    if (ownerDomainManager.IsNewUx)
                    {
                        proAppDomainManager.TeltaTroApplicationInstance = ownerDomainManager.TeltaTroApplicationInstance;
                        proAppDomainManager.IsNewUx = ownerDomainManager.IsNewUx;
                    }
                }

                // The proxy is built once in the default domain from the first dispatch pointer
                // seen and reused for every later domain.
                if (this.TeltaTroApplicationProxy == null && proAppDomainManager._dispatch != IntPtr.Zero)
                {
                    this.TeltaTroApplicationProxy = new TeltaTroApplicationProxy(proAppDomainManager._dispatch);
                }
            }
            else
            {
                // A nested creator passes on its own owner id.
                proAppDomainManager._ownerDomainId = _ownerDomainId;
            }

            // Runs for both branches, so a nested domain receives whatever proxy its creator was
            // given.
            proAppDomainManager.TeltaTroApplicationProxy = this.TeltaTroApplicationProxy;

            if (_unmanagedHost != null)
            {
                // Registered only after the owner id is set, so the host sees the final pair.
                _unmanagedHost.RegisterDomain(proAppDomainManager._ownerDomainId, appDomain.Id);
            }

            return appDomain;
        }

        public void CleanUp()
        {
            if (TeltaTroApplicationProxy != null)
            {
                // Child domains receive the proxy from their creator, so disposing it is left to
                // the default domain.
                if (AppDomain.CurrentDomain.IsDefaultAppDomain())
                {
                    TeltaTroApplicationProxy.Dispose();
                }
            }
        }

        public TeltaTroApplicationProxy TeltaTroApplicationProxy { get; internal set; }

        /// <summary>
        /// This method is use for creating user defined regular App Domain's preferences
        /// </summary>
        /// <param name="appDomainInfo"></param>
        public override void InitializeNewDomain(AppDomainSetup appDomainInfo)
        {
            _domainTraceSource.TraceInformation("ProAppDomainManager.InitializeNewDomain: domain name={0}", AppDomain.CurrentDomain.FriendlyName);

            // Starts false and is set true in OnDomainUnload after the dispatcher shuts down.
            AppDomain.CurrentDomain.SetData("IsUnloading", false);
            // Registers this manager with the unmanaged host.
            this.InitializationFlags = AppDomainManagerInitializationOptions.RegisterWithHost;

            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                // default private bin path doesn't work for locating mif file Registry for UrlPacketTranslator, we need set the privateBinPath manually here
                appDomainInfo.PrivateBinPath = appDomainInfo.ApplicationBase + "Catalog Browser";
            }
            else
            {
                // for regular App Domain, we have to explicitly set the AssemblyResolve event to load TeltaTro depend assemblies
                AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs args)
                {
                    // args.Name is full name of the assembly
                    var assemblyName = args.Name.Contains(",") ? args.Name.Substring(0, args.Name.IndexOf(",")) : args.Name;
                    assemblyName = assemblyName + ".dll";
                    
                    var strDirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    var assemblyPath = strDirPath + @"\" + assemblyName;
                    var assemblyPathRaster = Path.Combine(strDirPath ?? "", "Raster") + @"\" + assemblyName;

                    Assembly assembly;

                    if (File.Exists(assemblyPath))
                    {
                        try
                        {
                            assembly = Assembly.LoadFile(assemblyPath);
                        }
                        catch (Exception)
                        {
                            assembly = null;
                        }
                    }
                    else if (File.Exists(assemblyPathRaster))
                    {
                        try
                        {
                            assembly = Assembly.LoadFile(assemblyPathRaster);
                        }
                        catch (Exception)
                        {
                            assembly = null;
                        }
                    }
                    else
                    {
                        // Returning null for unknown names lets the runtime report its own load
                        // failure; a file that exists but fails to load also ends as null.
                        return null;
                    }
                    return assembly;
                };

                DisableWPFTabletSupport();
            }

            // Registered in every domain, default included.
            AppDomain.CurrentDomain.AssemblyLoad += OnAssemblyLoad;
            AppDomain.CurrentDomain.DomainUnload += OnDomainUnload;

            // In the default domain the binding config is merged into the existing configuration
            // file rather than replacing it, and this manager becomes the primary domain passed
            // down to later domains.
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                if (appDomainInfo == null)
                {
                    appDomainInfo = new AppDomainSetup();
                }

                ((ProAppDomainManager)AppDomain.CurrentDomain.DomainManager).SetPrimaryDomainToSelf();

                //merge the new config into the existing one
                string newConfig = Encoding.UTF8.GetString(GetConfigBytes());
                appDomainInfo.SetConfigurationBytes(XMLConfigurationManager.GetMergedConfigBytesFromFile(appDomainInfo.ConfigurationFile, newConfig));
            }
        }

        private void OnDomainUnload(object sender, EventArgs e)
        {
            // Shut down the dispatcher
            var d = Dispatcher.CurrentDispatcher;
            // CurrentDispatcher creates a dispatcher for the raising thread if it has none, so
            // this always shuts one down.
            d.InvokeShutdown();

            AppDomain.CurrentDomain.SetData("IsUnloading", true);
        }

        /// <summary>
        /// Other domains hold proxies to this manager, so an infinite lease keeps those proxies
        /// usable for the domain's lifetime.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            //returning null here causes the remoting object to live forever
            return null;
        }

        /// <summary>
        /// Removes every tablet device from WPF stylus handling through non-public members; the
        /// loop ends because each call removes device 0 from the collection.
        /// </summary>
        private static void DisableWPFTabletSupport()
        {
            // get a collection of the tablet devices for this window.  		
            TabletDeviceCollection devices = Tablet.TabletDevices;

            if (devices.Count > 0)
            {
                // Get the Type of InputManager.			
                var stylusLogic = typeof(InputManager);

                // Call the StylusLogic method on the InputManager.Current instance.			
                object inputManagerProcessInput = stylusLogic.InvokeMember("StylusLogic",
                                                                           System.Reflection.BindingFlags.NonPublic |
                                                                           System.Reflection.BindingFlags.GetProperty |
                                                                           System.Reflection.BindingFlags.Instance,
                                                                           null, InputManager.Current, null);

                if (inputManagerProcessInput != null)
                {
                    Type t = inputManagerProcessInput.GetType();
                    while (devices.Count > 0)
                    {
                        t.InvokeMember("OnTabletRemoved",
                                       System.Reflection.BindingFlags.NonPublic |
                                       System.Reflection.BindingFlags.InvokeMethod |
                                       System.Reflection.BindingFlags.Instance,
                                       null, inputManagerProcessInput, new object[] { 0u });
                    }
                }
            }
        }

        /// <summary>
        /// Dispose all objects that being marshalled to this App domain
        /// </summary>
        private void Disconnect()
        {
            // Only local MarshalByRefObjects in the handle map are disconnected; proxies and other
            // entries are just dropped when the map is cleared.
            try
            {
                // disconnect all existing proxies for ProAppDomainManager
                RemotingServices.Disconnect(this);
                // disconnect all objects actively connected to this domain, it's user's responsibility to clean all connections as a best practice(i.e. a custom UI button etc)
                foreach (var item in _clrObjectList)
                {
                    if (item.Value != null)
                    {
                        if (item.Value is MarshalByRefObject && !RemotingServices.IsTransparentProxy(item.Value as MarshalByRefObject))
                        {
                            RemotingServices.Disconnect(item.Value as MarshalByRefObject);
                        }
                    }
                }
            }
            finally
            {
                // Clearing in finally empties the map even if a disconnect throws.
                _clrObjectList.Clear();
            }
        }

        private bool _disposed;
        /// <summary>
        /// Release managed resources e.g. event.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release unmanaged resources
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Clean up inter-domain proxies on App domain shutdown. Objects that being marshalled to this domain will be disposed as well
            this.Disconnect();

            // Set after Disconnect, so if it throws, a later Dispose runs Disconnect again against
            // an already cleared map.
            _disposed = true;
        }

        public int GetTeltaTroApplicationInstance()
        {
            if (IsNewUx)
            {
                // Registers the application instance in the handle map and returns its handle, or
                // -1 outside the new UX.
                return this.CreateObjectInstance(TeltaTroApplicationInstance);
            }
            return -1;
        }

        public int GetAddInObjectInstanceIndex()
        {
            if (IsNewUx)
            {
                return m_AddInIndex;
            }
            return -1;
        }

        public void DestroyObjectInstance(int id, bool bDisconnect = true)
        {
            if (_clrObjectList != null)
            {
                try
                {
                    // Remove on an absent key returns false without throwing, so unknown ids are
                    // ignored.
                    this.MInvoker._clrObjectList.Remove(id); // remove from invoker list
                    _clrObjectList.Remove(id);  // remove from SyvoFen app domain list

                    // Clear Add-in instance index.  We can now create anther instance of the Add-in object.
                    if (IsNewUx && (id == m_AddInIndex))
                    {
                        // Resetting to zero allows Ctor_CreateInstance to create another custom
                        // frame add-in.
                        m_AddInIndex = 0;
                    }
                }
                catch
                {
                }
            }
        }


        public int CreateObjectInstance(object obj)
        {
            // Stays -1 when not in the new UX or when obj is null.
            int id = -1;
            if (IsNewUx && (_clrObjectList != null) && (obj != null))
            {
                bool AlreadyHasID = false;
                id = ObjectUniqueID.GetObjectID(obj, out AlreadyHasID);

                // Add is wrapped so a duplicate key leaves the existing entry in place; the id is
                // returned either way.
                if (AlreadyHasID || !_clrObjectList.ContainsKey(id))
                {
                    try
                    {
                        _clrObjectList.Add(id, obj);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return id;
        }

        public bool TryGetGenericType(string typeName, out Type classType)
        {            
            try
            {
                // Type.GetType searches only the calling assembly and mscorlib for names that are
                // not assembly-qualified, so other types need qualified names here.
                classType = Type.GetType(typeName);

                if (typeName.Contains("`"))
                {
                    // For
                    // "System.Collections.Generic.Dictionary`2[[System.String],[System.Int32]]"
                    // the groups are MainType "System.Collections.Generic.Dictionary`2",
                    // ParamCount "2" and Types "[System.String],[System.Int32]".
                    var regex = new Regex(@"(?<MainType>.+`(?<ParamCount>[0-9]+))\[(?<Types>.*)\]");

                    // Note using .Match here because there will be only 0 or 1 matches.  We don't want to use .Matches because 
                    // it will parse the pattern as many times as it can.  for example for a pattern such as 
                    // System.Collections.Generic.List`1[[System.Collections.Generic.List`1[[System.String]]]] it 
                    // will be returned as System.Collections.Generic.List`1[[System.Collections.Generic.List`1[[System.String]]]] 
                    // and System.Collections.Generic.List`1[[System.String]] and System.String
                    var match = regex.Match(typeName);
                    if (match.Success)
                    {
                        // The count is only used as the list's initial capacity; the argument list
                        // is built from what the second regex finds.
                        var paramCount = Int32.Parse(match.Groups["ParamCount"].Value);
                        var types = match.Groups["Types"].Value;
                        var generic = match.Groups["MainType"].Value;

                        var genericArgumentNames = new List<string>(paramCount);

                        // Regex to match the type name e.g., [System.String] or [System.Int32]                        
                        var regexOn = new Regex(@"\[(?<Type>.*?)\],?");

                        // On the example above this yields "System.String" and "System.Int32",
                        // each resolved recursively; one unresolved argument makes the whole
                        // lookup return false.
                        var matchOn = regexOn.Matches(types);
                        foreach (Match match2 in matchOn)
                        {
                            if (match2.Success)
                            {
                                // for each type found e.g., System.String, add it to the argument names list
                                genericArgumentNames.Add(match2.Groups["Type"].Value.Trim());
                            }
                        }

                        var genericArguments = new Type[genericArgumentNames.Count];
                        for(int i=0; i<genericArgumentNames.Count; i++)
                        {
                            Type type;
                            if (TryGetGenericType(genericArgumentNames[i], out type))
                            {
                                genericArguments[i] = type;
                            }
                            else
                            {
                                return false;
                            }
                        }

                        // create the official standard type for example System.List`1
                        Type classGenericType;
                        // If the open generic cannot be resolved, classType keeps the Type.GetType
                        // result and the return value reflects that.
                        if (TryGetGenericType(generic, out classGenericType))
                        {
                            // Now that we have the full data create the required type from the standard one
                            classType = classGenericType.MakeGenericType(genericArguments);
                        }

                        return classType != null; // success
                    }                  
                }
            }
            catch (Exception ex)
            {
                // translate the exception into an SYVOFEN one that will in turn, be translated to an external C++/CLI exception
                throw new MiClassNotFoundException(typeName, ex);
            }
            return classType != null;
        }

        /// <summary>
        /// Call a method on a CLR object in remote app domain.
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <param name="args"></param>
        /// <param name="returnArg"></param>
        /// <param name="thisPtr"></param>
        public void CallMethod(string assemblyName, string className, string methodName, Arg[] args, SimpleArg returnArg, SimpleArg thisPtr)
        {
            // Order: load the assembly, check its reference to this assembly's version, resolve
            // the class, look up the target handle, then dispatch on the special method names.
            _domainTraceSource.TraceInformation("ProAppDomainManager.CallMethod: domain name={0}, assemblyName={1}, className={2}, methodname={3} ", AppDomain.CurrentDomain.FriendlyName, assemblyName, className, methodName);

            Assembly assembly;
            try
            {
                assembly = LoadAssembly(assemblyName);
            }
            catch (Exception ex)
            {
                throw new MiAssemblyLoadException(assemblyName, ex);
            }

            VerifySyvofenVersion(assembly);

            Type classType = null;
            try
            {
                classType = assembly.GetType(className, true);
            }
            catch (Exception ex)
            {
                classType = null;
                var ret = TryGetGenericType(className, out classType);
                if (classType == null || !ret)
                {
                    throw new MiClassNotFoundException(className, ex);
                }
            }
       

            object invokeTarget;
            try
            {
                // A null thisPtr means no target object; an unknown handle becomes
                // MiInvalidTargetException.
                invokeTarget = thisPtr == null ? null : _clrObjectList[(int)thisPtr.Data];
            }
            catch (KeyNotFoundException e)
            {
                throw new MiInvalidTargetException(e.GetType().Name, "Invalid target object");
            }

            // for .NET 4.5 ref/out args, one will need to write additional code to translate those args into simple types
            var targetInvoker = this.MInvoker;

            // Method names are matched ignoring case, using the current culture.
            if (string.Compare(methodName, "Ctor_CreateInstance", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                // Allow only one instance of the ICustomFrameAddIn object to be created
                // Ensure that the object (which has an interface called ICustomFrameAddIn impemented) has not
                // been created before. If all OK, then create the object.
                var customFrameAddInInterface = classType.GetInterface("ICustomFrameAddIn", true);
                if (customFrameAddInInterface != null)
                {
                    // Zero means no custom frame add-in exists; the check runs before construction
                    // so a second instance is never built.
                    if (m_AddInIndex != 0) // if index still exist, then the object has been created once
                    {
                        throw new MiUserException(methodName, "Only one instance of the custom frame Addin can be created.");
                    }
                }
                
                // Create the constructor
                targetInvoker.CreateInstance(classType, args, returnArg);

                // Store Add-in instance index.  We need this to compare if the object has been created
                // before, to prevent another instance of the ICustomFrameAddIn implemented class of being created
                if (customFrameAddInInterface != null)
                {
                    // The handle in returnArg.Data must be a boxed int for this cast;
                    // DestroyObjectInstance resets it to zero.
                    m_AddInIndex = (int)returnArg.Data;
                }
            }
            else if (string.Compare(methodName, "F_GenAddEventHandler", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                // The last argument selects removal; false adds the handler.
                targetInvoker.AddOrRemoveEventHandler(args, invokeTarget, false);
            }
            else if (string.Compare(methodName, "F_GenRemoveEventHandler", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                targetInvoker.AddOrRemoveEventHandler(args, invokeTarget, true);
            }
            else
            {
                targetInvoker.CallMethod(classType, methodName, args, returnArg, invokeTarget);
            }
        }

        void IManagedHost.SetUnmanagedHost(IUnmanagedHost unmanagedHost)
        {
            _unmanagedHost = unmanagedHost;
        }

        void IManagedHost.SetIDispatch(IntPtr iDisp)
        {
            _dispatch = iDisp;
        }


        internal IntPtr _dispatch { get; private set; }

        private object _teltaTroApplicationInstance;
        private bool _isNewUx;

        /// <summary>
        /// The application object handed to the native host (GetTeltaTroApplicationInstance): the one set by the host,
        /// else, in the shell's own process, the shell's application object.
        /// </summary>
        internal object TeltaTroApplicationInstance
        {
            get { return _teltaTroApplicationInstance ?? (TeltaTroApplication._sIsGartaTix ? TeltaTroApplication.Instance : null); }
            set { _teltaTroApplicationInstance = value; }
        }

        /// <summary>
        /// True when this domain serves the new UX: set so by the host, or the GartaTix shell (the new UX) marked its
        /// process when it started (App.StartApplication).
        /// </summary>
        internal bool IsNewUx
        {
            get { return _isNewUx || TeltaTroApplication._sIsGartaTix; }
            set { _isNewUx = value; }
        }

        private static Assembly LoadAssembly(string assemblyName)
        {
            _domainTraceSource.TraceInformation("ProAppDomainManager.LoadAssembly: domain name={0}, assemblyName={1}", AppDomain.CurrentDomain.FriendlyName, assemblyName);

            string name;
            // The suffix check is case-sensitive, so "miui.dll" becomes "miui" while a name ending
            // in ".DLL" is passed unchanged.
            if (assemblyName.EndsWith(".dll") || assemblyName.EndsWith(".exe"))
            {
                name = System.IO.Path.GetFileNameWithoutExtension(assemblyName);
            }
            else
            {
                name = assemblyName;
            }
            Assembly assembly;
            try
            {
                assembly = Assembly.Load(name);
            }
            catch (System.IO.FileNotFoundException e)
            {
                // Falls back to the GAC path only on FileNotFoundException; if that also fails the
                // caller sees the original exception.
                try
                {
                    assembly = Assembly.LoadFrom(AssemblyResolver.GetGacAssemblyPath(name));
                }
                catch (Exception)
                {
                    throw e;
                }
            }

            return assembly;
        }

        private static void VerifySyvofenVersion(Assembly assem) 
        {
            AssemblyName thisName= Assembly.GetExecutingAssembly().GetName(); // syvofen
            var refer = assem.GetReferencedAssemblies(); // the others
            
            foreach (AssemblyName i in refer) 
            {
                if (thisName.Name == i.Name && thisName.Version < i.Version) 
                {
                    throw new MiMiamdVersionException(assem.GetName().Name, i.Version.ToString());
                }
            }
        }

        private static void GetAssemblyInfo(out string name, out string version, out string codeBase, out string publicKeyToken, out string ixbemexVersion, out string ixbemexPublicKeyToken)
        {
            var assembly = Assembly.GetExecutingAssembly();
            name = assembly.GetName().Name;
            version = assembly.GetName().Version.ToString();
            codeBase = assembly.GetName().CodeBase;
            ixbemexVersion = version;

            byte[] pt = assembly.GetName().GetPublicKeyToken();
            publicKeyToken = "";
            for (int i = 0; i < pt.GetLength(0); i++)
            {
                // Each token byte becomes two lowercase hex digits, so 0x0A gives "0a".
                publicKeyToken += pt[i].ToString("x2", null);
            }
            ixbemexPublicKeyToken = publicKeyToken;
            // Get metadata attributes
            var attributes = assembly.GetCustomAttributes<AssemblyMetadataAttribute>();
            // Keys are compared case-sensitively; a later matching attribute overrides an earlier
            // one.
            foreach (var item in attributes)
            {
                if (item != null)
                {
                    if (item.Key == "ixbemex_version")
                    {
                        ixbemexVersion = item.Value;
                    }
                    else if (item.Key == "ixbemex_public_key_token")
                    {
                        ixbemexPublicKeyToken = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the UTF-8 assemblyBinding configuration applied to the default domain and to each
        /// new domain.
        /// </summary>
        private static byte[] GetConfigBytes()
        {
            string assemblyName;
            string assemblyVersion;
            string assemblyCodeBase;
            string assemblyPublicKeyToken;
            string ixbemexVersion;
            string ixbemexPublicKeyToken;
            GetAssemblyInfo(out assemblyName, out assemblyVersion, out assemblyCodeBase, out assemblyPublicKeyToken, out ixbemexVersion, out ixbemexPublicKeyToken);

            string[] melsanexAssemblies =
            {
                "syvofen.dll",
                "micm.dll",
                "miinteropmanager.dll",
                @"mibase.dll",
                "mitileserver.dll",
                "MIGeometry.DLL",
                "solvovio.dll",
                "TeltaTro.Types.dll",
                "TeltaTro.Events.dll",
                "miui.dll",
                "AxXtremeDockingPane.dll",
                "XtremeDockingPane.dll",
                "GartaTix.exe",
                "TeltaTro.Controls.dll",
                "TeltaTro.Application.dll",
                "TeltaTro.StyleResources.dll",
                "TeltaTro.AddIns.Common.dll",
                "mihelp.dll",
                "TeltaTro.StringResources.dll"
            };

            string[] ixbemexAssemblies =
            {
               "TeltaTro.CoreTypes.dll",
               "TeltaTro.DataAccess.dll",
               "TeltaTro.DataAccess.Wrapper.dll",
               "TeltaTro.Ogc.DataAccess.dll"
            };

            assemblyCodeBase = assemblyCodeBase.Substring(0, assemblyCodeBase.LastIndexOf("/")+1);
            string configString = "<configuration> " +
                                      "<runtime> " +
                                          "<assemblyBinding xmlns=\"urn:schemas-microsoft-com:asm.v1\">" +
                                          " ";

            foreach (var currentAssembly in melsanexAssemblies)
            {
                string currentAssemblyName = Path.GetFileNameWithoutExtension(currentAssembly);
                configString = configString +
                               string.Format(
                                   "<dependentAssembly> " +
                                       "<assemblyIdentity name=\"{0}\" publicKeyToken=\"{1}\" culture=\"neutral\" /> " +
                                       "<codeBase version=\"{2}\" href=\"{3}{4}\" />" +
                                       "<bindingRedirect oldVersion=\"9.5.0.0-{2}\" newVersion=\"{2}\"/>" +
                                   "</dependentAssembly>" +
                                   " ", currentAssemblyName, assemblyPublicKeyToken , assemblyVersion, assemblyCodeBase, currentAssembly);

            }

            foreach (var currentAssembly in ixbemexAssemblies)
            {
                string currentAssemblyName = Path.GetFileNameWithoutExtension(currentAssembly);
                // Same shape as above, but uses the ixbemex version and token, which equal this
                // assembly's own unless metadata attributes override them.
                configString = configString +
                               string.Format(
                                   "<dependentAssembly> " +
                                       "<assemblyIdentity name=\"{0}\" publicKeyToken=\"{1}\" culture=\"neutral\" /> " +
                                       "<codeBase version=\"{2}\" href=\"{3}{4}\" />" +
                                       "<bindingRedirect oldVersion=\"9.5.0.0-{2}\" newVersion=\"{2}\"/>" +
                                   "</dependentAssembly>" +
                                   " ", currentAssemblyName, ixbemexPublicKeyToken, ixbemexVersion, assemblyCodeBase, currentAssembly);

            }

            configString = configString +
                                          "</assemblyBinding> " +
                                      "</runtime> " +
                                  "</configuration>";

            var bytes = System.Text.Encoding.UTF8.GetBytes(configString);

            return bytes;
        }

        private void OnAssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            _domainTraceSource.TraceInformation("ProAppDomainManager.OnAssemblyLoad: domain name={0}, assembly name={1}", AppDomain.CurrentDomain.FriendlyName, args.LoadedAssembly.FullName);

            if (_unmanagedHost != null)
            {
                // Reports every load with the id of the domain that loaded it.
                _unmanagedHost.RegisterAssembly(AppDomain.CurrentDomain.Id, args.LoadedAssembly.FullName);
            }
        }
    }
}
