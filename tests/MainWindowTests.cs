/*
 * Drives the main window through its controls, found by name, and checks the settings and adapter
 * files it writes and reads back. Each test first enters a fresh working folder, so every Open is
 * a first start unless the test has already written files there. Open shows the form so its Load
 * handler runs. Save clicks the Save button, which writes both files and the startup setting.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Xunit;

namespace AutoGateway.Tests
{
    public class MainWindowTests
    {
        static Form1 Open()
        {
            var form = new Form1();
            form.Show();
            return form;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Single throws unless exactly one control has the name, searching through all nested
            // controls.
            return (T)form.Controls.Find(name, true).Single();
        }

        static void Save(Form form)
        {
            Find<Button>(form, "buttonSave").PerformClick();
        }

        [Fact]
        public void FirstStartWritesBothFilesWithThisMachinesAdaptersAndListsThem()
        {
            WorkingFolder.Enter();
            string[] names = NetworkInterface.GetAllNetworkInterfaces().Select(n => n.Name).ToArray();

            using (var form = Open())
            {
                Assert.True(File.Exists("settings.xml"));
                // Adapters are written in the order NetworkInterface reports them, and the combo
                // box lists them in that same order.
                Assert.Equal(names, Settings.LoadAdapters().Select(a => a.Name));
                var adapter = Find<ComboBox>(form, "comboBoxAdapter");
                Assert.Equal(names, adapter.Items.Cast<string>());
                // On a first start the adapter in use is the first one listed, and the interval is
                // 30000 ms.
                Assert.Equal(names[0], adapter.SelectedItem);
                Assert.Equal(30000, Find<NumericUpDown>(form, "numericInterval").Value);
            }
        }

        [Fact]
        public void SavedSettingsAndProfilesLoadBackOnTheNextStart()
        {
            WorkingFolder.Enter();
            using (var form = Open())
            {
                var adapter = Find<ComboBox>(form, "comboBoxAdapter");
                adapter.SelectedIndex = adapter.Items.Count - 1;
                Find<NumericUpDown>(form, "numericInterval").Value = 2000;
                Find<TextBox>(form, "textBoxSSID").Text = "HomeNet";
                Find<CheckBox>(form, "checkBoxDHCP").Checked = true;
                // The grid has no new row of its own, so Add profile puts an empty profile in the
                // bound list. It appears as row 0 and is edited cell by cell, with each cell named
                // after a property.
                Find<Button>(form, "buttonAdd").PerformClick();
                var profile = Find<DataGridView>(form, "dataGridViewProfiles").Rows[0];
                profile.Cells["IP"].Value = "192.0.2.10";
                profile.Cells["Mask"].Value = "255.255.255.0";
                profile.Cells["GatewayIP"].Value = "192.0.2.1";
                profile.Cells["DNS1"].Value = "192.0.2.53";
                Save(form);
            }

            // A second form reads the files just saved; the using block has already disposed the
            // first one.
            using (var form = Open())
            {
                var adapter = Find<ComboBox>(form, "comboBoxAdapter");
                Assert.Equal(adapter.Items.Count - 1, adapter.SelectedIndex);
                Assert.Equal(2000, Find<NumericUpDown>(form, "numericInterval").Value);
                Assert.Equal("HomeNet", Find<TextBox>(form, "textBoxSSID").Text);
                Assert.True(Find<CheckBox>(form, "checkBoxDHCP").Checked);
                var profiles = (BindingList<AdapterConfig>)Find<DataGridView>(form, "dataGridViewProfiles").DataSource;
                var profile = Assert.Single(profiles);
                Assert.Equal(new[] { "192.0.2.10", "255.255.255.0", "192.0.2.1", "192.0.2.53" },
                    new[] { profile.IP, profile.Mask, profile.GatewayIP, profile.DNS1 });

                // Another adapter shows its own, empty, list.
                adapter.SelectedIndex = 0;
                // Index 0 differs from the last index only when the machine reports more than one
                // adapter.
                Assert.Empty((BindingList<AdapterConfig>)Find<DataGridView>(form, "dataGridViewProfiles").DataSource);
            }
        }

        [Fact]
        public void RunOnStartupSetsAndClearsTheRunValue()
        {
            WorkingFolder.Enter();
            using (var form = Open())
            {
                var startup = Find<CheckBox>(form, "checkBoxStartup");
                startup.Checked = true;
                Save(form);
                // IsStartup reads back what SetStartup wrote during Save, so each click is checked
                // on its own.
                Assert.True(Settings.IsStartup());

                startup.Checked = false;
                Save(form);
                Assert.False(Settings.IsStartup());
            }
        }

        [Fact]
        public void InitialSettingsKeepExistingFilesAndNameNoAdapterWhenThereIsNone()
        {
            WorkingFolder.Enter();
            // Files already present must survive: CreateInitialSettings leaves adapters.xml as
            // written, and LoadSettings takes the adapter name and interval from settings.xml.
            File.WriteAllText("adapters.xml", "<Interfaces />");
            File.WriteAllText("settings.xml", "<Settings Name=\"eth7\" Interval=\"5000\" DHCP=\"True\" />");
            Settings.CreateInitialSettings(new System.Collections.Generic.List<Adapter> { new Adapter { Name = "eth0" } });
            Assert.Equal("<Interfaces />", File.ReadAllText("adapters.xml"));
            Settings.LoadSettings();
            Assert.Equal("eth7", Settings.adapterInUse);
            Assert.Equal(5000, Settings.checkInterval);

            WorkingFolder.Enter();
            // With an empty adapter list and no files, the adapter in use is named "No adapter
            // found" and the adapters file holds none.
            Settings.CreateInitialSettings(new System.Collections.Generic.List<Adapter>());
            Settings.LoadSettings();
            Assert.Equal("No adapter found", Settings.adapterInUse);
            Assert.Empty(Settings.LoadAdapters());
        }
    }
}
