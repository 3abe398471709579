/*
 * Stores one network adapter's gateway, IP, mask and DNS as strings in properties that raise
 * PropertyChanged on every set. It also keeps a static list shared by the whole process:
 * AddAdapterConfig appends to it, and GetAdapterConfig returns that same list, so callers can
 * change it.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace AutoGateway
{
    public class AdapterConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances and never cleared here, so entries build up in insertion order,
        /// duplicates included.
        /// </summary>
        private static List<AdapterConfig> adapterConfigs = new List<AdapterConfig>();

        private string _gateWayIP;
        private string _IP;
        private string _Mask;
        private string _DNS;

        public string IP
        {
            get
            {
                return _IP;
            }
            set
            {
                _IP = value;
                // The event name must match the property name for listeners to react, and the
                // event fires even when the value is unchanged.
                NotifyPropertyChanged("IP");
            }
        }
        public string GatewayIP
        {
            get
            {
                return _gateWayIP;
            }
            set
            {
                _gateWayIP = value;
                NotifyPropertyChanged("GatewayIP");
            }
        }
        public string Mask
        {
            get
            {
                return _Mask;
            }
            set
            {
                _Mask = value;
                NotifyPropertyChanged("Mask");
            }
        }
        public string DNS1
        {
            get
            {
                return _DNS;
            }
            set
            {
                _DNS = value;
                NotifyPropertyChanged("DNS1");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public static void AddAdapterConfig(string sGatewayIP, string sIP, string sMask, string sDNS)
        {
            // The initializer runs each setter before any handler can subscribe, so none of these
            // assignments notifies anyone.
            adapterConfigs.Add(new AdapterConfig
            {
                GatewayIP = sGatewayIP,
                IP = sIP,
                Mask = sMask,
                DNS1 = sDNS
            });
        }
        private void NotifyPropertyChanged(string name)
        {
            // The event field is null until something subscribes, and this check skips raising it
            // then.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        public static List<AdapterConfig> GetAdapterConfig()
        {

            return adapterConfigs;

        }
    }
}
