/*
 * Every tick of a shared timer pings a public host to test whether the internet is reachable, and
 * does nothing more while that ping succeeds. When offline with a configured SSID that no WLAN
 * interface can see, it switches the adapter in use to DHCP, but only if the DHCP setting is on.
 * When offline and the SSID is visible, or no SSID is set, it picks a random saved static
 * configuration for that adapter from the adapters file and applies it through netsh. Settings
 * must be loaded before StartTimer, because the interval, adapter name, SSID and DHCP flag are
 * read from it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Timers;

namespace AutoGateway
{
    internal class NetworkHelper
    {
        /// <summary>
        /// Each call to StartTimer adds another Elapsed handler to this one timer, so a second call
        /// would run OnTimedEvent twice per tick.
        /// </summary>
        private static System.Timers.Timer aTimer = new System.Timers.Timer();

        public static bool CheckInternet()
        {
            // Stays false when either exception below is swallowed, so a lookup or socket failure
            // counts as offline.
            var result = false;

            Ping p = new Ping();
            try
            {
                // A single ping with the default timeout. A host name that cannot be resolved
                // throws PingException (SocketException under Mono), which counts as offline.
                PingReply reply = p.Send("www.google.com");
                // Only Success counts as online; a TimedOut or any other status reports offline.
                result = (reply.Status == IPStatus.Success);
            }
            catch (PingException)
            { }
            catch (System.Net.Sockets.SocketException)
            { }
            finally
            { p.Dispose(); }
            return result;
        }


        public static void StartTimer()
        {
            aTimer.Elapsed += OnTimedEvent;
            // The value is in milliseconds and must be positive or the setter throws; the default
            // written by CreateInitialSettings is 30000, so the check runs every 30 seconds.
            aTimer.Interval = Settings.checkInterval;
            // AutoReset is left at its default of true, so Elapsed keeps firing on thread-pool
            // threads until the timer is disabled.
            aTimer.Enabled = true;
        }


        public static int GetRandomNumber(int i)
        {
            Random rnd = new Random();

            // Returns a value from 0 to i - 1; with i = 3 the result is 0, 1 or 2, which is a
            // valid index into a list of three.
            return rnd.Next(i);
        }

        private static void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            Console.WriteLine("connection checked");

            string SSID;

            string MyGateWayIP = "";
            string MyIP = "";
            string MyMask = "";
            string MyDNS = "";
            bool inRange;

            bool ok = false;
            int index = 0;

            var inet = CheckInternet();

            if (!inet)
            {

                // An empty SSID skips the WLAN scan entirely and goes straight to a static
                // configuration.
                if (!String.IsNullOrEmpty(Settings.SSID))
                {

                    SSID = Settings.SSID;
                    inRange = IsSSIDinRange(SSID);
                    if (inRange)
                    {
                        Console.WriteLine("je tu");
                        ok = true;
                    }
                    else
                    {
                        // When the SSID is out of range and DHCP is off, nothing is changed this
                        // tick.
                        if (Settings.DHCP)
                        {
                            ChangeGateway(Settings.adapterInUse);
                            ok = false;
                        }
                    }
                }
                else
                {
                    ok = true;
                }
                if (ok)
                {
                    // The adapters file is reread on every tick; if several saved adapters share
                    // the name, the last one's random pick overwrites the earlier ones.
                    foreach (Adapter a in Settings.LoadAdapters())
                    {
                        if (a.Name == Settings.adapterInUse && a.AdapterConfig.Count > 0)
                        {
                            index = GetRandomNumber(a.AdapterConfig.Count);
                            Console.WriteLine("nahodne cislo" + index);
                            MyGateWayIP = a.AdapterConfig[index].GatewayIP;
                            MyIP = a.AdapterConfig[index].IP;
                            MyMask = a.AdapterConfig[index].Mask;
                            MyDNS = a.AdapterConfig[index].DNS1;
                        }
                    }

                    // DNS may be empty; only IP, mask and gateway are required before netsh is
                    // called.
                    if (!String.IsNullOrEmpty(MyIP) && !String.IsNullOrEmpty(MyMask) && !String.IsNullOrEmpty(MyGateWayIP))
                    {
                        ChangeGateway(Settings.adapterInUse, MyIP, MyMask, MyGateWayIP, MyDNS);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the given SSID with every visible network on every WLAN interface using exact,
        /// case-sensitive string equality and returns true if any one matches.
        /// </summary>
        public static bool IsSSIDinRange(string tmpSSID)
        {
            var res = false;
            WlanClient client = new WlanClient();
            foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
            {
                Wlan.WlanAvailableNetwork[] networks = wlanIface.GetAvailableNetworkList(0);

                foreach (Wlan.WlanAvailableNetwork network in networks)
                {
                    if (GetStringForSSID(network.dot11Ssid) == tmpSSID)
                    {
                        res = true;
                    }
                }
            }
            return res;
        }

        private static string GetStringForSSID(Wlan.Dot11Ssid ssid)
        {
            // Decodes only the first SSIDLength bytes of the buffer; any byte outside ASCII
            // becomes '?', so such an SSID cannot match a setting that contains the real
            // character.
            return Encoding.ASCII.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
        }

        private static string SafeName(string value)
        {
            // Removing double quotes keeps the adapter name from closing the quoted name="..."
            // argument early.
            return value == null ? null : value.Replace("\"", "");
        }

        private static string SafeAddress(string value)
        {
            // Stripping whitespace and quotes keeps each address a single netsh argument token.
            return value == null ? null : new string(value.Where(c => !char.IsWhiteSpace(c) && c != '"').ToArray());
        }

        public static void ChangeGateway(string AdapterName)
        {
            Console.Beep();

            // Each netsh process is started and disposed without waiting, so the address and DNS
            // commands may run at the same time and their exit codes are never read.
            string command = string.Format(@"interface ip set address name=""{0}"" DHCP", SafeName(AdapterName));
            Process proc = new Process();
            proc.StartInfo.FileName = "netsh";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = command;
            proc.Start();
            proc.Dispose();

            command = string.Format(@"interface ip set dnsservers name=""{0}""  source=dhcp", SafeName(AdapterName));
            Process proc2 = new Process();
            proc2.StartInfo.FileName = "netsh";
            proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc2.StartInfo.Arguments = command;
            proc2.Start();
            proc2.Dispose();
        }

        public static void ChangeGateway(string AdapterName, string mIP, string mMask, string mGate, string mDNS)
        {
            string MyIP = SafeAddress(mIP);
            string MyMask = SafeAddress(mMask);
            string MyGate = SafeAddress(mGate);
            string MyDNS = SafeAddress(mDNS);
            Console.Beep();
            // Positional form is address, mask, gateway, then gateway metric; the trailing 1 is
            // that metric.
            String command = string.Format(@"interface ip set address name=""{0}"" static {1} {2} {3} 1", SafeName(AdapterName), MyIP, MyMask, MyGate);
            Process proc = new Process();
            proc.StartInfo.FileName = "netsh";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = command;
            proc.Start();
            proc.Dispose();

            command = string.Format(@"interface ip set dns name=""{0}"" static {1}", SafeName(AdapterName), MyDNS);
            Process proc2 = new Process();
            proc2.StartInfo.FileName = "netsh";
            proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc2.StartInfo.Arguments = command;
            proc2.Start();
            proc2.Dispose();
        }
    }
}
