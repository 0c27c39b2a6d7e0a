using System;
using System.Collections.Generic;
using TeltaTro.Events;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    /// <summary>Runs the event relay in its own application domain (it is one instance per domain).</summary>
    public class EventsDomain : MarshalByRefObject
    {
        public static string Run(Func<EventsDomain, string> call)
        {
            var domain = AppDomain.CreateDomain("events", null, AppDomain.CurrentDomain.SetupInformation);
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
            var app = new GartaTixApplicationImpl();
            var mbx = app.GetMapBasicApplication("geo.mbx");
            var events = TeltaTroEvents.InitializeEvents(app, mbx);
            var seen = new List<string>();
            EventHandler<TableEventArgs> handler = (s, e) => seen.Add(e.TableAlias);
            events.TableOpened += handler;
            bool subscribed = events.Subscribe(AddInEvents.TableOpened, "OnTableOpened");
            bool badName = events.Subscribe(AddInEvents.TableClosed, "1bad");
            int hooked = app.ContractHandlerCount("TableOpened");

            ((ApplicationEvents)app.Events).RaiseTableOpened(new TableEventArgs("World"));
            events.TableOpened -= handler;
            bool unsubscribed = events.UnSubscribe(AddInEvents.TableOpened, "OnTableOpened");
            return string.Join("|", string.Join(",", seen), subscribed, badName, hooked, unsubscribed, app.ContractHandlerCount("TableOpened"));
        }
    }

    public class TeltaTroEventsTests
    {
        [Fact]
        public void HostEvent_ReachesSubscribers_AndHostIsUnhookedAfterLastRemove()
        {
            // One host hook serves the .NET handler and the MapBasic subscription; a callback name that
            // is no MapBasic identifier is refused; removing both unhooks the host.
            Assert.Equal("World|True|False|1|True|0", EventsDomain.Run(d => d.RelayTableOpened()));
        }
    }
}
