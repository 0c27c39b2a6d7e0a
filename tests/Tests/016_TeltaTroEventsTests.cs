using System;
using System.Collections.Generic;
using System.Reflection;
using TeltaTro.Application;
using TeltaTro.Events;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    /// <summary>Runs the event relay in its own application domain (it is one instance per domain), under the domain
    /// manager that the shell's App.config names for its process.</summary>
    public class EventsDomain : MarshalByRefObject
    {
        private const string Manager = "TeltaTro.MelsaNex.Interop.ProAppDomainManager";

        public static string Run(Func<EventsDomain, string> call)
        {
            var setup = AppDomain.CurrentDomain.SetupInformation;
            setup.AppDomainManagerAssembly = "syvofen";
            setup.AppDomainManagerType = Manager;
            var domain = AppDomain.CreateDomain("events", null, setup);
            try
            {
                return call((EventsDomain)domain.CreateInstanceAndUnwrap(typeof(EventsDomain).Assembly.FullName, typeof(EventsDomain).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public string RelayTableOpened()
        {
            // Mono makes no domain manager from the setup; the runtime's part is done here as the CLR does it.
            if (AppDomain.CurrentDomain.DomainManager == null)
                typeof(AppDomain).GetField("_domain_manager", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(AppDomain.CurrentDomain, Activator.CreateInstance(Type.GetType(Manager + ", syvofen", true)));
            // What App.StartApplication does first: the process is the GartaTix shell (the new UX).
            TeltaTroApplication._sIsGartaTix = true;
            var app = new GartaTixApplicationImpl();
            var mbx = app.GetMapBasicApplication("geo.mbx");
            var events = TeltaTroEvents.InitializeEvents(app, mbx);
            var seen = new List<string>();
            EventHandler<TableEventArgs> handler = (s, e) => seen.Add(e.TableAlias);
            events.TableOpened += handler;
            bool subscribed = events.Subscribe(AddInEvents.TableOpened, "OnTableOpened");
            bool badName = events.Subscribe(AddInEvents.TableClosed, "1bad");
            int hooked = app.ContractHandlerCount("TableOpened");

            var opened = new TableEventArgs("World");
            ((ApplicationEvents)app.Events).RaiseTableOpened(opened);
            events.TableOpened -= handler;
            bool unsubscribed = events.UnSubscribe(AddInEvents.TableOpened, "OnTableOpened");
            // The MapBasic handler hears the event as the id its object has in the domain manager.
            bool heard = app.CommandLog.Contains("Run Application \"geo.mbx\" Sub OnTableOpened \"" + TeltaTro.Tools.ObjectUniqueID.GetObjectID(opened, out _) + "\"");
            return string.Join("|", string.Join(",", seen), subscribed, badName, hooked, heard, unsubscribed, app.ContractHandlerCount("TableOpened"));
        }
    }

    public class TeltaTroEventsTests
    {
        [Fact]
        public void HostEvent_ReachesSubscribers_AndHostIsUnhookedAfterLastRemove()
        {
            // One host hook serves the .NET handler and the MapBasic subscription, whose handler is called with the
            // event object's id; a callback name that is no MapBasic identifier is refused; removing both unhooks the host.
            Assert.Equal("World|True|False|1|True|True|0", EventsDomain.Run(d => d.RelayTableOpened()));
        }
    }
}
