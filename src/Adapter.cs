using System.ComponentModel;

namespace AutoGateway
{
    /// <summary>
    /// A network adapter as stored in adapters.xml, with its static profiles.
    /// </summary>
    public class Adapter
    {
        public string Name { get; set; }
        public string Mac { get; set; }
        public bool Enabled { get; set; }
        public BindingList<AdapterConfig> AdapterConfig { get; } = new BindingList<AdapterConfig>();

        public void AddAdapterConfig(AdapterConfig config)
        {
            AdapterConfig.Add(config);
        }
    }
}
