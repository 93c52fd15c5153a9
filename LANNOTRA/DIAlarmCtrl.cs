/*
 * Shows one alarm checkbox per DI channel and one lamp per DO, fitting its height to both grids.
 * The constructor reads the enables from the module. Each checkbox change writes the whole enable
 * mask and reads it back, and the loading flag keeps that read-back from writing again.
 * UpdateAlarmStatus reads which DOs the alarms lock and colors their lamps.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// An alarm enable per DI channel. While an enabled input is on, the module locks its DOs;
    /// UpdateAlarmStatus reads which, lights their lamps and returns them, one byte per DO.
    /// </summary>
    public class DIAlarmCtrl : ModuleCtrl
    {
        private bool loading;
        private Label lbLock;
        private CheckBox[] ckAlarm;
        private Label[] lbDOLock;

        public DIAlarmCtrl(CIO io, bool ifOffline) : base(io, ifOffline, "DI Alarm")
        {
            InitializeComponent();
            InitAlarm(gIO.module.diCh, gIO.module.doCh);
            GetAlarm();
        }

        private void InitAlarm(int diCh, int doCh)
        {
            ckAlarm = new CheckBox[diCh];
            for (int i = 0; i < diCh; i++)
            {
                ckAlarm[i] = new CheckBox();
                ckAlarm[i].Text = "CH:" + string.Format("{0:D2}", i);
                // Four per row, 60 pixels apart, each row 22 pixels lower: CH:05 sits in column 1
                // of row 1, at x 80.
                ckAlarm[i].Location = new Point(20 + (i % 4) * 60, lbTitle.Bottom + 5 + (i / 4) * 22);
                ckAlarm[i].Size = new Size(60, 20);
                ckAlarm[i].CheckedChanged += new EventHandler(this.ckAlarm_CheckedChanged);
                this.Controls.Add(ckAlarm[i]);
            }
            // The lock caption and lamps go below the last checkbox row, or under the title when
            // there are no DI channels.
            lbLock.Top = (diCh > 0 ? ckAlarm[diCh - 1].Bottom : lbTitle.Bottom) + 5;
            lbDOLock = new Label[doCh];
            for (int i = 0; i < doCh; i++)
            {
                lbDOLock[i] = new Label();
                lbDOLock[i].Text = "DO:" + string.Format("{0:D2}", i);
                lbDOLock[i].ForeColor = Color.White;
                lbDOLock[i].BackColor = Color.Gray;
                lbDOLock[i].Location = new Point(20 + (i % 4) * 60, lbLock.Bottom + 5 + (i / 4) * 22);
                lbDOLock[i].Size = new Size(50, 18);
                this.Controls.Add(lbDOLock[i]);
            }
            this.Height = (doCh > 0 ? lbDOLock[doCh - 1].Bottom : lbLock.Bottom) + 5;
        }

        private void GetAlarm()
        {
            uint enabled = 0;
            byte[] bits = new byte[gIO.module.diCh];
            CmdDebug cmd = new CmdDebug("GetDIAlarm");
            // Offline or after a failed read the checkboxes keep their states; only bits is used,
            // holding 1 for each enabled channel.
            if (OffLineFlag || DIOProtocol.GetDIAlarm(gIO, ref cmd, ref enabled, bits) != 0)
                return;
            // Setting Checked raises ckAlarm_CheckedChanged, which returns at once while loading
            // is set instead of writing back.
            loading = true;
            for (int i = 0; i < bits.Length; i++)
                ckAlarm[i].Checked = bits[i] == 1;
            loading = false;
        }

        private void ckAlarm_CheckedChanged(object sender, EventArgs e)
        {
            if (loading || OffLineFlag)
                return;
            uint enabled = 0;
            // Bit i is channel i, so CH:00 and CH:03 checked give 0x9.
            for (int i = 0; i < ckAlarm.Length; i++)
                if (ckAlarm[i].Checked)
                    enabled |= 1u << i;
            CmdDebug cmd = new CmdDebug("SetDIAlarm");
            // Reading back shows what the module accepted; after a failed write the boxes keep the
            // user's change.
            if (DIOProtocol.SetDIAlarm(gIO, ref cmd, enabled) == 0)
                GetAlarm();
        }

        /// <summary>1 for each DO that an active alarm locks; offline, none.</summary>
        public byte[] UpdateAlarmStatus()
        {
            byte[] lockBit = new byte[gIO.module.doCh];
            uint locked = 0;
            CmdDebug cmd = new CmdDebug("GetDIAlarmStatus");
            // Offline the array stays all zero, and a failed read is cleared to zero, so the lamps
            // turn gray and no DO is reported locked.
            if (!OffLineFlag && DIOProtocol.GetDIAlarmStatus(gIO, ref cmd, ref locked, lockBit) != 0)
                Array.Clear(lockBit, 0, lockBit.Length);
            for (int i = 0; i < lockBit.Length; i++)
                lbDOLock[i].BackColor = lockBit[i] == 1 ? Color.Red : Color.Gray;
            return lockBit;
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lbLock = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbLock
            // 
            this.lbLock.Location = new System.Drawing.Point(20, 60);
            this.lbLock.Name = "lbLock";
            this.lbLock.Size = new System.Drawing.Size(160, 18);
            this.lbLock.Text = "Locked by alarm";
            // 
            // DIAlarmCtrl
            // 
            this.Controls.Add(this.lbLock);
            this.Name = "DIAlarmCtrl";
            this.Size = new System.Drawing.Size(260, 110);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
