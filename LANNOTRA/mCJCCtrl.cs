/*
 * Shows the module's cold-junction temperature and lets its CJC offset be stepped. The constructor
 * starts with both step buttons disabled and, unless offline, reads the offset once. Each + or -
 * click parses the shown offset, adds or subtracts 0.1, clamps the result, converts it to the
 * module's integer units and sends it, then reads the offset back so the box shows what the module
 * holds. UpdateCJCTemper is meant to be called repeatedly: each call sets which controls are
 * enabled and, with a thermocouple channel and the control online, reads the temperature.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The module's cold-junction temperature and its offset, which + and - step by 0.1 degree
    /// within +/-40. The strip is live only while a channel uses a thermocouple type.
    /// </summary>
    public class mCJCCtrl : ModuleCtrl
    {
        private Label lbCJCTemper;
        private TextBox txtCJCOffset;
        private Button btnUp;
        private Button btnDown;

        public mCJCCtrl(CIO io, bool ifOffline) : base(io, ifOffline, "Module CJC")
        {
            InitializeComponent();
            // The buttons stay disabled until the first UpdateCJCTemper call decides whether
            // stepping is allowed.
            btnUp.Enabled = btnDown.Enabled = false;
            // When offline nothing is read, so the box keeps its designer text "+00.00".
            if (!OffLineFlag)
                GetCJCOffset();
        }

        /// <summary>The 19 family sends the offset in hundredths of a degree, the others in tenths.</summary>
        private float Scale
        {
            get { return gIO.module.ID.IndexOf("19") >= 0 ? 100 : 10; }
        }

        /// <summary>
        /// Channel -1 asks for the module's offset; the box changes only on a zero status, so a
        /// failed read leaves the previous text.
        /// </summary>
        private short GetCJCOffset()
        {
            float offset = 0;
            CmdDebug cmd = new CmdDebug("GetCJCOffset");
            short ret = AIProtocol.GetCJCOffset(gIO, ref cmd, -1, ref offset);
            if (ret == 0)
                txtCJCOffset.Text = Utility.Float2Str(offset, 1, 2);
            return ret;
        }

        private void btnStep_Click(object sender, EventArgs e)
        {
            // Both buttons share this handler, and the sender picks the sign; the read-only box
            // only holds what the last successful read wrote.
            float offset = Utility.Str2Float(txtCJCOffset.Text) + (sender == btnUp ? 0.1f : -0.1f);
            // Example: 39.95 plus 0.1 gives 40.05, which is clamped to 40.
            offset = Math.Max(-40, Math.Min(40, offset));
            CmdDebug cmd = new CmdDebug("SetCJCOffset");
            // Example: 2.1 on a module whose ID contains "19" is sent as 210, otherwise as 21; the
            // box is refreshed only after the set succeeds.
            if (AIProtocol.SetCJCOffset(gIO, ref cmd, -1, (short)Math.Round(offset * Scale)) == 0)
                GetCJCOffset();
        }

        /// <summary>
        /// With a thermocouple channel, reads and shows the CJC temperature and lets the offset be
        /// stepped (not under the auto-configuration lock); otherwise greys the strip.
        /// </summary>
        public short UpdateCJCTemper(bool anyThermocouple)
        {
            // The offset is locked only for a ru87K module under auto-configuration whose IO is
            // online.
            bool locked = gIO.module.ru87K && gIO.module.autoConfig && !gIO.isOffline;
            // OffLineFlag, the constructor argument, is checked apart from gIO.isOffline; all
            // three conditions must hold to enable the buttons.
            btnUp.Enabled = btnDown.Enabled = anyThermocouple && !locked && !OffLineFlag;
            lbCJCTemper.Enabled = txtCJCOffset.Enabled = anyThermocouple;
            // No temperature is read without a thermocouple channel or when this control is
            // offline.
            if (!anyThermocouple || OffLineFlag)
            {
                lbCJCTemper.Text = "----";
                return 0;
            }
            float temperature = 0;
            CmdDebug cmd = new CmdDebug("GetCJCTemperature");
            short ret = AIProtocol.GetCJCTemperature(gIO, ref cmd, ref temperature);
            if (ret == 0)
                lbCJCTemper.Text = Utility.Float2Str(temperature, 3, 1);
            return ret;
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lbCJCTemper = new System.Windows.Forms.Label();
            this.txtCJCOffset = new System.Windows.Forms.TextBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbCJCTemper
            // 
            this.lbCJCTemper.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbCJCTemper.Location = new System.Drawing.Point(140, 5);
            this.lbCJCTemper.Name = "lbCJCTemper";
            this.lbCJCTemper.Size = new System.Drawing.Size(70, 20);
            this.lbCJCTemper.Text = "----";
            this.lbCJCTemper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCJCOffset
            // 
            this.txtCJCOffset.Location = new System.Drawing.Point(220, 5);
            this.txtCJCOffset.Name = "txtCJCOffset";
            this.txtCJCOffset.ReadOnly = true;
            this.txtCJCOffset.Size = new System.Drawing.Size(50, 20);
            this.txtCJCOffset.Text = "+00.00";
            // 
            // btnUp
            // 
            this.btnUp.Font = new System.Drawing.Font("Arial", 7F);
            this.btnUp.Location = new System.Drawing.Point(275, 5);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(20, 20);
            this.btnUp.Text = "+";
            this.btnUp.Click += new System.EventHandler(this.btnStep_Click);
            // 
            // btnDown
            // 
            this.btnDown.Font = new System.Drawing.Font("Arial", 7F);
            this.btnDown.Location = new System.Drawing.Point(295, 5);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(20, 20);
            this.btnDown.Text = "-";
            this.btnDown.Click += new System.EventHandler(this.btnStep_Click);
            // 
            // mCJCCtrl
            // 
            this.Controls.Add(this.lbCJCTemper);
            this.Controls.Add(this.txtCJCOffset);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Name = "mCJCCtrl";
            this.Size = new System.Drawing.Size(320, 30);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
