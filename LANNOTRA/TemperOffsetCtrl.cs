/*
 * Shows and adjusts one temperature offset per analog input channel, one text box and a +/- button
 * pair per row. The constructor builds the rows and then reads every channel's current offset from
 * the module. Each button press computes a new value from the text box, writes it and, only when
 * the write succeeds, reads it back so the box shows the module's value. UpdateCHTemperEnable is
 * called from outside to enable each row's buttons by channel type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Each AI channel's temperature offset, in rows beside AICtrl's. + and - step it by 0.1
    /// degree within +/-40, write it and read it back.
    /// </summary>
    public class TemperOffsetCtrl : ModuleCtrl
    {
        private TextBox[] txtOffset;
        private Button[][] btnStep;

        public TemperOffsetCtrl(CIO io, bool ifOffline) : base(io, ifOffline, "Temp. Offset")
        {
            InitializeComponent();
            InitUI(gIO.module.aiCh);
            // InitUI must run first, because GetOffset writes into txtOffset; a failed read leaves
            // the box at "+00.00".
            for (short ch = 0; ch < gIO.module.aiCh; ch++)
                GetOffset(ch);
        }

        private bool Locked
        {
            // Evaluated on each access, so each call to UpdateCHTemperEnable uses the module's
            // current flags.
            get { return gIO.module.ru87K && gIO.module.autoConfig && !gIO.isOffline; }
        }

        private void InitUI(int aiCh)
        {
            // The same row pitch as AICtrl, so each row stands beside its channel.
            int pitch = aiCh == 10 || aiCh == 20 ? 27 : 30;
            // Worked example: with 8 channels the pitch is 30, so rows sit at 18, 48, ..., 228,
            // and the control ends 10 px below the last box at 258.
            txtOffset = new TextBox[aiCh];
            btnStep = new Button[aiCh][];
            for (int i = 0; i < aiCh; i++)
            {
                txtOffset[i] = new TextBox();
                txtOffset[i].Text = "+00.00";
                txtOffset[i].Location = new Point(20, 18 + i * pitch);
                txtOffset[i].Size = new Size(40, 20);
                this.Controls.Add(txtOffset[i]);
                btnStep[i] = new Button[2];
                for (int k = 0; k < 2; k++)
                {
                    Button b = btnStep[i][k] = new Button();
                    b.Text = k == 0 ? "+" : "-";
                    // The channel index is kept in Tag, so one handler serves every button.
                    b.Tag = i;
                    b.Font = new Font("Arial", 7f);
                    b.Location = new Point(65 + k * 20, txtOffset[i].Top);
                    b.Size = new Size(20, 20);
                    b.Enabled = !Locked;
                    b.Click += new EventHandler(this.btnStep_Click);
                    this.Controls.Add(b);
                }
                this.Height = txtOffset[i].Bottom + 10;
            }
        }

        private void btnStep_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            short ch = short.Parse(b.Tag.ToString());
            // The step starts from the shown text, not from the module. For example, "+01.20" with
            // + gives 1.3, and 1.3 is sent as Round(13.0) = 13 in tenths.
            float offset = Utility.Str2Float(txtOffset[ch].Text) + (b.Text == "+" ? 0.1f : -0.1f);
            // The clamp bounds the value to -400..400 tenths before the cast to short.
            offset = Math.Max(-40, Math.Min(40, offset));
            CmdDebug cmd = new CmdDebug("SetTemperOffset");
            short ret = AIProtocol.SetTemperOffset(gIO, ref cmd, ch, (short)Math.Round(offset * 10));
            if (ret == 0)
                GetOffset(ch);
        }

        private short GetOffset(short ch)
        {
            float offset = 0;
            CmdDebug cmd = new CmdDebug("GetTemperOffset");
            short ret = AIProtocol.GetTemperOffset(gIO, ref cmd, ch, ref offset);
            if (ret == 0)
                txtOffset[ch].Text = Utility.Float2Str(offset, 1, 2);
            return ret;
        }

        /// <summary>
        /// A channel's buttons work only while its type (types[0] for every channel when not
        /// multi-type) is a thermocouple or RTD type, and never under the auto-configuration lock.
        /// </summary>
        public void UpdateCHTemperEnable(bool isMulti, byte[] types)
        {
            for (int i = 0; i < btnStep.Length; i++)
            {
                // When isMulti is true, types needs an entry for every row.
                byte t = types[isMulti ? i : 0];
                bool temperature = (t >= 14 && t <= 25) || (t >= 0x20 && t <= 0x2F) || (t >= 0x80 && t <= 0x85);
                // Both buttons of a row always share one enabled state.
                btnStep[i][0].Enabled = btnStep[i][1].Enabled = temperature && !Locked;
            }
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Font = this.Font;
            this.lbTitle.Location = new System.Drawing.Point(14, 0);
            this.lbTitle.Size = new System.Drawing.Size(100, 17);
            // 
            // TemperOffsetCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "TemperOffsetCtrl";
            this.Size = new System.Drawing.Size(115, 335);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
