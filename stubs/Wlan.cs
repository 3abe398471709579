// Stand-in for the managed wrapper of Windows' Native Wifi service (wlanapi.dll), which these
// machines lack. It has one interface, whose visible networks are the lines of networks.txt in the
// working folder; with no such file no network is visible.
using System.IO;
using System.Linq;
using System.Text;

namespace AutoGateway
{
    public class WlanClient
    {
        public WlanInterface[] Interfaces { get; } = { new WlanInterface() };

        public class WlanInterface
        {
            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(int flags)
            {
                if (!File.Exists("networks.txt"))
                    return new Wlan.WlanAvailableNetwork[0];
                return File.ReadAllLines("networks.txt").Select(line =>
                {
                    byte[] ssid = Encoding.UTF8.GetBytes(line);
                    return new Wlan.WlanAvailableNetwork { dot11Ssid = new Wlan.Dot11Ssid { SSID = ssid, SSIDLength = (uint)ssid.Length } };
                }).ToArray();
            }
        }
    }

    public static class Wlan
    {
        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public struct WlanAvailableNetwork
        {
            public Dot11Ssid dot11Ssid;
        }
    }
}
