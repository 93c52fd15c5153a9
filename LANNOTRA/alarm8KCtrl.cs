using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Per AI channel a high and a low limit, which start at the range of the channel's type, and
    /// a lamp: UpdateAlarmStatus lights it red where an enabled channel's value is at or past a limit.
    /// </summary>
    public class alarm8KCtrl : ModuleCtrl
    {
        private Label lbHigh;
        private Label lbLow;
        private TextBox[] txtHigh;
        private TextBox[] txtLow;
        private Label[] lbStatus;
        private int[] limitType;

        public alarm8KCtrl(CIO io) : base(io, false, "AI Alarm")
        {
            InitializeComponent();
            InitAlarm(gIO.module.aiCh);
        }

        /// <summary>Ten channels a column, each a row: channel, high limit, low limit, lamp.</summary>
        private void InitAlarm(int aiCh)
        {
            txtHigh = new TextBox[aiCh];
            txtLow = new TextBox[aiCh];
            lbStatus = new Label[aiCh];
            limitType = new int[aiCh];
            for (int i = 0; i < aiCh; i++)
            {
                int x = 20 + (i / 10) * 260, y = 50 + (i % 10) * 28;
                Label lbCh = new Label();
                lbCh.Text = "CH:" + string.Format("{0:D2}", i);
                lbCh.Location = new Point(x, y + 3);
                lbCh.Size = new Size(45, 18);
                txtHigh[i] = new TextBox();
                txtHigh[i].Location = new Point(x + 50, y);
                txtHigh[i].Size = new Size(65, 20);
                txtLow[i] = new TextBox();
                txtLow[i].Location = new Point(x + 120, y);
                txtLow[i].Size = new Size(65, 20);
                lbStatus[i] = new Label();
                lbStatus[i].BackColor = Color.Gray;
                lbStatus[i].ForeColor = Color.White;
                lbStatus[i].TextAlign = ContentAlignment.MiddleCenter;
                lbStatus[i].Location = new Point(x + 190, y);
                lbStatus[i].Size = new Size(50, 20);
                limitType[i] = -1;
                this.Controls.AddRange(new Control[] { lbCh, txtHigh[i], txtLow[i], lbStatus[i] });
                this.Width = Math.Max(this.Width, lbStatus[i].Right + 5);
                this.Height = Math.Max(this.Height, lbStatus[i].Bottom + 5);
            }
        }

        /// <summary>
        /// The reading in the type's units: the value itself in DCON engineering format, else
        /// from the two's-complement word, which every format carries.
        /// </summary>
        private float Reading(float value, short hex, byte type)
        {
            float min = Var.gTypeMin[type], max = Var.gTypeMax[type];
            if ((gIO.FF & 0x03) == 0 && gIO.useProtocol == 0)
                return value;
            if (min < 0)
                return hex / 32767f * Math.Max(-min, max);
            return min + (ushort)hex / 65535f * (max - min);
        }

        /// <summary>
        /// types holds one code per channel, or one for all; a channel whose type changed gets
        /// that type's range as its limits. Disabled channels show grey.
        /// </summary>
        public void UpdateAlarmStatus(float[] values, short[] hex, byte[] types, byte[] enabled)
        {
            for (int i = 0; i < lbStatus.Length; i++)
            {
                byte type = types[i < types.Length ? i : 0];
                if (limitType[i] != type)
                {
                    limitType[i] = type;
                    txtHigh[i].Text = Var.gTypeMax[type].ToString();
                    txtLow[i].Text = Var.gTypeMin[type].ToString();
                }
                float high, low, v = Reading(values[i], hex[i], type);
                if (enabled[i] == 0 || !float.TryParse(txtHigh[i].Text, out high) || !float.TryParse(txtLow[i].Text, out low))
                {
                    lbStatus[i].Text = "";
                    lbStatus[i].BackColor = Color.Gray;
                    continue;
                }
                lbStatus[i].Text = v >= high ? "High" : v <= low ? "Low" : "OK";
                lbStatus[i].BackColor = v >= high || v <= low ? Color.Red : Color.Green;
            }
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lbHigh = new System.Windows.Forms.Label();
            this.lbLow = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbHigh
            // 
            this.lbHigh.Location = new System.Drawing.Point(70, 30);
            this.lbHigh.Name = "lbHigh";
            this.lbHigh.Size = new System.Drawing.Size(65, 16);
            this.lbHigh.Text = "High Limit";
            // 
            // lbLow
            // 
            this.lbLow.Location = new System.Drawing.Point(140, 30);
            this.lbLow.Name = "lbLow";
            this.lbLow.Size = new System.Drawing.Size(65, 16);
            this.lbLow.Text = "Low Limit";
            // 
            // alarm8KCtrl
            // 
            this.Controls.Add(this.lbHigh);
            this.Controls.Add(this.lbLow);
            this.Name = "alarm8KCtrl";
            this.Size = new System.Drawing.Size(260, 60);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
