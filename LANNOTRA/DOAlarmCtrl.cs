/*
 * Builds a panel of digital-output checkboxes, high/low alarm indicators and latch-clear buttons
 * for one module reached through a CIO. It lays these out according to the module ID and the
 * alarm-channel count. The constructor sizes the per-channel arrays from gIO's DO count, and
 * InitDO then creates and positions the dynamic controls, so gIO must be set before either runs.
 * In Read DO mode, clicking a checkbox sends that output through AIProtocol. UpdateAlarmDO
 * refreshes either the live DO and alarm state or the stored power-on and safe values, depending
 * on which radio button is selected. The two Set buttons copy the current DO bits into the
 * power-on or safe bit array and write both masks back in one call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



namespace LANNOTRA
{
    public class DOAlarmCtrl : System.Windows.Forms.UserControl
    {


        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.RadioButton rdo_SA;
        private System.Windows.Forms.RadioButton rdo_PO;
        private System.Windows.Forms.RadioButton rdo_DO;
        private System.Windows.Forms.Button btnSafeValue;
        private System.Windows.Forms.Button btnPowerOn;
        private System.Windows.Forms.Label lbDOStatus;

        private System.Windows.Forms.Label lbAlarmStatus;

        /// <summary>
        /// alarmDOCh sets how many high/low alarm label pairs exist. The DO-sized arrays take their
        /// length from gIO.module.doCh, which is why they are allocated only after gIO is assigned.
        /// InitDO must run last because it reads every one of these arrays and the designer
        /// controls.
        /// </summary>
        public DOAlarmCtrl(CIO io, bool ifOffline, short alarmDOCh)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName aName = assembly.GetName();

            assemName = aName.Name;
            assemVer = aName.Version.ToString();


            InitializeComponent();
            this.gIO = io;

            OffLineFlag = ifOffline;

            alarmDOCnt = alarmDOCh;

            btnDO = new CheckBox[DOCh];
            lbHiAlarmDO = new Label[alarmDOCh];
            lbLoAlarmDO = new Label[alarmDOCh];

            doBit = new byte[DOCh];
            powerOnBit = new byte[DOCh];
            safeBit = new byte[DOCh];
            chAlarmMode = new short[alarmDOCh];
            InitDO();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdo_SA = new System.Windows.Forms.RadioButton();
            this.rdo_PO = new System.Windows.Forms.RadioButton();
            this.rdo_DO = new System.Windows.Forms.RadioButton();
            this.btnSafeValue = new System.Windows.Forms.Button();
            this.btnPowerOn = new System.Windows.Forms.Button();
            this.lbDOStatus = new System.Windows.Forms.Label();
            this.lbAlarmStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rdo_SA
            // 
            this.rdo_SA.Location = new System.Drawing.Point(359, 50);
            this.rdo_SA.Name = "rdo_SA";
            this.rdo_SA.Size = new System.Drawing.Size(165, 23);
            this.rdo_SA.TabIndex = 74;
            this.rdo_SA.Text = "Read Safe Value";
            // 
            // rdo_PO
            // 
            this.rdo_PO.Location = new System.Drawing.Point(361, 32);
            this.rdo_PO.Name = "rdo_PO";
            this.rdo_PO.Size = new System.Drawing.Size(165, 19);
            this.rdo_PO.TabIndex = 73;
            this.rdo_PO.Text = "Read Power ON Value";
            // 
            // rdo_DO
            // 
            this.rdo_DO.Checked = true;
            this.rdo_DO.Location = new System.Drawing.Point(361, 11);
            this.rdo_DO.Name = "rdo_DO";
            this.rdo_DO.Size = new System.Drawing.Size(84, 20);
            this.rdo_DO.TabIndex = 72;
            this.rdo_DO.Text = "Read DO";
            // 
            // btnSafeValue
            // 
            this.btnSafeValue.Location = new System.Drawing.Point(244, 47);
            this.btnSafeValue.Name = "btnSafeValue";
            this.btnSafeValue.Size = new System.Drawing.Size(102, 26);
            this.btnSafeValue.TabIndex = 71;
            this.btnSafeValue.Text = "Set Safe Value";
            this.btnSafeValue.Click += new System.EventHandler(this.btnSetSafeValue_Click);
            // 
            // btnPowerOn
            // 
            this.btnPowerOn.Location = new System.Drawing.Point(244, 11);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(103, 26);
            this.btnPowerOn.TabIndex = 70;
            this.btnPowerOn.Text = "Set Power On";
            this.btnPowerOn.Click += new System.EventHandler(this.btnSetPowerOn_Click);
            // 
            // lbDOStatus
            // 
            this.lbDOStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDOStatus.Location = new System.Drawing.Point(15, 11);
            this.lbDOStatus.Name = "lbDOStatus";
            this.lbDOStatus.Size = new System.Drawing.Size(93, 23);
            this.lbDOStatus.Text = "DO Status";
            // 
            // lbAlarmStatus
            // 
            this.lbAlarmStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbAlarmStatus.Location = new System.Drawing.Point(15, 63);
            this.lbAlarmStatus.Name = "lbAlarmStatus";
            this.lbAlarmStatus.Size = new System.Drawing.Size(119, 23);
            this.lbAlarmStatus.Text = "Alarm Status";
            // 
            // DOAlarmCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbAlarmStatus);
            this.Controls.Add(this.lbDOStatus);
            this.Controls.Add(this.rdo_SA);
            this.Controls.Add(this.rdo_PO);
            this.Controls.Add(this.rdo_DO);
            this.Controls.Add(this.btnSafeValue);
            this.Controls.Add(this.btnPowerOn);
            this.Name = "DOAlarmCtrl";
            this.Size = new System.Drawing.Size(539, 212);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Filled by the constructor from the executing assembly's name and version; protoVer is
        /// not assigned anywhere in this class.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;

        private CIO gIO = null;
        /// <summary>
        /// When true, alarm-latch clears send nothing, and GetAlarmDIOStatus takes the DO state
        /// from doBit instead of querying the module.
        /// </summary>
        private bool OffLineFlag = false;

        private CheckBox[] btnDO;

        private Label[] lbHiAlarmDO;
        private Label[] lbLoAlarmDO;

        /// <summary>
        /// Holds one 0/1 byte per DO channel: the last output state read from the module or set by
        /// a checkbox click. The Set buttons copy it into powerOnBit or safeBit.
        /// </summary>
        byte[] doBit;
        /// <summary>
        /// Packed power-on and safe masks, cached only after a successful write or read.
        /// </summary>
        ushort powerONValue;
        ushort safeValue;
        /// <summary>
        /// Module-wide alarm mode written by GetSimpleAI_AlarmStatus_DIO. In the generic layouts,
        /// zero leaves the checkboxes under user control.
        /// </summary>
        public short alarmMode = 0;
        public byte[] powerOnBit;
        public byte[] safeBit;

        short alarmDOCnt = 0;
        /// <summary>
        /// The single-alarm layout uses one button at slot 0. Otherwise high-clear buttons sit at
        /// 0..alarmDOCnt-1 and low-clear buttons at alarmDOCnt onward.
        /// </summary>
        private Button[] btnClearLatch;
        /// <summary>
        /// Per-channel alarm modes, replaced by the caller's array in UpdateAlarmDO and read only
        /// for the 7026, 87002 and tAD4P2C2 modules.
        /// </summary>
        short[] chAlarmMode;



        /// <summary>
        /// Chooses between two layouts. The single-alarm layout applies when alarmDOCnt is 1 or the
        /// ID contains 7016: checkboxes are stacked vertically, and one High/Low pair shares one
        /// Clear Latch button. The multi-channel layout puts the checkboxes in a row and gives each
        /// alarm channel a High label, a high Clear, a Low label and a low Clear. Any exception is
        /// reported through EventCenter.Raise and leaves the control partly built.
        /// </summary>
        private void InitDO()
        {
            try
            {
                //初始化
                int m_CenterLocation_X = 20;
                int m_dO_Width = 45;
                int m_Horizontal_Interval = 15;
                int m_dO_Height = 18;

                if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                {
                    // Only slot 0 is used, by the single Clear Latch button created below.
                    btnClearLatch = new Button[1];
                    for (int i = 0; i < DOCh; i++)
                    {
                        btnDO[i] = new System.Windows.Forms.CheckBox();
                        btnDO[i].Width = m_dO_Width;
                        btnDO[i].Height = m_dO_Height;
                        btnDO[i].Name = "DO:" + i.ToString();
                        btnDO[i].Text = i.ToString();
                        btnDO[i].Tag = i;
                        btnDO[i].ForeColor = System.Drawing.Color.Black;
                        // One 25-pixel row per channel below the heading; for example, channel 2
                        // sits at lbDOStatus.Top + 75.
                        btnDO[i].Location = new System.Drawing.Point(this.lbDOStatus.Left + 10, this.lbDOStatus.Top + 25 * (1 + i));
                        btnDO[i].Click += new EventHandler(DOButtonHandler);
                        this.Controls.Add(btnDO[i]);
                    }
                }
                else
                {
                    // Sized for one high and one low clear button per DO channel; the alarm loop
                    // below fills 2 * alarmDOCnt of these slots.
                    btnClearLatch = new Button[DOCh * 2];
                    for (int i = 0; i < DOCh; i++)
                    {
                        btnDO[i] = new System.Windows.Forms.CheckBox();
                        btnDO[i].Width = m_dO_Width;
                        btnDO[i].Height = m_dO_Height;
                        btnDO[i].Name = "DO" + i.ToString();
                        btnDO[i].Text = i.ToString();
                        btnDO[i].Tag = i;
                        btnDO[i].ForeColor = System.Drawing.Color.Black;
                        // x = 20 + (i % 8) * 60, all on one row. Channel 3 lands at 200, and
                        // channel 8 returns to 20 because of the modulo.
                        btnDO[i].Location = new System.Drawing.Point(m_CenterLocation_X + (i % 8) * (btnDO[i].Width + m_Horizontal_Interval), this.lbDOStatus.Top + 25);
                        btnDO[i].Click += new EventHandler(DOButtonHandler);
                        this.Controls.Add(btnDO[i]);
                    }
                }
                //警铃顯示
                if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                {
                    int i = 0;
                    // Moves the alarm heading beside the DO heading, since the stacked checkboxes
                    // occupy the left column.
                    this.lbAlarmStatus.Location = new System.Drawing.Point(this.lbDOStatus.Left + this.lbDOStatus.Width + 5, this.lbDOStatus.Top);
                    lbHiAlarmDO[i] = new System.Windows.Forms.Label();
                    lbHiAlarmDO[i].Width = 30;
                    lbHiAlarmDO[i].Height = m_dO_Height;
                    lbHiAlarmDO[i].Name = "HiDO" + i.ToString();
                    lbHiAlarmDO[i].Text = "High";
                    lbHiAlarmDO[i].Tag = i;
                    lbHiAlarmDO[i].ForeColor = System.Drawing.Color.Black;
                    lbHiAlarmDO[i].Location = new System.Drawing.Point(this.lbAlarmStatus.Left, this.lbAlarmStatus.Top + 25);
                    this.Controls.Add(lbHiAlarmDO[i]);

                    lbLoAlarmDO[i] = new System.Windows.Forms.Label();
                    lbLoAlarmDO[i].Width = 30;
                    lbLoAlarmDO[i].Height = m_dO_Height;
                    lbLoAlarmDO[i].Name = "LoDO" + i.ToString();
                    lbLoAlarmDO[i].Text = "Low";
                    lbLoAlarmDO[i].Tag = i;
                    lbLoAlarmDO[i].ForeColor = System.Drawing.Color.Black;
                    lbLoAlarmDO[i].Location = new System.Drawing.Point(this.lbAlarmStatus.Left, this.lbAlarmStatus.Top + 50);
                    this.Controls.Add(lbLoAlarmDO[i]);


                    btnClearLatch[0] = new System.Windows.Forms.Button();
                    btnClearLatch[0].Width = m_dO_Width + 30;
                    btnClearLatch[0].Height = m_dO_Height * 2;
                    btnClearLatch[0].Name = "CLath" + i.ToString();
                    btnClearLatch[0].Text = "Clear Latch";
                    btnClearLatch[0].Tag = 0;
                    // Placed to the right of the Low label, between the High and Low rows.
                    btnClearLatch[0].Location = new System.Drawing.Point(lbLoAlarmDO[i].Left + lbLoAlarmDO[i].Width + 5, this.lbAlarmStatus.Top + 30);
                    btnClearLatch[0].Click += new EventHandler(ClearCHAlarmLatchHandler);
                    this.Controls.Add(btnClearLatch[0]);

                    // Moves the Set buttons and the Read radios into a column right of the alarm
                    // area. The control is then shrunk to end 5 pixels below the last radio.
                    btnPowerOn.Location = new Point(lbAlarmStatus.Left + lbAlarmStatus.Width + 35, lbAlarmStatus.Top);
                    btnSafeValue.Location = new Point(btnPowerOn.Left, btnPowerOn.Top + 40);


                    rdo_DO.Location = new Point(btnPowerOn.Left + btnPowerOn.Width + 5, btnPowerOn.Top);
                    rdo_PO.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 25);
                    rdo_SA.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 50);

                    this.Height = rdo_SA.Top + rdo_SA.Height + 5;
                    this.Width = rdo_PO.Left + rdo_PO.Width;

                }
                else
                {
                    // These IDs put the Set buttons and radios under the checkbox row. IDs
                    // containing XV also hide the safe-value button, its radio and the alarm
                    // heading, and get no alarm controls at all.
                    if (ID.IndexOf("002") >= 0 || ID == "tAD4P2C2" || ID.IndexOf("XV") >= 0 || ID == "7026")
                    {
                        this.btnPowerOn.Location = new Point(btnDO[0].Left + 10, btnDO[0].Top + 40);
                        if (ID.IndexOf("XV") >= 0)
                            btnSafeValue.Visible = false;
                        else
                            btnSafeValue.Location = new Point(btnDO[0].Left + 10, btnPowerOn.Top + 40);
                        this.rdo_DO.Location = new Point(btnPowerOn.Left + btnPowerOn.Width + 5, btnPowerOn.Top);
                        this.rdo_PO.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 25);
                        if (ID.IndexOf("XV")>=0)
                            rdo_SA.Visible = false;
                        rdo_SA.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 50);
                        if (ID.IndexOf("XV") >= 0)
                            lbAlarmStatus.Visible = false;
                        else
                        {
                            // For these IDs the alarm grid starts to the right of the radio
                            // column.
                            m_CenterLocation_X = rdo_PO.Left + rdo_PO.Width;
                            this.lbAlarmStatus.Location = new System.Drawing.Point(m_CenterLocation_X, this.lbDOStatus.Top);
                        }
                    }
                    else
                    {
                        // Other IDs keep the designer position of the alarm heading as the grid's
                        // left edge.
                        m_CenterLocation_X = lbAlarmStatus.Left;
                    }
                    if (ID.IndexOf("XV") < 0)
                    {
                        // Each alarm channel gets a column with, top to bottom, the High label at
                        // heading + 30, the high Clear 20 below it, the Low label 45 below that,
                        // and the low Clear 20 further down. The High label's x reads btnDO[i], so
                        // alarmDOCnt must not exceed DOCh.
                        for (int i = 0; i < alarmDOCnt; i++)
                        {
                            lbHiAlarmDO[i] = new System.Windows.Forms.Label();
                            lbHiAlarmDO[i].Width = m_dO_Width;
                            lbHiAlarmDO[i].Height = m_dO_Height;
                            lbHiAlarmDO[i].Name = "HiDO" + i.ToString();
                            lbHiAlarmDO[i].Text = "H:" + i.ToString();
                            lbHiAlarmDO[i].Tag = i;
                            lbHiAlarmDO[i].ForeColor = System.Drawing.Color.Black;
                            lbHiAlarmDO[i].Location = new System.Drawing.Point(m_CenterLocation_X + (i % 8) * (btnDO[i].Width + m_Horizontal_Interval), this.lbAlarmStatus.Top + 30);
                            this.Controls.Add(lbHiAlarmDO[i]);

                            btnClearLatch[i] = new System.Windows.Forms.Button();
                            btnClearLatch[i].Width = m_dO_Width;
                            btnClearLatch[i].Height = m_dO_Height;
                            btnClearLatch[i].Name = "CLath" + i.ToString();
                            btnClearLatch[i].Text = "Clear";
                            btnClearLatch[i].Tag = i;
                            btnClearLatch[i].ForeColor = System.Drawing.Color.Black;
                            btnClearLatch[i].Location = new System.Drawing.Point(m_CenterLocation_X + (i % 8) * (btnDO[0].Width + m_Horizontal_Interval), lbHiAlarmDO[i].Top + 20);
                            btnClearLatch[i].Click += new EventHandler(ClearCHAlarmLatchHandler);
                            this.Controls.Add(btnClearLatch[i]);

                            lbLoAlarmDO[i] = new System.Windows.Forms.Label();
                            lbLoAlarmDO[i].Width = m_dO_Width;
                            lbLoAlarmDO[i].Height = m_dO_Height;
                            lbLoAlarmDO[i].Name = "LoDO" + i.ToString();
                            lbLoAlarmDO[i].Text = "L:" + i.ToString();
                            lbLoAlarmDO[i].Tag = i;
                            lbLoAlarmDO[i].ForeColor = System.Drawing.Color.Black;
                            lbLoAlarmDO[i].Location = new System.Drawing.Point(m_CenterLocation_X + (i % 8) * (btnDO[0].Width + m_Horizontal_Interval), btnClearLatch[i].Top + 45);
                            this.Controls.Add(lbLoAlarmDO[i]);

                            btnClearLatch[i + alarmDOCnt] = new System.Windows.Forms.Button();
                            btnClearLatch[i + alarmDOCnt].Width = m_dO_Width;
                            btnClearLatch[i + alarmDOCnt].Height = m_dO_Height;
                            btnClearLatch[i + alarmDOCnt].Name = "CLath" + i.ToString();
                            btnClearLatch[i + alarmDOCnt].Text = "Clear";
                            // Low-clear buttons carry Tag i + alarmDOCnt, and
                            // ClearCHAlarmLatchHandler treats any tag of alarmDOCnt or more as a
                            // low latch on channel tag - alarmDOCnt. Smaller tags are high. For
                            // example, with 4 alarm channels tag 5 clears the low latch of channel 1.
                            btnClearLatch[i + alarmDOCnt].Tag = i + alarmDOCnt;
                            btnClearLatch[i + alarmDOCnt].ForeColor = System.Drawing.Color.Black;
                            btnClearLatch[i + alarmDOCnt].Location = new System.Drawing.Point(m_CenterLocation_X + (i % 8) * (btnDO[0].Width + m_Horizontal_Interval), lbLoAlarmDO[i].Top + 20);
                            btnClearLatch[i + alarmDOCnt].Click += new EventHandler(ClearCHAlarmLatchHandler);
                            this.Controls.Add(btnClearLatch[i + alarmDOCnt]);
                        }
                    }
                    if (ID.IndexOf("XV") < 0)
                    {
                        if (ID.IndexOf("002") >= 0 || ID == "tAD4P2C2" || ID == "7026")
                        {
                            // Sizing reads slot DOCh*2 - 1, the last low Clear button, which the
                            // loop creates when alarmDOCnt equals DOCh. Only these IDs also widen
                            // the control.
                            this.Height = btnClearLatch[DOCh *2 - 1].Top + btnClearLatch[0].Height + 10;
                            this.Width = btnClearLatch[DOCh * 2 - 1].Left + btnClearLatch[DOCh * 2 - 1].Width + 10;
                        }
                        else
                            this.Height = btnClearLatch[DOCh * 2 - 1].Top + btnClearLatch[0].Height + 10;
                    }
                }
                // With auto-configuration on a live module, power-on and safe values cannot be set
                // from this panel. UpdateAlarmDO applies the same rule on every refresh in Read DO
                // mode.
                if (gIO.module.autoConfig == true && OffLineFlag == false&&gIO.isOffline==false)
                {
                    this.btnPowerOn.Enabled = false;
                    this.btnSafeValue.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init DO failed ");
            }
        }


        /// <summary>
        /// Acts only in Read DO mode; in the power-on or safe view a click just toggles the
        /// checkbox without changing doBit or sending anything. The channel index comes from the
        /// checkbox Tag.
        /// </summary>
        private void DOButtonHandler(object sender, System.EventArgs e)
        {
            if (rdo_DO.Checked)
            {
                short i = 0;
                CmdDebug cmdObject = new CmdDebug("");
                cmdObject = new CmdDebug("AI_DOOutput");
                short ret = 0;
                i = short.Parse(((Control)sender).Tag.ToString());


                if (btnDO[i].Checked == true)
                    doBit[i] = 1;
                else
                    doBit[i] = 0;
                // With a protocol selected, only this channel and its bit are sent. Otherwise all
                // channels are packed into one mask and sent with channel -1; for example, doBit
                // {1,0,1,1} gives 1 + 0 + 4 + 8 = 13.
                if (gIO.useProtocol > 0)
                {
                    AIProtocol.SetAI_DOOutput(gIO, ref cmdObject, i, doBit[i]);
                }
                else
                {
                    for (int j = 0; j < DOCh; j++)
                    {
                        ret = (short)(ret + (short)(doBit[j] << j));
                    }
                    AIProtocol.SetAI_DOOutput(gIO, ref cmdObject, -1, ret);
                }

            }
        }

        /// <summary>
        /// Refresh entry point; it stores the caller's mode array by reference, not as a copy. In
        /// Read DO mode it re-enables the Set buttons unless auto-config is active online, then
        /// reads the live DO and alarm state. In Read Power ON or Read Safe mode it disables the
        /// Set buttons and shows the stored values instead. With no radio checked, nothing is read.
        /// </summary>
        public void UpdateAlarmDO(short[] alarmArr)
        {


            this.chAlarmMode = alarmArr;
            if (rdo_DO.Checked)
            {
                if (gIO.module.autoConfig == true && OffLineFlag == false && gIO.isOffline == false)
                {
                    btnPowerOn.Enabled = false;
                    btnSafeValue.Enabled = false;
                }
                else
                {
                    btnPowerOn.Enabled = true;
                    btnSafeValue.Enabled = true;
                }
                GetAlarmDIOStatus();
            }
            else if (rdo_PO.Checked || rdo_SA.Checked)
            {
                btnPowerOn.Enabled = false;
                btnSafeValue.Enabled = false;
                GetPowerOnSafeConfig();
            }
        }

        private void ClearCHAlarmLatchHandler(object sender, System.EventArgs e)
        {
            short m_chIndex = 0;
            // Modules with fewer than 3 AI channels clear every high and then every low latch,
            // whichever button was pressed. Otherwise the button's Tag picks the channel and the
            // side.
            if (AICh < 3)
            {
                ClearAlarmLatch(-1, 1);
                ClearAlarmLatch(-1, 0);
            }
            else
            {
                m_chIndex = short.Parse(((Control)sender).Tag.ToString());
                if (m_chIndex < alarmDOCnt)
                    ClearAlarmLatch(m_chIndex, 1);
                else
                    ClearAlarmLatch((short)(m_chIndex - alarmDOCnt), 0);
            }

        }

        /// <summary>
        /// 警阨記錄清除
        /// </summary>
        /// <param name="chIndex"></param>
        /// <param name="hilo">1為高警阨，0為低警阨</param>
        /// <returns></returns>
        public short ClearAlarmLatch(short chIndex, short hilo)
        {
            // When offline, nothing is sent and 0 is returned.
            short ret = 0;
            CmdDebug cmdObject = new CmdDebug("");

            //Target is Online
            if (OffLineFlag == false)
            {
                // Any hilo other than 0 clears the high latch. The command name carries the
                // channel, so channel -1 gives Clear_Low_AlarmLatch_-1.
                if (hilo == 0)
                {
                    cmdObject = new CmdDebug("Clear_Low_AlarmLatch_" + chIndex.ToString());
                    ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdObject, 0, chIndex);
                }
                else
                {
                    cmdObject = new CmdDebug("Clear_High_AlarmLatch_" + chIndex.ToString());
                    ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdObject, 1, chIndex);
                }
            }

            return ret;
        }

        /// <summary>
        /// Clears the low and then the high latches of all channels (channel -1) and returns the
        /// high-clear result, since the low result is overwritten. Offline it returns 0 without
        /// sending.
        /// </summary>
        public short ClearAlarmLatch()
        {
            short ret = 0;
            CmdDebug cmdObject = new CmdDebug("");

            //Target is Online
            if (OffLineFlag == false)
            {
                //#5 clear all alarm latch
                cmdObject = new CmdDebug("Clear_Low_AlarmLatch");
                ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdObject, 0, -1);
                cmdObject = new CmdDebug("Clear_High_AlarmLatch");
                ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdObject, 1, -1);
            }

            return ret;
        }

        /// <summary>
        /// 3.  read Alarm
        /// </summary>
        private short GetAlarmDIOStatus()
        {
            short ret = 0;
            short DOByte = 0;
            short DOByteAlarm = 0;

            CmdDebug cmdObject = new CmdDebug("GetAlarmStatus_DIO");
            // Offline, the current doBit values are packed into DOByte and treated as a successful
            // read, so the checkboxes redraw from local state. Online, the module returns
            // alarmMode and the packed DO byte.
            if (OffLineFlag == true)
            {
                for (int j = 0; j < DOCh; j++)
                {
                    DOByte = (short)(DOByte + (short)(doBit[j] << j));
                }
                ret = 0;
            }
            else
                ret = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cmdObject, ref alarmMode, ref DOByte, ref DOByteAlarm);
            if (ret == 0)
            {
                // Unpacks DOCh bits into doBit, one 0/1 byte per channel, before any display
                // branch reads them.
                Protocol.toBinary((uint)DOByte, DOCh, doBit);
                // These modules are handled per channel from chAlarmMode, which must hold at least
                // DOCh entries. Channel j's low Clear is read at j + DOCh, which matches the
                // layout when alarmDOCnt equals DOCh.
                if (gIO.module.ID == "7026" || gIO.module.ID == "87002" || ID == "tAD4P2C2")
                {
                    for (short j = 0; j < DOCh; j++)
                    {
                        // Mode 2 is the only value that enables a channel's Clear buttons. Any
                        // nonzero mode locks the checkbox so that it only displays the output.
                        if (chAlarmMode[j] == 2)
                        {
                           this.btnClearLatch[j].Enabled = true;
                            this.btnClearLatch[j + DOCh].Enabled = true;
                        }
                        else
                        {
                           this.btnClearLatch[j].Enabled = false;
                            this.btnClearLatch[j + DOCh].Enabled = false;
                        }
                        if (chAlarmMode[j] != 0)
                        {
                            btnDO[j].Enabled = false;
                            btnDO[j].Checked = false;
                            if (doBit[j] == 1)
                                btnDO[j].Checked = true;
                            else
                                btnDO[j].Checked = false;
                        }
                        else
                        {
                            btnDO[j].Enabled = true;

                            // getDOAlarmON, called after this loop, re-enables every alarm label
                            // when its read succeeds.
                            lbHiAlarmDO[j].Enabled = false;
                            lbLoAlarmDO[j].Enabled = false;

                            if (doBit[j] == 1)
                                btnDO[j].Checked = true;
                            else
                                btnDO[j].Checked = false;
                        }
                    }
                    //Display DO on status
                    getDOAlarmON();
                }
				else if (ID.IndexOf("XV")>=0)
				{
                    // XV modules have no alarm controls, so every checkbox stays enabled and
                    // mirrors its bit.
                    for (short j = 0; j < DOCh; j++)
                    {
                        btnDO[j].Enabled = true;

                        if (doBit[j] == 1)
                            btnDO[j].Checked = true;
                        else
                            btnDO[j].Checked = false;
                    }
				}
                else if (alarmMode > 0)
                {
                    // In the single-alarm layout, DO0 drives the Low indicator and DO1 the High
                    // one. Both checkboxes are disabled and cleared, so the state shows only in
                    // the label colours; this needs at least two DO channels.
                    if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                    {
                        btnClearLatch[0].Enabled = true;
                        btnDO[0].Enabled = false;
                        btnDO[1].Enabled = false;
                        btnDO[0].Checked = false;
                        btnDO[1].Checked = false;
                        if (doBit[0] == 1)
                        {
                            this.lbLoAlarmDO[0].BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            this.lbLoAlarmDO[0].BackColor = System.Drawing.Color.White;
                        }
                        if (doBit[1] == 1)
                        {
                            this.lbHiAlarmDO[0].BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            this.lbHiAlarmDO[0].BackColor = System.Drawing.Color.White;
                        }
                    }
                    else
                    {
                        // Module-wide alarm mode: every checkbox is locked and shows its bit, and
                        // the Clear buttons are enabled only when alarmMode is 2.
                        for (short j = 0; j < DOCh; j++)
                        {
                            if (alarmMode == 2)
                            {
                                this.btnClearLatch[j].Enabled = true;
                                this.btnClearLatch[j + DOCh].Enabled = true;
                            }
                            else
                            {
                                this.btnClearLatch[j].Enabled = false;
                                this.btnClearLatch[j + DOCh].Enabled = false;
                            }
                            btnDO[j].Enabled = false;
                            btnDO[j].Checked = false;
                            if (doBit[j] == 1)
                                btnDO[j].Checked = true;
                            else
                                btnDO[j].Checked = false;
                        }
                        //Display DO on status
                        getDOAlarmON();
                    }
                }
                else
                {
					// alarmMode 0: the outputs are user-controlled again, the alarm labels turn
					// grey and Clear is disabled.
					if(alarmDOCnt == 1 || ID.IndexOf("7016")>=0)
					{
					    for (short j = 0; j < DOCh; j++)
					    {
						    btnDO[j].Enabled = true;
						    if(doBit[j] == 1)
							    btnDO[j].Checked = true;
						    else
							    btnDO[j].Checked = false;
					    }
                        lbHiAlarmDO[0].BackColor = System.Drawing.Color.Gray;
                        lbLoAlarmDO[0].BackColor = System.Drawing.Color.Gray;
						btnClearLatch[0].Enabled = false;
					}
					else
					{
						for (short j = 0; j < DOCh; j++)	//#6017 or #6018
						{
							btnDO[j].Enabled = true;

							lbHiAlarmDO[j].Enabled = false;
							lbLoAlarmDO[j].Enabled = false;

							if(doBit[j] == 1)
								btnDO[j].Checked = true;
							else
								btnDO[j].Checked = false;

							lbHiAlarmDO[j].BackColor = System.Drawing.Color.Gray;
							lbLoAlarmDO[j].BackColor = System.Drawing.Color.Gray;
							btnClearLatch[j].Enabled = false;
                            btnClearLatch[j+ DOCh].Enabled = false;
						}
					}
                }
            }
            else
            {

                // A failed read leaves every control as it was and only logs the command name,
                // request and reply to the console.
                System.Console.WriteLine("cmd name {0} , cmd {1}, rec {2}", cmdObject.cmdName, cmdObject.cmd, cmdObject.rec);
            }

            return ret;
        }

        /// <summary>
        /// Reads the high and low alarm flags for all channels (-1) into arrays of alarmDOCnt
        /// bytes. Each label turns red when its flag is 1 and white otherwise. On failure the
        /// labels keep their previous state and colour.
        /// </summary>
        private void getDOAlarmON()
        {
            short ret = 0, selCh = 0;
            byte[] HiAlarm = new byte[alarmDOCnt];
            byte[] LoAlarm = new byte[alarmDOCnt];
            short ret1 = 0;

            CmdDebug cmdObject = new CmdDebug("GetAIAlarmON_HiLo");
            ret = AIProtocol.GetAIAlarmON_HiLo(gIO, ref cmdObject, -1, ref selCh, ref ret1, HiAlarm, LoAlarm);

            //Show value
            if (ret == 0)
            {
                for (short i = 0; i < alarmDOCnt; i++)
                {
                    lbHiAlarmDO[i].Enabled = true;
                    lbLoAlarmDO[i].Enabled = true;

                    if (HiAlarm[i] == 1)
                        this.lbHiAlarmDO[i].BackColor = System.Drawing.Color.Red;
                    else
                        this.lbHiAlarmDO[i].BackColor = System.Drawing.Color.White;

                    if (LoAlarm[i] == 1)
                        this.lbLoAlarmDO[i].BackColor = System.Drawing.Color.Red;
                    else
                        this.lbLoAlarmDO[i].BackColor = System.Drawing.Color.White;
                }
            }


        }





        /// <summary>
        /// 将AI模块设置为上电或死机后的输出值
        /// </summary>
        /// <returns></returns>
        private short SetPowerOnSafeValue()
        {
            // Packs powerOnBit and safeBit into two masks, bit i from channel i, and writes both
            // in one call. Setting one value therefore also rewrites the other from whatever its
            // bit array holds. For example, powerOnBit {0,1,1} gives 6.
            short ret = 0;

            CmdDebug cmdObject = new CmdDebug("SetPower_Safe_AI");
            ushort powerValue = 0;
            // This local shadows the field of the same name, hence this.safeValue when caching.
            ushort safeValue = 0;

            for (int i = 0; i < DOCh; i++)
            {
                powerValue = (ushort)(powerValue + (ushort)(powerOnBit[i] << i));
            }

            for (int i = 0; i < DOCh; i++)
            {
                safeValue = (ushort)(safeValue + (ushort)(safeBit[i] << i));
            }

            ret = AIProtocol.SetPower_Safe_AI(gIO, ref cmdObject, powerValue, safeValue);
            if (ret == 0)
            {
                powerONValue = powerValue;
                this.safeValue = safeValue;
            }

            return ret;
        }

        /// <summary>
        /// 获取AI模块开机输出值和死机输出值
        /// </summary>
        /// <returns></returns>
        private short GetPowerOnSafeConfig()
        {
            short ret = 0;
            ushort powerValue = 0;
            ushort safeValue = 0;
            CmdDebug cmdObject = new CmdDebug("GetPower_Safe_AI");

            ret = AIProtocol.GetPower_Safe_AI(gIO, ref cmdObject, ref powerValue, ref safeValue);
            // A failed read leaves the cache, the bit arrays and the checkboxes as they were. Only
            // the low doCh bits of each value are unpacked.
            if (ret != 0)
                return ret;
            powerONValue = powerValue;
            this.safeValue = safeValue;
            Protocol.toBinary(powerValue, gIO.module.doCh, powerOnBit);
            Protocol.toBinary(safeValue, gIO.module.doCh, safeBit);
            // Which array fills the checkboxes follows the selected radio; in Read DO mode neither
            // is shown.
            for (short i = 0; i < gIO.module.doCh; i++)
            {
                if (rdo_PO.Checked)
                {
                    if (powerOnBit[i] == 1)
                        btnDO[i].Checked = true;
                    else
                        btnDO[i].Checked = false;
                }
                else if (rdo_SA.Checked)
                {
                    if (safeBit[i] == 1)
                        btnDO[i].Checked = true;
                    else
                        btnDO[i].Checked = false;
                }
            }

                return ret;
        }

        /// <summary>
        /// These properties read through gIO.module on every access, so they follow whatever module
        /// object gIO holds and throw if gIO is null.
        /// </summary>
        private string ID
        {
            get { return gIO.module.ID; }
        }

        private short DOCh
        {
            get { return gIO.module.doCh; }
        }
        private short DICh
        {
            get { return gIO.module.diCh; }
        }
        private short AICh
        {
            get { return gIO.module.aiCh; }
        }

        /// <summary>
        /// Takes the current output state in doBit as the new power-on value, then writes it
        /// together with the existing safe bits.
        /// </summary>
        private void btnSetPowerOn_Click(object sender, EventArgs e)
        {
            int i;
            for (i = 0; i < DOCh; i++)
                powerOnBit[i] = doBit[i];
            this.SetPowerOnSafeValue();
        }

        /// <summary>
        /// Takes the current output state in doBit as the new safe value, then writes it together
        /// with the existing power-on bits.
        /// </summary>
        private void btnSetSafeValue_Click(object sender, EventArgs e)
        {
            int i;
            for (i = 0; i < DOCh; i++)
                safeBit[i] = doBit[i];
            this.SetPowerOnSafeValue();
        }







    }
}
