/*
 * Shows and sets the module's host watchdog and reports whether it has timed out. The constructor
 * reads the enable flag and timeout from the module. Set writes both values and, on success, reads
 * them back. UpdateWDT, called from outside, sends Host OK when that box is checked and then reads
 * the module status. Reset clears the status and refreshes the display through UpdateWDT.
 * GetWDTConfig and UpdateWDT do nothing while offline.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The module's host watchdog: enable and timeout (0.1 s units), Host OK, and the timeout
    /// status.
    /// </summary>
    public class WDTCtrl : ModuleCtrl
    {
        private CheckBox ckEnWDT;
        private CheckBox ckHostOK;
        private Label lbTimeout;
        private Label lbStatus;
        private TextBox txtTimeout;
        private Button btnSet;
        private Button btnReset;

        public WDTCtrl(CIO io, bool ifOffline) : base(io, ifOffline)
        {
            InitializeComponent();
            GetWDTConfig();
        }

        private void GetWDTConfig()
        {
            if (OffLineFlag || gIO.isOffline)
                return;
            bool enable = false;
            byte timeout = 0;
            CmdDebug cmd = new CmdDebug("GetHostWDT");
            short ret = Protocol.GetHostWDT(gIO, ref cmd, ref enable, ref timeout);
            if (ret == 0)
            {
                ckEnWDT.Checked = enable;
                // The timeout is shown raw, in 0.1 s units; for example, 50 stands for 5 seconds.
                txtTimeout.Text = timeout.ToString();
            }
        }

        /// <summary>Sends Host OK when it is checked, then shows the watchdog status.</summary>
        public void UpdateWDT()
        {
            if (OffLineFlag || gIO.isOffline)
                return;
            CmdDebug cmd = new CmdDebug("HostOK");
            // With the box unchecked, no Host OK is sent, but the status is still read.
            if (ckHostOK.Checked)
                Protocol.HostOK(gIO, ref cmd);
            byte status = 0;
            cmd = new CmdDebug("GetModuleStatus");
            short ret = Protocol.GetModuleStatus(gIO, ref cmd, ref status);
            if (ret == 0)
            {
                // Only bit 0x04 of the status byte is used, to choose between the timeout text in
                // red and Normal in lime.
                lbStatus.Text = (status & 0x04) != 0 ? "Status: Host WDT Timeout" : "Status: Normal";
                lbStatus.BackColor = (status & 0x04) != 0 ? System.Drawing.Color.Red : System.Drawing.Color.Lime;
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                CmdDebug cmd = new CmdDebug("SetHostWDT");
                // Convert.ToByte throws on text that is not a number from 0 to 255; the catch
                // below reports that instead of sending anything.
                short ret = Protocol.SetHostWDT(gIO, ref cmd, ckEnWDT.Checked, Convert.ToByte(txtTimeout.Text));
                if (ret == 0)
                    GetWDTConfig();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SetHostWDT");
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            CmdDebug cmd = new CmdDebug("ResetModuleStatus");
            Protocol.ResetModuleStatus(gIO, ref cmd);
            // The status is re-read right after the reset so the lamp reflects the cleared state;
            // a checked Host OK is also sent here.
            UpdateWDT();
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.ckEnWDT = new CheckBox();
            this.lbTimeout = new Label();
            this.txtTimeout = new TextBox();
            this.btnSet = new Button();
            this.ckHostOK = new CheckBox();
            this.lbStatus = new Label();
            this.btnReset = new Button();
            this.SuspendLayout();
            this.ckEnWDT.Location = new System.Drawing.Point(8, 8);
            this.ckEnWDT.Name = "ckEnWDT";
            this.ckEnWDT.Size = new System.Drawing.Size(200, 20);
            this.ckEnWDT.Text = "Enable Host Watchdog";
            this.lbTimeout.Location = new System.Drawing.Point(8, 36);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new System.Drawing.Size(140, 20);
            this.lbTimeout.Text = "Timeout (0.1 s, 1~255)";
            this.txtTimeout.Location = new System.Drawing.Point(150, 34);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(50, 20);
            this.btnSet.Location = new System.Drawing.Point(210, 32);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 23);
            this.btnSet.Text = "Set";
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.ckHostOK.Location = new System.Drawing.Point(8, 66);
            this.ckHostOK.Name = "ckHostOK";
            this.ckHostOK.Size = new System.Drawing.Size(200, 20);
            this.ckHostOK.Text = "Host OK";
            this.lbStatus.Location = new System.Drawing.Point(8, 96);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(190, 20);
            this.lbStatus.Text = "Status:";
            this.btnReset.Location = new System.Drawing.Point(210, 94);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            this.Controls.AddRange(new Control[] { this.ckEnWDT, this.lbTimeout, this.txtTimeout, this.btnSet, this.ckHostOK, this.lbStatus, this.btnReset });
            this.Name = "WDTCtrl";
            this.Size = new System.Drawing.Size(300, 124);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
