/*
 * Lists the serial port names the system reports and selects the first; with no ports the list
 * stays empty.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace msxdisk
{
    public partial class PortForm : Form
    {
        public PortForm()
        {
            InitializeComponent();
            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            if (cmbPort.Items.Count > 0)
            {
                cmbPort.SelectedIndex = 0;
            }
        }
    }
}
