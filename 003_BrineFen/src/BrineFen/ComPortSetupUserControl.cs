using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace BrineFen
{
    /// <summary>
    /// UserControl that allows setting com port and baud rate
    /// </summary>
    public class ComPortSetupUserControl : UserControl
    {
        private int lastNumberOfPorts = -1;
        private bool includeAutoComPortOption;
        private bool showBaudRate = true;
        private bool notifyWhenNewPortDetected;
        private bool autoSwitchComPortNewPortDetected;
        private string[] lastPortList;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBoxComPort;
        private System.Windows.Forms.Label labelComPort;
        private System.Windows.Forms.TextBox textBoxBaudRate;
        private System.Windows.Forms.Label labelBaudRate;
        private System.Windows.Forms.Timer timerRefreshComPorts;

        /// <summary>
        /// The baud rate box starts hidden or shown from the default of ShowBaudRate.
        /// Setting ShowBaudRate later updates it.
        /// </summary>
        public ComPortSetupUserControl()
        {
            InitializeComponent();

            textBoxBaudRate.Visible = ShowBaudRate;
        }

        /// <summary>
        /// Lists the ports as the control loads, with the options set after construction.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            refreshAvailablePorts();
        }

        /// <summary>
        /// Attempts to set the selected item based on the string provided
        /// </summary>
        private void setSelectedItem(string pComPortString)
        {
            foreach (string cb in comboBoxComPort.Items)
            {
                if (cb.Equals(pComPortString))
                {
                    comboBoxComPort.SelectedItem = cb;
                    return;
                }
            }
        }

        /// <summary>
        /// Gets and sets the com port string
        /// </summary>
        public string Port
        {
            // Returns null when nothing is selected.
            get { return (string)comboBoxComPort.SelectedItem; }
            // The port list is refreshed first so the requested port can be matched. A name that
            // is not in the list leaves the selection unchanged.
            set { refreshAvailablePorts(); setSelectedItem(value); }
        }

        /// <summary>
        /// Gets and sets whether to show the baud rate setting or not
        /// </summary>
        public bool ShowBaudRate
        {
            get { return showBaudRate; }
            set { showBaudRate = value; textBoxBaudRate.Visible = value; labelBaudRate.Visible = value; }
        }

        public bool IncludeAutoComPortOption
        {
            get { return includeAutoComPortOption; }
            set { includeAutoComPortOption = value; }
        }

        public bool NotifyWhenNewPortDetected
        {
            get { return notifyWhenNewPortDetected; }
            set { notifyWhenNewPortDetected = value; }
        }

        public bool AutoSwitchComPortNewPortDetected
        {
            get { return autoSwitchComPortNewPortDetected; }
            set { autoSwitchComPortNewPortDetected = value; }
        }

        /// <summary>
        /// Gets and sets the Baud Rate for the com port
        /// </summary>
        public int BaudRate
        {
            get
            {
                // An empty box is set to 9600 before it is read. Text that is not a number makes
                // Convert.ToInt32 throw.
                if (textBoxBaudRate.Text.Equals(string.Empty))
                    textBoxBaudRate.Text = "9600";
                return Convert.ToInt32(textBoxBaudRate.Text);
            }
            set { textBoxBaudRate.Text = value.ToString(); }
        }

        /// <summary>
        /// Refreshes the available connections to the serial ports on this pc
        /// </summary>
        private void refreshAvailablePorts()
        {
            // Called every 5000 ms by the timer, on load and when Port is set. The list is rebuilt
            // only when the port count changes, so swapping one port for another with the same
            // count is not seen.
            string[] pcports = SerialPort.GetPortNames();
            if (IncludeAutoComPortOption)
            {
                string[] newPcports = new string[pcports.Length + 1];
                // This placeholder sits at index 0 and counts toward the port total.
                newPcports[0] = "Auto-Port";
                pcports.CopyTo(newPcports, 1);
                pcports = newPcports;
            }

            // On the first call this makes the current list the baseline, so ports present at
            // start are never reported as new.
            if (lastPortList == null)
            {
                lastPortList = pcports;
            }

            // lastNumberOfPorts starts at -1, so the first call always binds the list.
            if(pcports.Length != lastNumberOfPorts)
            {                
                if (lastNumberOfPorts < pcports.Length)
                {
                    // check which port is newly added
                    foreach (string pcport in pcports)
                    {
                        bool found = false;
                        foreach (string t in lastPortList)
                        {
                            if(pcport.Equals(t))
                                found = true;
                        }
                        if (!found)
                        {
                            // notify that there is a new port
                            if (NotifyWhenNewPortDetected)
                            {
                                GaldedorTaskbarNotifier atn = new GaldedorTaskbarNotifier(GaldedorTaskbarNotifier.INFO);
                                atn.Show(pcport + " detected.", "Serial Port " + pcport + " was detected.  Recommend switching to this port and restart the CAPCON module.");
                            }
                        
                            // auto switch COM Port to newly added port
                            if(AutoSwitchComPortNewPortDetected)
                            {
                                // Binding is needed before selecting, so that setSelectedItem can
                                // find the new port among the items.
                                comboBoxComPort.DataSource = pcports;
                                setSelectedItem(pcport);
                            }
                            
                        }
                    }
                }
                
                string selectedPort = Port;
                comboBoxComPort.DataSource = pcports;
                setSelectedItem(selectedPort);
                lastPortList = pcports;
                lastNumberOfPorts = pcports.Length;
            }
        }

        /// <summary>
        /// Event handler to refresh available ports
        /// </summary>
        private void timerRefreshComPorts_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while refreshing, so a slow refresh or a notice does not start
            // a second refresh at the same time.
            timerRefreshComPorts.Enabled = false;
            refreshAvailablePorts();
            timerRefreshComPorts.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboBoxComPort = new System.Windows.Forms.ComboBox();
            this.labelComPort = new System.Windows.Forms.Label();
            this.textBoxBaudRate = new System.Windows.Forms.TextBox();
            this.labelBaudRate = new System.Windows.Forms.Label();
            this.timerRefreshComPorts = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // comboBoxComPort
            // 
            this.comboBoxComPort.FormattingEnabled = true;
            this.comboBoxComPort.Location = new System.Drawing.Point(72, 13);
            this.comboBoxComPort.Name = "comboBoxComPort";
            this.comboBoxComPort.Size = new System.Drawing.Size(100, 21);
            this.comboBoxComPort.TabIndex = 0;
            // 
            // labelComPort
            // 
            this.labelComPort.AutoSize = true;
            this.labelComPort.Location = new System.Drawing.Point(8, 16);
            this.labelComPort.Name = "labelComPort";
            this.labelComPort.Size = new System.Drawing.Size(26, 13);
            this.labelComPort.TabIndex = 1;
            this.labelComPort.Text = "Port";
            // 
            // textBoxBaudRate
            // 
            this.textBoxBaudRate.Location = new System.Drawing.Point(72, 40);
            this.textBoxBaudRate.Name = "textBoxBaudRate";
            this.textBoxBaudRate.Size = new System.Drawing.Size(100, 20);
            this.textBoxBaudRate.TabIndex = 2;
            // 
            // labelBaudRate
            // 
            this.labelBaudRate.AutoSize = true;
            this.labelBaudRate.Location = new System.Drawing.Point(8, 43);
            this.labelBaudRate.Name = "labelBaudRate";
            this.labelBaudRate.Size = new System.Drawing.Size(58, 13);
            this.labelBaudRate.TabIndex = 3;
            this.labelBaudRate.Text = "Baud Rate";
            // 
            // timerRefreshComPorts
            // 
            this.timerRefreshComPorts.Enabled = true;
            this.timerRefreshComPorts.Interval = 5000;
            this.timerRefreshComPorts.Tick += new System.EventHandler(this.timerRefreshComPorts_Tick);
            // 
            // ComPortSetupUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelBaudRate);
            this.Controls.Add(this.textBoxBaudRate);
            this.Controls.Add(this.labelComPort);
            this.Controls.Add(this.comboBoxComPort);
            this.Name = "ComPortSetupUserControl";
            this.Size = new System.Drawing.Size(185, 76);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
