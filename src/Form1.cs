/*
 * Shows the settings and each adapter's static profiles in one window, and writes them back on
 * Save. On load it creates the settings files if needed, reads settings and adapters, fills the
 * controls, then starts the connectivity timer. The combo box items are the adapter names in list
 * order, so a selected index is also an index into adapters. The grid is bound to the selected
 * adapter's profile list, so grid edits and added profiles change that list directly until Save
 * writes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace AutoGateway
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The form's own copy, since LoadAdapters refills one shared list that the timer also
        /// loads.
        /// </summary>
        private List<Adapter> adapters;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Runs before LoadSettings so that a first start has files to read. Files that already
            // exist are kept, as the main window tests check.
            Settings.CreateInitialSettings(NetworkInterface.GetAllNetworkInterfaces()
                .Select(n => new Adapter { Name = n.Name, Mac = n.GetPhysicalAddress().ToString() }).ToList());
            Settings.LoadSettings();
            adapters = new List<Adapter>(Settings.LoadAdapters());

            comboBoxAdapter.Items.AddRange(adapters.Select(a => a.Name).ToArray());
            comboBoxAdapter.SelectedItem = Settings.adapterInUse;
            numericInterval.Value = Settings.checkInterval;
            textBoxSSID.Text = Settings.SSID;
            checkBoxDHCP.Checked = Settings.DHCP;
            checkBoxStartup.Checked = Settings.IsStartup();

            NetworkHelper.StartTimer();
        }

        private void comboBoxAdapter_SelectedIndexChanged(object sender, EventArgs e)
        {
            dataGridViewProfiles.DataSource = comboBoxAdapter.SelectedIndex < 0 ? null : adapters[comboBoxAdapter.SelectedIndex].AdapterConfig;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Mono's DataGridView fails on its own new row in a bound grid, so profiles are added
            // to the list and edited in place.
            if (comboBoxAdapter.SelectedIndex >= 0)
                adapters[comboBoxAdapter.SelectedIndex].AddAdapterConfig(new AdapterConfig());
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // With no adapter selected the cast gives null, and the saved adapter name stays as it
            // was.
            Settings.adapterInUse = (string)comboBoxAdapter.SelectedItem ?? Settings.adapterInUse;
            Settings.checkInterval = (int)numericInterval.Value;
            Settings.SSID = textBoxSSID.Text;
            Settings.DHCP = checkBoxDHCP.Checked;
            Settings.RunOnStartup = checkBoxStartup.Checked;

            Settings.SaveSettings();
            Settings.SaveAdapters(adapters);
            Settings.SetStartup(Settings.RunOnStartup);
        }
    }
}
