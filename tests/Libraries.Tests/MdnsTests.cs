/*
 * Drives the mDNS browser and the service helpers against a local responder that plays the
 * manikin. Each browse test builds a responder and wraps a new browser in Events, so its new,
 * changed and removed callbacks land in one queue. The test then reads that queue in order with a
 * bounded wait and checks the listed ServiceItem. Tests that touch HandleService swap its static
 * servicePath and set it back at the end. The launcher test resets two private static fields by
 * reflection before reading octets. ClosingDialog closes any dialog a call opens, from a second
 * thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Apple.DNSSD;
using LinkboxFoundHandler = mDNSServiceUtils.LinkboxFoundHandler;
using LinkboxSelectionLauncher = mDNSServiceUtils.LinkboxSelectionLauncher;
using mDNSServices;
using Xunit;

namespace Libraries.Tests
{
    // 006 mDNSServices and 011 mDNSServiceUtils. The manikin is played by the Apple.DNSSD stand-in's
    // responder on 127.0.0.1:15354 (App.config); every wait is bounded.
    public class MdnsTests
    {
        const string Host = "simmom-1.local.";

        /// <summary>
        /// Builds a fresh responder on each call, and tests dispose it to make the manikin go away.
        /// The arguments are the instance name, service type, host name, port, address and TXT
        /// strings, as BrowseFindsResolvesAndListsTheManikin reads them back.
        /// </summary>
        static MdnsResponder Manikin()
        {
            return new MdnsResponder("SimMom 1", "_simlink._tcp", Host, 15021, IPAddress.Loopback, "manikin=3", "cid=Instructor PC");
        }

        /// <summary>The browser's events as "new host", "changed host", "removed host".</summary>
        class Events
        {
            /// <summary>
            /// Callbacks can arrive on other threads, so they go into a thread-safe queue and Next
            /// takes them in arrival order.
            /// </summary>
            readonly BlockingCollection<string> m_Seen = new BlockingCollection<string>();
            public readonly mDNSService Browser = new mDNSService("_simlink._tcp");

            public Events()
            {
                Browser.newService += (s, e) => m_Seen.Add("new " + e.name);
                Browser.changedService += (s, e) => m_Seen.Add("changed " + e.name);
                Browser.removedService += (s, name) => m_Seen.Add("removed " + name);
            }

            public string Next(int ms = 10000)
            {
                string e;
                // Waits up to ms milliseconds; null means nothing arrived, which
                // DisconnectStopsTheReports uses to show silence.
                return m_Seen.TryTake(out e, ms) ? e : null;
            }

            /// <summary>
            /// The service list is keyed by host name, the same name the events carry.
            /// </summary>
            public ServiceItem Item { get { return Browser.getServiceList()[Host]; } }
        }

        /// <summary>Runs action, closing the first dialog it opens; tells whether one opened.</summary>
        static bool ClosingDialog(Action action)
        {
            // shown ends the loop once a pass has closed forms; done ends it when action returned
            // without any dialog appearing.
            bool shown = false, done = false;
            var closer = new Thread(() =>
            {
                while (!done && !shown)
                {
                    Thread.Sleep(100);
                    // Copied first because closing a form removes it from Application.OpenForms
                    // while the loop is walking it.
                    foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    {
                        shown = true;
                        // Invoke runs Close on the form's own thread, since the closer thread does
                        // not own the form.
                        f.Invoke((Action)f.Close);
                    }
                }
            }) { IsBackground = true };
            closer.Start();
            // A modal dialog opened by action blocks here until the closer thread closes it.
            action();
            done = true;
            return shown;
        }

        // ---- jobs ----

        [Fact]
        public void BrowseFindsResolvesAndListsTheManikin()
        {
            using (Manikin())
            {
                var events = new Events();
                Assert.Equal("new " + Host, events.Next());
                ServiceItem item = events.Browser.getServiceList().Values.Single();
                Assert.Equal("SimMom 1", item.shortname);
                Assert.Equal("SimMom 1._simlink._tcp.local.", item.fullname);
                Assert.Equal(Host, item.hostname);
                Assert.Equal(15021, item.port);
                Assert.Equal(new[] { "manikin=3", "cid=Instructor PC" }, item.getTXTArray);
                Assert.Equal(new[] { IPAddress.Loopback }, item.getAddresses());
                Assert.True(item.resolved);
                events.Browser.Disconnect();
            }
        }

        [Fact]
        public void ManikinGoingAwayIsReportedRemoved()
        {
            var manikin = Manikin();
            var events = new Events();
            Assert.Equal("new " + Host, events.Next());
            // Disposing the responder withdraws the manikin; the browser must report it under the
            // same host name and drop it from its list.
            manikin.Dispose();
            Assert.Equal("removed " + Host, events.Next());
            Assert.Empty(events.Browser.getServiceList());
            events.Browser.Disconnect();
        }

        [Fact]
        public void DisconnectStopsTheReports()
        {
            var manikin = Manikin();
            var events = new Events();
            Assert.Equal("new " + Host, events.Next());
            events.Browser.Disconnect();
            events.Browser.Disconnect(); // a second call finds nothing left to dispose
            manikin.Dispose();
            // After Disconnect the withdrawal goes unseen for 1.5 s, and the old entry stays
            // listed.
            Assert.Null(events.Next(1500));
            Assert.Single(events.Browser.getServiceList());
        }

        [Fact]
        public void BonjourServiceIsNotInstalledHere()
        {
            Assert.Equal(HandleService.ServiceStatus_t.NotInstalled, HandleService.getStatus);
        }

        [Fact]
        public void InstallServiceWithoutTheResponderShowsAMessageAndFails()
        {
            string old = HandleService.servicePath;
            // Points at a directory that does not exist, with a trailing slash because the later
            // install test builds the responder's path as servicePath plus the file name.
            HandleService.servicePath = Path.Combine(Path.GetTempPath(), "MdnsTests-none") + "/";
            bool result = true;
            // The result is captured inside the lambda because ClosingDialog only reports whether
            // a dialog appeared; starting it at true makes the False check meaningful.
            Assert.True(ClosingDialog(() => result = HandleService.installService()));
            Assert.False(result);
            // Restored so later tests see the original path.
            HandleService.servicePath = old;
        }

        [Fact]
        public void LinkboxFoundHandlerGivesTheChosenIpOctetByOctet()
        {
            var handler = new LinkboxFoundHandler();
            // The launcher keeps its handler and octet index in private statics; setting both here
            // makes the sequence start at the first octet whatever ran before.
            typeof(LinkboxSelectionLauncher).GetField("linkboxFoundHandler", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, handler);
            typeof(LinkboxSelectionLauncher).GetField("ipNumIndex", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
            Assert.Equal(-1, LinkboxSelectionLauncher.GetIpAddress()); // nothing chosen yet
            handler.DoEvent("192.168.1.5");
            Assert.Equal("192.168.1.5", handler.ip);
            // Five calls on one chosen address: 192, 168, 1, 5, then the index wraps.
            var octets = Enumerable.Range(0, 5).Select(i => LinkboxSelectionLauncher.GetIpAddress()).ToArray();
            Assert.Equal(new[] { 192, 168, 1, 5, 192 }, octets); // after the fourth it starts again
        }

        // ---- rules ----

        [Fact]
        public void TxtRecordIsSplitIntoItsLengthPrefixedStrings()
        {
            // Each \x escape sits in its own literal because C# reads up to four hex digits after
            // \x, and a, b and c are hex digits. The record reads length 3 "abc", length 0 "",
            // length 11 "cid=Some PC", then length 9 with only the 3 chars of "cut" left. The name
            // uses the DNS decimal escape \032 for a space, which fullname and shortname decode.
            var item = new ServiceItem("Sim\\032Mom._simlink._tcp.local.", Host, 1, "\x03" + "abc" + "\x00" + "\x0B" + "cid=Some PC" + "\x09" + "cut");
            Assert.Equal(new[] { "abc", "", "cid=Some PC" }, item.getTXTArray); // a length past the end ends the list
            Assert.Equal("Sim Mom._simlink._tcp.local.", item.fullname);
            Assert.Equal("Sim Mom", item.shortname);
        }

        [Fact]
        public void TxtChangeIsReportedAsAChangedService()
        {
            using (var manikin = Manikin())
            {
                var events = new Events();
                Assert.Equal("new " + Host, events.Next());
                // Changing the TXT strings on the live responder makes it announce again.
                manikin.Txt = new[] { "manikin=3", "cid=Other PC" };
                Assert.Equal("changed " + Host, events.Next());
                Assert.Contains("cid=Other PC", events.Item.getTXTArray);
                Assert.Equal("changed " + Host, events.Next()); // the kept item gets its address again
                Assert.Equal(new[] { IPAddress.Loopback }, events.Item.getAddresses());
                events.Browser.Disconnect();
            }
        }

        [Fact]
        public void NewAddressIsAddedAndReportedAsAChange()
        {
            using (var manikin = Manikin())
            {
                var events = new Events();
                Assert.Equal("new " + Host, events.Next());
                // A second address on the same host is appended after the first, giving Loopback,
                // then 127.0.0.2.
                manikin.Address = IPAddress.Parse("127.0.0.2");
                Assert.Equal("changed " + Host, events.Next());
                Assert.Equal(new[] { IPAddress.Loopback, IPAddress.Parse("127.0.0.2") }, events.Item.getAddresses());

                // An item built by hand stays unresolved until setNewAddress gives it an address,
                // and it stores a repeated address only once.
                var item = new ServiceItem("a._simlink._tcp.local.", Host, 1, "");
                Assert.False(item.resolved);
                item.setNewAddress(IPAddress.Loopback);
                item.setNewAddress(IPAddress.Loopback);
                Assert.True(item.resolved);
                Assert.Single(item.getAddresses()); // the same address is kept once
                events.Browser.Disconnect();
            }
        }

        [Fact]
        public void ManikinComingBackIsListedAgain()
        {
            var events = new Events();
            using (Manikin())
                Assert.Equal("new " + Host, events.Next());
            // Disposing the first responder at the end of its using block is seen as a removal
            // before the second one starts.
            Assert.Equal("removed " + Host, events.Next());
            using (Manikin())
            {
                // The returning manikin comes back as new, not changed, and the list holds one
                // entry because it is keyed by host.
                Assert.Equal("new " + Host, events.Next());
                Assert.Single(events.Browser.getServiceList());
            }
            events.Browser.Disconnect();
        }

        [Fact]
        public void InstallServiceIsTrueOnlyWhenTheResponderExitsWithZero()
        {
            // A unique directory for each run, so the scripts written here can't meet another
            // run's files.
            string old = HandleService.servicePath, dir = Path.Combine(Path.GetTempPath(), "MdnsTests-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            HandleService.servicePath = dir;
            foreach (int code in new[] { 0, 3 })
            {
                // A shell script named as the responder. With the shebang and chmod it runs on a
                // Unix-like host, and all it does is exit with code.
                File.WriteAllText(dir + "mdnsresponder.exe", "#!/bin/sh\nexit " + code + "\n");
                System.Diagnostics.Process.Start("chmod", "+x " + dir + "mdnsresponder.exe").WaitForExit();
                // Exit 0 must give true and exit 3 false.
                Assert.Equal(code == 0, HandleService.installService());
            }
            HandleService.servicePath = old;
        }
    }
}
