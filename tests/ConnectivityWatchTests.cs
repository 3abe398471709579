/*
 * Checks what the background timer passes to netsh while the machine is offline, for each mix of
 * SSID, network visibility and DHCP setting. Each case enters a fresh working folder with Watch,
 * which saves eth1's profiles and sets the static settings the timer reads. Commands then lists
 * the commands logged during the following ticks. Networks visible to the Wi-Fi scan come from
 * networks.txt, so that file is written after Watch has changed folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

namespace AutoGateway.Tests
{
    /// <summary>
    /// The ping host does not resolve on these machines, so every tick of the timer is offline.
    /// </summary>
    public class ConnectivityWatchTests
    {
        const int Interval = 300;
        const string Static = "interface ip set address name=eth1 static 192.0.2.10 255.255.255.0 192.0.2.1 1";
        const string StaticDns = "interface ip set dns name=eth1 static 192.0.2.53";

        static ConnectivityWatchTests()
        {
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs"));
            // Puts the stubs folder ahead of the rest of PATH, so programs started by name are
            // looked up there first.
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // StartTimer adds a handler on every call: start it once.
            Settings.checkInterval = Interval;
            NetworkHelper.StartTimer();
        }

        /// <summary>
        /// A working folder where the adapter in use, eth1, has the given profiles.
        /// </summary>
        static void Watch(string ssid, bool dhcp, params AdapterConfig[] profiles)
        {
            WorkingFolder.Enter();
            var adapter = new Adapter { Name = "eth1" };
            foreach (AdapterConfig profile in profiles)
                adapter.AddAdapterConfig(profile);
            // eth0 comes first and has no profiles, so eth1's profiles reach the commands only
            // when the adapter in use is picked by name.
            Settings.SaveAdapters(new List<Adapter> { new Adapter { Name = "eth0" }, adapter });
            Settings.SSID = ssid;
            Settings.DHCP = dhcp;
            Settings.adapterInUse = "eth1";
        }

        /// <summary>
        /// What netsh is given over a few ticks, once any tick begun before the change has ended.
        /// </summary>
        static string[] Commands()
        {
            // With Interval at 300 this waits 600 ms, deletes the log, then gathers about 1200 ms
            // of commands, roughly four ticks.
            Thread.Sleep(2 * Interval);
            File.Delete("netsh.log");
            Thread.Sleep(4 * Interval);
            return File.Exists("netsh.log") ? File.ReadAllLines("netsh.log") : new string[0];
        }

        static AdapterConfig Profile(string mask)
        {
            return new AdapterConfig { IP = "192.0.2.10", Mask = mask, GatewayIP = "192.0.2.1", DNS1 = "192.0.2.53" };
        }

        [Fact]
        public void OfflineSwitchesToAStaticProfileWithoutSSIDOrWhenTheSSIDIsVisible()
        {
            Watch(null, false, Profile("255.255.255.0"));
            string[] commands = Commands();
            Assert.Contains(Static, commands);
            Assert.Contains(StaticDns, commands);

            Watch("HomeNet", false, Profile("255.255.255.0"));
            File.WriteAllLines("networks.txt", new[] { "Other", "HomeNet" });
            commands = Commands();
            Assert.Contains(Static, commands);
            Assert.Contains(StaticDns, commands);
        }

        [Fact]
        public void OfflineWithTheSSIDOutOfRangeRestoresDHCPOnlyWhenEnabled()
        {
            Watch("HomeNet", true, Profile("255.255.255.0"));
            File.WriteAllLines("networks.txt", new[] { "Other" });
            string[] commands = Commands();
            Assert.Contains("interface ip set address name=eth1 DHCP", commands);
            Assert.Contains("interface ip set dnsservers name=eth1 source=dhcp", commands);
            Assert.DoesNotContain(Static, commands);

            // The new folder has no networks.txt, so no network is visible and HomeNet is still
            // out of range.
            Watch("HomeNet", false, Profile("255.255.255.0"));
            Assert.Empty(Commands());
        }

        [Fact]
        public void NoCommandWithoutACompleteProfile()
        {
            // An empty mask leaves the profile incomplete; the second case has no profile at all.
            Watch(null, false, Profile(""));
            Assert.Empty(Commands());

            Watch(null, false);
            Assert.Empty(Commands());
        }
    }
}
