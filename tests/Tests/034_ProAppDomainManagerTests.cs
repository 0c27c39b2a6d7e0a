/*
 * Drives the managed host that the native program uses to create add-in objects by class name and
 * call their members. Its public methods are reached only through reflection, because the manager
 * type is internal. Each test builds a fresh manager, creates an InteropSampleAddIn through
 * CallMethod, and passes the returned object handle back as the this-pointer for later calls.
 * Handles live in one manager's map, so each handle is only used with the manager that issued it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TeltaTro.MelsaNex.Interop;
using Xunit;

namespace Tests
{
    /// <summary>An add-in class as the native host creates it by name.</summary>
    public class InteropSampleAddIn
    {
        /// <summary>
        /// Set once by the constructor; Greet repeats it together with the given name.
        /// </summary>
        private readonly string _greeting;

        public InteropSampleAddIn(string greeting)
        {
            _greeting = greeting;
        }

        public event EventHandler Ping;

        public int Pinged { get; private set; }

        /// <summary>
        /// Builds "greeting, who" and joins times copies with single spaces, so "Hello", "World", 2
        /// gives "Hello, World Hello, World"; times of zero gives an empty string and a negative
        /// count makes Enumerable.Repeat throw.
        /// </summary>
        public string Greet(string who, int times) => string.Join(" ", System.Linq.Enumerable.Repeat(_greeting + ", " + who, times));

        public void RaisePing() => Ping?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Handler hooked to Ping by name; each raise while it is hooked adds one to Pinged.
        /// </summary>
        public void OnPing(object sender, EventArgs e) => Pinged++;
    }

    public class ProAppDomainManagerTests
    {
        /// <summary>
        /// Default assembly for Call; only the bad-assembly case passes another name.
        /// </summary>
        private const string TestAssembly = "GartaTix.Tests.dll";

        // The native host names the manager by type; it is internal to syvofen.
        private static IManagedHost NewManager() =>
            (IManagedHost)Activator.CreateInstance(Type.GetType("TeltaTro.MelsaNex.Interop.ProAppDomainManager, syvofen", true));

        /// <summary>
        /// Invokes CallMethod by reflection and rethrows the inner exception of the
        /// TargetInvocationException, so Assert.Throws sees the manager's own Mi exception types
        /// instead of the reflection wrapper. ret receives the result, and thisPtr carries the
        /// target handle or is null for constructor calls.
        /// </summary>
        private static void Call(IManagedHost m, string cls, string method, Arg[] args, SimpleArg ret, SimpleArg thisPtr, string assembly = TestAssembly)
        {
            try
            {
                m.GetType().GetMethod("CallMethod").Invoke(m, new object[] { assembly, cls, method, args, ret, thisPtr });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        [Fact]
        public void CallMethod_CreatesAddInByName_AndCallsItsMethodWithArgs()
        {
            var m = NewManager();
            var handle = new SimpleArg();
            // Ctor_CreateInstance passes the args to the add-in constructor and writes an object
            // handle, not the object, into handle.
            Call(m, typeof(InteropSampleAddIn).FullName, "Ctor_CreateInstance", new[] { new Arg("Hello") }, handle, null);
            Assert.True(handle.IsObjectHandle);

            var ret = new SimpleArg();
            // The handle data goes back as the this-pointer, so Greet runs on the instance created
            // above.
            Call(m, typeof(InteropSampleAddIn).FullName, "Greet", new[] { new Arg("World"), new Arg(2) }, ret, new SimpleArg(handle.Data));
            Assert.Equal("Hello, World Hello, World", ret.Data);

            // F_GenAddEventHandler hooks the add-in's own handler; F_GenRemoveEventHandler unhooks it.
            var hook = new[] { new Arg("Ping"), new Arg(handle.Data, true), new Arg("OnPing") };
            var thisPtr = new SimpleArg(handle.Data);
            // The raise between add and remove counts one ping and the raise after removal must
            // not, so Pinged ends at 1 rather than 2.
            Call(m, typeof(InteropSampleAddIn).FullName, "F_GenAddEventHandler", hook, null, thisPtr);
            Call(m, typeof(InteropSampleAddIn).FullName, "RaisePing", null, null, thisPtr);
            Call(m, typeof(InteropSampleAddIn).FullName, "F_GenRemoveEventHandler", hook, null, thisPtr);
            Call(m, typeof(InteropSampleAddIn).FullName, "RaisePing", null, null, thisPtr);
            var pinged = new SimpleArg();
            // get_Pinged is the property getter's method name, read through the same CallMethod
            // path.
            Call(m, typeof(InteropSampleAddIn).FullName, "get_Pinged", null, pinged, thisPtr);
            Assert.Equal(1, pinged.Data);
        }

        [Fact]
        public void CallMethod_BadNames_GiveTheirMiExceptions()
        {
            var m = NewManager();
            Assert.Throws<MiClassNotFoundException>(() => Call(m, "Tests.NoSuchAddIn", "Ctor_CreateInstance", null, new SimpleArg(), null));
            // "X" and "Y" are placeholders; the expected failure is loading the assembly itself.
            Assert.Throws<MiAssemblyLoadException>(() => Call(m, "X", "Y", null, null, null, "NoSuchAssembly.dll"));
            var handle = new SimpleArg();
            Call(m, typeof(InteropSampleAddIn).FullName, "Ctor_CreateInstance", new[] { new Arg("Hi") }, handle, null);
            Assert.Throws<MiMethodNotFoundException>(() => Call(m, typeof(InteropSampleAddIn).FullName, "NoSuchMethod", null, new SimpleArg(), new SimpleArg(handle.Data)));
            // -5 was never issued as a handle, so the call has no valid target.
            Assert.Throws<MiInvalidTargetException>(() => Call(m, typeof(InteropSampleAddIn).FullName, "Greet", null, new SimpleArg(), new SimpleArg(-5)));
        }

        [Fact]
        public void Dispose_WithObjectFromAnotherDomainInHandleMap_Completes()
        {
            var m = NewManager();
            // IsNewUx is non-public, so it is set through reflection with the NonPublic and
            // Instance binding flags.
            m.GetType().GetProperty("IsNewUx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m, true);
            AppDomain other = AppDomain.CreateDomain("interop-other", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The StringWriter is created in the other domain and unwrapped here as a proxy,
                // so the handle map holds a cross-domain reference.
                object proxy = other.CreateInstanceAndUnwrap(typeof(object).Assembly.FullName, typeof(System.IO.StringWriter).FullName);
                // A positive return is the handle the manager assigned to the proxy.
                Assert.True((int)m.GetType().GetMethod("CreateObjectInstance").Invoke(m, new[] { proxy }) > 0);
                // Dispose is looked up with an empty parameter list to pick the parameterless
                // overload; the test passes if it returns without throwing.
                m.GetType().GetMethod("Dispose", Type.EmptyTypes).Invoke(m, null);
            }
            finally
            {
                // Unloading in finally removes the second domain even when an assertion fails, and
                // only after Dispose has run against the still-loaded proxy.
                AppDomain.Unload(other);
            }
        }

        [Fact]
        public void TryGetGenericType_ResolvesGenericTypeName()
        {
            var m = NewManager();
            // The second slot stands for the out parameter; Invoke writes the resolved type back
            // into args[1].
            var args = new object[] { "System.Collections.Generic.Dictionary`2[[System.String],[System.Int32]]", null };
            Assert.True((bool)m.GetType().GetMethod("TryGetGenericType").Invoke(m, args));
            Assert.Equal(typeof(Dictionary<string, int>), args[1]);
        }
    }
}
