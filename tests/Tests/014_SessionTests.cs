/*
 * Checks how the engine session finds its data folders and extension handlers. Each check runs in
 * a new application domain, so the session's static setup runs again under the conditions the test
 * has prepared. The extension test compiles a small handler into the shared extension folder and
 * expects the session to call both its before and after workspace hooks. It then removes the
 * assembly and, if the test made the folder, the folder tree.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using Microsoft.CSharp;
using TeltaTro.Engine;
using Xunit;

namespace Tests
{
    public class SessionTests
    {
        // Runs in its own application domain, so the session's static constructor searches the
        // extension folder after the test has filled it.
        public class SessionProbe : MarshalByRefObject
        {
            public string CreateSessionAndReadMark()
            {
                return (string)Session.Current.CustomProperties["ExtensionMark"];
            }

            public string[] ReadAppDataPaths()
            {
                return Session.Current.AppDataPaths;
            }
        }

        [Fact]
        public void Session_SearchesTheApplicationFolderForData()
        {
            // Copying the current setup gives the new domain the same application base, which the
            // session is expected to list among its data paths.
            AppDomain domain = AppDomain.CreateDomain("session-paths", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var probe = (SessionProbe)domain.CreateInstanceAndUnwrap(typeof(SessionProbe).Assembly.FullName, typeof(SessionProbe).FullName);
                // Trailing separators are trimmed from the base directory before comparing, so the
                // match works when the listed path has none.
                Assert.Contains(AppDomain.CurrentDomain.SetupInformation.ApplicationBase.TrimEnd('\\', '/'), probe.ReadAppDataPaths());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void Session_LoadsExtensionFromItsFolderAndCallsIt()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles),
                "TeltaTro", "MapXtreme", "19.0.0", "SessionEventHandlers");
            // Records whether the folder already existed, so cleanup only deletes a tree this test
            // created.
            bool created = !Directory.Exists(folder);
            Directory.CreateDirectory(folder);
            // A GUID in the name keeps runs from overwriting each other's handler while keeping
            // the SessionEventHandler.dll ending.
            string dll = Path.Combine(folder, "Probe" + Guid.NewGuid().ToString("N") + ".SessionEventHandler.dll");
            AppDomain domain = null;
            try
            {
                var parameters = new CompilerParameters { OutputAssembly = dll };
                parameters.ReferencedAssemblies.Add(typeof(Session).Assembly.Location);
                // The handler has only a private constructor. BeforeWorkspaceLoad writes the mark
                // and AfterWorkspaceLoad appends to it, so the value before+after shows that both
                // ran, in that order.
                CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                    "class Probe : TeltaTro.Engine.ISessionEventHandler {" +
                    "  Probe() { }" +
                    "  public void BeforeWorkspaceLoad(TeltaTro.Engine.ISession s) { s.CustomProperties[\"ExtensionMark\"] = \"before\"; }" +
                    "  public void AfterWorkspaceLoad(TeltaTro.Engine.ISession s) { s.CustomProperties[\"ExtensionMark\"] += \"+after\"; } }");
                // If compilation fails, the first compiler error becomes the assertion message.
                Assert.False(results.Errors.HasErrors, results.Errors.Count > 0 ? results.Errors[0].ToString() : "");

                domain = AppDomain.CreateDomain("session-extension", null, AppDomain.CurrentDomain.SetupInformation);
                var probe = (SessionProbe)domain.CreateInstanceAndUnwrap(typeof(SessionProbe).Assembly.FullName, typeof(SessionProbe).FullName);
                Assert.Equal("before+after", probe.CreateSessionAndReadMark());
            }
            finally
            {
                if (domain != null)
                    AppDomain.Unload(domain);
                // Failures while deleting are swallowed, so cleanup cannot replace the test's own
                // outcome with another exception.
                try { File.Delete(dll); } catch { }
                // This deletes the whole first folder under CommonProgramFiles, not just the
                // extension folder, but only when this test created the extension folder.
                if (created)
                    try { Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), "TeltaTro"), true); } catch { }
            }
        }
    }
}
