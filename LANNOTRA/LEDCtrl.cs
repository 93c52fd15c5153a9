/*
 * Shows two radio buttons for who drives the 7011D's LED display: mode 1 for the module, 2 for the
 * host. The mode is read from the module when online, and choosing a button writes that mode and
 * reads it back.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// 7011D: whether the module shows its own reading on the LED display or the host drives it.
    /// Read once here; a choice is written and read back.
    /// </summary>
    public class LEDCtrl : ModuleCtrl
    {
        private RadioButton rdoModule;
        private RadioButton rdoHost;
        private bool loading;

        public LEDCtrl(CIO io, bool ifOffline) : base(io, ifOffline, "LED Display")
        {
            InitializeComponent();
            if (!OffLineFlag)
                GetLEDControl();
        }

        private void GetLEDControl()
        {
            short mode = 0;
            CmdDebug cmd = new CmdDebug("GetLEDControl");
            if (AIProtocol.GetLEDControl(gIO, ref cmd, ref mode) != 0)
                return;
            loading = true;
            // Any other mode leaves both buttons unchecked.
            rdoModule.Checked = mode == 1;
            rdoHost.Checked = mode == 2;
            loading = false;
        }

        private void rdoLED_CheckedChanged(object sender, EventArgs e)
        {
            // Each switch also raises this for the button being unchecked, which returns here, so
            // only one write is made; loading stops the read-back from writing.
            if (loading || OffLineFlag || !((RadioButton)sender).Checked)
                return;
            CmdDebug cmd = new CmdDebug("SetLEDControl");
            AIProtocol.SetLEDControl(gIO, ref cmd, (short)(sender == rdoHost ? 2 : 1));
            GetLEDControl();
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.rdoModule = new System.Windows.Forms.RadioButton();
            this.rdoHost = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rdoModule
            // 
            this.rdoModule.Location = new System.Drawing.Point(20, 28);
            this.rdoModule.Name = "rdoModule";
            this.rdoModule.Size = new System.Drawing.Size(150, 20);
            this.rdoModule.Text = "Module controls";
            this.rdoModule.CheckedChanged += new System.EventHandler(this.rdoLED_CheckedChanged);
            // 
            // rdoHost
            // 
            this.rdoHost.Location = new System.Drawing.Point(170, 28);
            this.rdoHost.Name = "rdoHost";
            this.rdoHost.Size = new System.Drawing.Size(150, 20);
            this.rdoHost.Text = "Host controls";
            this.rdoHost.CheckedChanged += new System.EventHandler(this.rdoLED_CheckedChanged);
            // 
            // LEDCtrl
            // 
            this.Controls.Add(this.rdoModule);
            this.Controls.Add(this.rdoHost);
            this.Name = "LEDCtrl";
            this.Size = new System.Drawing.Size(330, 55);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
