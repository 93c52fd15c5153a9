/*
 * Builds a row per DI channel with its counter value and a Clear button, and reads every counter
 * when constructed. Clear clears one channel on the module and then rereads just that channel.
 * UpdateCnt rereads them all and combines their return codes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// One counter per DI channel, each with a Clear button. UpdateCnt reads them all.
    /// </summary>
    public class DICntCtrl : ModuleCtrl
    {
        private Label[] lbCnt;
        private Button[] btnClear;

        /// <summary>option: both callers pass false, and no option is offered.</summary>
        public DICntCtrl(CIO io, bool ifOffline, bool option) : base(io, ifOffline, "DI Counter")
        {
            InitializeComponent();
            InitCnt(gIO.module.diCh);
            UpdateCnt();
        }

        private void InitCnt(int diCh)
        {
            lbCnt = new Label[diCh];
            btnClear = new Button[diCh];
            for (int i = 0; i < diCh; i++)
            {
                Label lbCh = new Label();
                lbCh.Text = "CH:" + string.Format("{0:D2}", i);
                lbCh.Location = new Point(20, lbTitle.Bottom + 5 + i * 25);
                lbCh.Size = new Size(50, 18);
                lbCnt[i] = new Label();
                lbCnt[i].BorderStyle = BorderStyle.Fixed3D;
                lbCnt[i].Text = "0";
                lbCnt[i].TextAlign = ContentAlignment.MiddleRight;
                lbCnt[i].Location = new Point(lbCh.Right, lbCh.Top);
                lbCnt[i].Size = new Size(70, 18);
                btnClear[i] = new Button();
                btnClear[i].Text = "Clear";
                // The Tag carries the channel number to btnClear_Click, which parses it back.
                btnClear[i].Tag = i;
                btnClear[i].Location = new Point(lbCnt[i].Right + 5, lbCh.Top - 2);
                btnClear[i].Size = new Size(50, 22);
                btnClear[i].Click += new EventHandler(this.btnClear_Click);
                this.Controls.AddRange(new Control[] { lbCh, lbCnt[i], btnClear[i] });
                // Set on every pass, so the control ends fitted to the last row; with no channels
                // it keeps its designer size of 200 by 30.
                this.Height = btnClear[i].Bottom + 5;
                this.Width = btnClear[i].Right + 5;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            short ch = short.Parse(((Button)sender).Tag.ToString());
            CmdDebug cmd = new CmdDebug("ClearDICounter");
            // Offline nothing is sent, and the shown count changes only when both the clear and
            // the reread succeed.
            if (!OffLineFlag && DIOProtocol.ClearDICounter(gIO, ref cmd, ch) == 0)
                ReadCnt(ch);
        }

        private short ReadCnt(short ch)
        {
            uint count = 0;
            CmdDebug cmd = new CmdDebug("ReadDICounter");
            short ret = DIOProtocol.ReadDICounter(gIO, ref cmd, ch, ref count);
            // On a failed read the label keeps its previous value.
            if (ret == 0)
                lbCnt[ch].Text = count.ToString();
            return ret;
        }

        /// <summary>Reads every channel's counter; offline the counters stay at 0.</summary>
        public short UpdateCnt()
        {
            short err = 0;
            for (short ch = 0; ch < gIO.module.diCh && !OffLineFlag; ch++)
                err |= ReadCnt(ch);
            return err;
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DICntCtrl
            // 
            this.Name = "DICntCtrl";
            this.Size = new System.Drawing.Size(200, 30);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
