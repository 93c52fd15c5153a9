/*
 * Builds two rows of lamps, latched low and latched high, with one lamp per DI channel, and reads
 * both rows when constructed. Clear Latch clears the module's latches and rereads them. A lamp is
 * lime when its bit is 1 and dark green otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Per DI channel, whether it latched high and whether it latched low since the last Clear
    /// Latch. UpdateDILatch reads both.
    /// </summary>
    public class DILatchCtrl : ModuleCtrl
    {
        private Label lbHigh;
        private Label lbLow;
        private Button btnClearLatch;
        private Label[][] lbLatched;
        private Color onColor = Color.Lime;
        private Color offColor = Color.FromArgb(0, 64, 0);

        public DILatchCtrl(CIO io, bool ifOffline) : base(io, ifOffline, "DI Latch")
        {
            InitializeComponent();
            InitLatch(gIO.module.diCh);
            UpdateDILatch();
        }

        /// <summary>Row 0 is latched low, row 1 latched high, one column per channel.</summary>
        private void InitLatch(int diCh)
        {
            Label[] rows = { lbLow, lbHigh };
            lbLatched = new Label[2][];
            for (int level = 0; level < 2; level++)
            {
                lbLatched[level] = new Label[diCh];
                for (int i = 0; i < diCh; i++)
                {
                    Label lb = lbLatched[level][i] = new Label();
                    lb.Text = "CH:" + string.Format("{0:D2}", i);
                    lb.ForeColor = Color.White;
                    lb.BackColor = offColor;
                    // Eight lamps per line, 55 pixels apart, with lines repeating every 50 pixels.
                    // With 16 channels the rows interleave: low 0-7 at y 30, high 0-7 at 55, low
                    // 8-15 at 80 and high 8-15 at 105.
                    lb.Location = new Point(rows[level].Right + 5 + (i % 8) * 55, rows[level].Top + (i / 8) * 50);
                    lb.Size = new Size(50, 18);
                    this.Controls.Add(lb);
                    this.Width = Math.Max(this.Width, lb.Right + 5);
                }
            }
            // Up to 8 channels the button keeps its designer place at y 80; beyond that it moves
            // below the last high lamp.
            if (diCh > 8)
                btnClearLatch.Top = lbLatched[1][diCh - 1].Bottom + 5;
            this.Height = btnClearLatch.Bottom + 5;
        }

        private void btnClearLatch_Click(object sender, EventArgs e)
        {
            CmdDebug cmd = new CmdDebug("ClearDILatch");
            // Offline nothing is sent; the lamps are reread only when the clear succeeded.
            if (!OffLineFlag && DIOProtocol.ClearDILatch(gIO, ref cmd) == 0)
                UpdateDILatch();
        }

        /// <summary>Reads the latched-low and latched-high inputs; offline they stay off.</summary>
        public short UpdateDILatch()
        {
            short err = 0;
            // Level 0 is read first. The loop stops at the first failure and lamps change only
            // after a successful read, so a failed low read leaves both rows unchanged and returns
            // its code.
            for (short level = 0; level < 2 && !OffLineFlag && err == 0; level++)
            {
                uint value = 0;
                byte[] bits = new byte[gIO.module.diCh];
                CmdDebug cmd = new CmdDebug("ReadDILatch");
                err = DIOProtocol.ReadDILatch(gIO, ref cmd, level, ref value, bits);
                for (int i = 0; i < bits.Length && err == 0; i++)
                    lbLatched[level][i].BackColor = bits[i] == 1 ? onColor : offColor;
            }
            return err;
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lbHigh = new System.Windows.Forms.Label();
            this.lbLow = new System.Windows.Forms.Label();
            this.btnClearLatch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbHigh
            // 
            this.lbHigh.Location = new System.Drawing.Point(20, 55);
            this.lbHigh.Name = "lbHigh";
            this.lbHigh.Size = new System.Drawing.Size(70, 18);
            this.lbHigh.Text = "Latch High";
            // 
            // lbLow
            // 
            this.lbLow.Location = new System.Drawing.Point(20, 30);
            this.lbLow.Name = "lbLow";
            this.lbLow.Size = new System.Drawing.Size(70, 18);
            this.lbLow.Text = "Latch Low";
            // 
            // btnClearLatch
            // 
            this.btnClearLatch.Location = new System.Drawing.Point(20, 80);
            this.btnClearLatch.Name = "btnClearLatch";
            this.btnClearLatch.Size = new System.Drawing.Size(90, 23);
            this.btnClearLatch.Text = "Clear Latch";
            this.btnClearLatch.Click += new System.EventHandler(this.btnClearLatch_Click);
            // 
            // DILatchCtrl
            // 
            this.Controls.Add(this.lbHigh);
            this.Controls.Add(this.lbLow);
            this.Controls.Add(this.btnClearLatch);
            this.Name = "DILatchCtrl";
            this.Size = new System.Drawing.Size(200, 110);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
