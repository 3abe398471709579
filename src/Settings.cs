/*
 * Keeps the application's options in static properties and stores them in settings.xml, with the
 * saved adapter configurations in adapters.xml; both paths are relative, so they resolve against
 * the current working directory. CreateInitialSettings writes defaults only for files that are
 * missing, and must run before LoadSettings or LoadAdapters, which throw if their file is absent.
 * Start-at-login is controlled by a value under the current user's Run registry key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.Win32;

namespace AutoGateway
{
    public static class Settings
    {
        /// <summary>
        /// LoadAdapters clears and refills this single list and returns it, so a list a caller kept
        /// from an earlier load changes on the next one.
        /// </summary>
        private static List<Adapter> NetAdapters = new List<Adapter>();

        public static string adapterInUse { get; set; }
        public static int checkInterval { get; set; }
        public static string SSID { get; set; }
        public static bool DHCP { get; set; }
        public static bool RunOnStartup { get; set; }

        public static void SetStartup(bool enabled)
        {
            RegistryKey MyReg = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            // The stored value is the executable path; deleting with throwOnMissingValue set to
            // false makes disabling harmless when no value exists.
            if (enabled)
                MyReg.SetValue("AutoGateway", System.Windows.Forms.Application.ExecutablePath);
            else
                MyReg.DeleteValue("AutoGateway", false);
            MyReg.Close();
        }


        public static void CreateInitialSettings(List<Adapter> adapters)
        {
            String path = "adapters.xml";
            if (!File.Exists(path))
            {
                SaveAdapters(adapters);
            }

            path = "settings.xml";
            if (!File.Exists(path))
            {
                // Defaults to the first adapter found; SSID is still unset and DHCP is false at
                // this point, so the file gets an empty SSID and "False".
                if (adapters.Count > 0)
                {
                    adapterInUse = adapters.ElementAt(0).Name;
                }
                else
                {
                    adapterInUse = "No adapter found";
                }
                checkInterval = 30000;
                SaveSettings();
            }
        }

        public static void LoadSettings()
        {
            using (XmlReader reader = XmlReader.Create("settings.xml"))
            {
                String nodeName = "";
                // SaveSettings writes Settings as one empty element, so this case matches once; a
                // missing or malformed Interval or DHCP attribute makes the parse throw.
                while (reader.Read())
                {
                    nodeName = reader.Name;
                    Console.WriteLine(nodeName);
                    switch (nodeName)
                    {
                        case "Settings":
                            adapterInUse = reader.GetAttribute("Name");
                            checkInterval = int.Parse(reader.GetAttribute("Interval"));
                            SSID = reader.GetAttribute("SSID");
                            DHCP = Boolean.Parse(reader.GetAttribute("DHCP"));
                            break;
                    }
                }
            }
        }

        public static Boolean IsStartup()
        {
            RegistryKey MyReg = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            // Returns "No" when the value is absent, so any stored string, even an empty one,
            // counts as enabled.
            String value = (String)MyReg.GetValue("AutoGateway", "No");
            MyReg.Close();
            if (value!="No")
                return true;
            else
            {
                return false;
            }
        }

        public static void SaveSettings()
        {
            XmlWriterSettings MyWriterSettings = new XmlWriterSettings();
            MyWriterSettings.Indent = true;

            using (XmlWriter writer = XmlWriter.Create("settings.xml", MyWriterSettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("Settings");
                writer.WriteAttributeString("Name", adapterInUse);
                writer.WriteAttributeString("Interval", checkInterval.ToString());
                writer.WriteAttributeString("SSID", SSID);
                writer.WriteAttributeString("DHCP", DHCP.ToString());
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }
        }

        public static void SaveAdapters(List<Adapter> adapters)
        {
            XmlWriterSettings MyWriterSettings = new XmlWriterSettings();
            MyWriterSettings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create("adapters.xml", MyWriterSettings))
            {
                writer.WriteStartDocument();
                // Each Interface element is closed before its Gateways element is written, so
                // gateways are siblings of their interface rather than children, and LoadAdapters
                // depends on that order.
                writer.WriteStartElement("Interfaces");

                foreach (Adapter a in adapters)
                {
                    writer.WriteStartElement("Interface");
                    writer.WriteAttributeString("Name", a.Name);
                    writer.WriteElementString("MAC", a.Mac);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Gateways");

                    foreach(AdapterConfig ac in a.AdapterConfig)
                    {
                        writer.WriteStartElement("Gateway");
                        writer.WriteAttributeString("IP", ac.IP);
                        writer.WriteAttributeString("Mask", ac.Mask);
                        writer.WriteAttributeString("GatewayIP",ac.GatewayIP);
                        writer.WriteAttributeString("DNS", ac.DNS1);
                        writer.WriteEndElement();

                    }

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }
        }

        public static List<Adapter> LoadAdapters()
        {
            
            using (XmlReader reader = XmlReader.Create("adapters.xml"))
            {
                Adapter MyAdapt = new Adapter();
                DateTime registered = DateTime.Now;
                string nodeValue = "";
                // Any previous contents are dropped before reading.
                NetAdapters.Clear();

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Remembers the most recent element name so a following text node can be
                        // matched to it.
                        nodeValue = reader.Name;
                        Console.WriteLine(nodeValue);
                        if (nodeValue =="Interface") {
                            MyAdapt = new Adapter();
                            MyAdapt.Name = reader.GetAttribute("Name");
                            MyAdapt.Enabled=false;
                        }
                        if (nodeValue == "Gateway")
                        {
                            AdapterConfig AdaCon = new AdapterConfig();
                            AdaCon.IP = reader.GetAttribute("IP");
                            AdaCon.Mask = reader.GetAttribute("Mask");
                            AdaCon.GatewayIP = reader.GetAttribute("GatewayIP");
                            AdaCon.DNS1 = reader.GetAttribute("DNS");
                            // Attaches to whichever adapter was created last; a Gateway that comes
                            // before any Interface goes to the initial placeholder, which is never
                            // added to the list.
                            MyAdapt.AddAdapterConfig(AdaCon);

                        }
                        

                    }
                    else if (reader.NodeType == XmlNodeType.Text)
                    {
                        Console.WriteLine(nodeValue);
                        switch (nodeValue)
                        {
                            case "MAC":
                                MyAdapt.Mac = reader.Value;
                                break;
                            case "registrovan":
                                registered = DateTime.Parse(reader.Value);
                                break;
                        }

                    }
                    else if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == "Interface"))
                    {
                        // The adapter is added when its Interface element closes, which is before
                        // its Gateways are read; those configs still reach it because later
                        // AddAdapterConfig calls go to this same object already in the list.
                        NetAdapters.Add(MyAdapt);
                    }
                }
                Console.WriteLine(NetAdapters.Count);
                return NetAdapters;
            }
        }


    }
}
