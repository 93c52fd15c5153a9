/*
 * Builds a panel with one checkbox per digital output channel of the module held in the CIO
 * object, and reads and writes those outputs through DIOProtocol. The constructor builds the
 * designer controls and then InitDO lays out the channel checkboxes. InitDO also adds extras by
 * module: PWM combos and wiring labels for ID 7046, a power-on enable checkbox for remote8K
 * modules, and it hides the safe-value controls for LC101 and IDs starting with XV. The doBit
 * array is the shared output state: checkbox clicks and UpdateDO fill it, and the power-on,
 * safe-value and enable handlers pack it into a bitmask. The radio buttons choose what UpdateDO
 * shows, and the activated flag keeps handlers quiet while the code itself changes the checkbox or
 * combo selections.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;

namespace LANNOTRA
{
    /// <summary>
    /// The channel count is not fixed; DOCh reads it from gIO.module.doCh on every use.
    /// </summary>
    public class DOCtrl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label lbDOStatus;
        private RadioButton rdo_SA;
        private RadioButton rdo_PO;
        private RadioButton rdo_DO;
        private Button btnSafeValue;
        private Button btnPowerOn;
        private CheckBox ckEnablePowerON;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;
        private Label lbPWMMode;
        private ComboBox cboGroup0;
        private ComboBox cboGroup1;
        /// <summary>
        /// Connection and module description; every protocol call and layout decision reads it.
        /// </summary>
        private CIO gIO;
        private Boolean hasSafeValue = true;
        private Label lbWiring;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.lbDOStatus = new System.Windows.Forms.Label();
            this.rdo_SA = new System.Windows.Forms.RadioButton();
            this.rdo_PO = new System.Windows.Forms.RadioButton();
            this.rdo_DO = new System.Windows.Forms.RadioButton();
            this.btnSafeValue = new System.Windows.Forms.Button();
            this.btnPowerOn = new System.Windows.Forms.Button();
            this.ckEnablePowerON = new System.Windows.Forms.CheckBox();
            this.lbPWMMode = new System.Windows.Forms.Label();
            this.cboGroup0 = new System.Windows.Forms.ComboBox();
            this.cboGroup1 = new System.Windows.Forms.ComboBox();
            this.lbWiring = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbDOStatus
            // 
            this.lbDOStatus.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lbDOStatus.Location = new System.Drawing.Point(15, 17);
            this.lbDOStatus.Name = "lbDOStatus";
            this.lbDOStatus.Size = new System.Drawing.Size(83, 23);
            this.lbDOStatus.Text = "DO Status";
            // 
            // rdo_SA
            // 
            this.rdo_SA.Location = new System.Drawing.Point(118, 263);
            this.rdo_SA.Name = "rdo_SA";
            this.rdo_SA.Size = new System.Drawing.Size(165, 23);
            this.rdo_SA.TabIndex = 80;
            this.rdo_SA.Text = "Read Safe Value";
            // 
            // rdo_PO
            // 
            this.rdo_PO.Location = new System.Drawing.Point(120, 245);
            this.rdo_PO.Name = "rdo_PO";
            this.rdo_PO.Size = new System.Drawing.Size(165, 19);
            this.rdo_PO.TabIndex = 79;
            this.rdo_PO.Text = "Read Power ON Value";
            // 
            // rdo_DO
            // 
            this.rdo_DO.Checked = true;
            this.rdo_DO.Location = new System.Drawing.Point(120, 224);
            this.rdo_DO.Name = "rdo_DO";
            this.rdo_DO.Size = new System.Drawing.Size(84, 20);
            this.rdo_DO.TabIndex = 78;
            this.rdo_DO.Text = "Read DO";
            // 
            // btnSafeValue
            // 
            this.btnSafeValue.Location = new System.Drawing.Point(3, 260);
            this.btnSafeValue.Name = "btnSafeValue";
            this.btnSafeValue.Size = new System.Drawing.Size(102, 26);
            this.btnSafeValue.TabIndex = 77;
            this.btnSafeValue.Text = "Set Safe Value";
            this.btnSafeValue.Click += new System.EventHandler(this.btnSafeValue_Click);
            // 
            // btnPowerOn
            // 
            this.btnPowerOn.Location = new System.Drawing.Point(3, 224);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(103, 26);
            this.btnPowerOn.TabIndex = 76;
            this.btnPowerOn.Text = "Set Power On";
            this.btnPowerOn.Click += new System.EventHandler(this.btnPowerOn_Click);
            // 
            // ckEnablePowerON
            // 
            this.ckEnablePowerON.Location = new System.Drawing.Point(3, 195);
            this.ckEnablePowerON.Name = "ckEnablePowerON";
            this.ckEnablePowerON.Size = new System.Drawing.Size(173, 23);
            this.ckEnablePowerON.TabIndex = 81;
            this.ckEnablePowerON.Text = "Enable Power On Value";
            this.ckEnablePowerON.Visible = false;
            this.ckEnablePowerON.CheckStateChanged += new System.EventHandler(this.ckEnablePowerON_CheckStateChanged);
            // 
            // lbPWMMode
            // 
            this.lbPWMMode.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lbPWMMode.Location = new System.Drawing.Point(439, 17);
            this.lbPWMMode.Name = "lbPWMMode";
            this.lbPWMMode.Size = new System.Drawing.Size(110, 23);
            this.lbPWMMode.Text = "PWM/Duty%";
            this.lbPWMMode.Visible = false;
            // 
            // cboGroup0
            // 
            this.cboGroup0.Items.Add("[0]:Normal");
            this.cboGroup0.Items.Add("[1]12.5KHz/12.5%");
            this.cboGroup0.Items.Add("[2]25KHz/25%");
            this.cboGroup0.Items.Add("[3]50KHz/37.5%");
            this.cboGroup0.Items.Add("[4]50KHz/50%");
            this.cboGroup0.Items.Add("[5]50KHz/62.5%");
            this.cboGroup0.Items.Add("[6]50KHz/75%");
            this.cboGroup0.Items.Add("[7]50KHz/87.5%");
            this.cboGroup0.Location = new System.Drawing.Point(428, 43);
            this.cboGroup0.Name = "cboGroup0";
            this.cboGroup0.Size = new System.Drawing.Size(121, 23);
            this.cboGroup0.TabIndex = 85;
            this.cboGroup0.Tag = "0";
            this.cboGroup0.Visible = false;
            this.cboGroup0.SelectedIndexChanged += new System.EventHandler(this.SetPWMMode);
            // 
            // cboGroup1
            // 
            this.cboGroup1.Items.Add("[0]:Normal");
            this.cboGroup1.Items.Add("[1]12.5KHz/12.5%");
            this.cboGroup1.Items.Add("[2]25KHz/25%");
            this.cboGroup1.Items.Add("[3]50KHz/37.5%");
            this.cboGroup1.Items.Add("[4]50KHz/50%");
            this.cboGroup1.Items.Add("[5]50KHz/62.5%");
            this.cboGroup1.Items.Add("[6]50KHz/75%");
            this.cboGroup1.Items.Add("[7]50KHz/87.5%");
            this.cboGroup1.Location = new System.Drawing.Point(428, 91);
            this.cboGroup1.Name = "cboGroup1";
            this.cboGroup1.Size = new System.Drawing.Size(121, 23);
            this.cboGroup1.TabIndex = 86;
            this.cboGroup1.Tag = "1";
            this.cboGroup1.Visible = false;
            this.cboGroup1.SelectedIndexChanged += new System.EventHandler(this.SetPWMMode);
            // 
            // lbWiring
            // 
            this.lbWiring.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lbWiring.Location = new System.Drawing.Point(15, 103);
            this.lbWiring.Name = "lbWiring";
            this.lbWiring.Size = new System.Drawing.Size(102, 23);
            this.lbWiring.Text = "Wiring Status";
            this.lbWiring.Visible = false;
            // 
            // DOCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbWiring);
            this.Controls.Add(this.cboGroup1);
            this.Controls.Add(this.cboGroup0);
            this.Controls.Add(this.lbPWMMode);
            this.Controls.Add(this.ckEnablePowerON);
            this.Controls.Add(this.lbDOStatus);
            this.Controls.Add(this.rdo_SA);
            this.Controls.Add(this.rdo_PO);
            this.Controls.Add(this.rdo_DO);
            this.Controls.Add(this.btnSafeValue);
            this.Controls.Add(this.btnPowerOn);
            this.Name = "DOCtrl";
            this.Size = new System.Drawing.Size(552, 289);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// One checkbox per channel; the Tag of each holds its channel index, which the click
        /// handler parses back.
        /// </summary>
        CheckBox[] btnDO = null;
        /// <summary>
        /// Wiring-status labels, one per channel, created only for module 7046; every use is inside
        /// a 7046 check.
        /// </summary>
        Label[] lbOffline = null;
        /// <summary>
        /// When true, outputs are not read from the device; UpdateDO shows OffLineDO instead.
        /// </summary>
        private Boolean OffLineFlag = false;
        /// <summary>
        /// Last known output state, one byte per channel holding 0 or 1; it is packed into a
        /// bitmask by the write and set handlers.
        /// </summary>
        byte[] doBit = null;
        /// <summary>
        /// InitializeComponent must run before InitDO because InitDO moves and hides the designer
        /// controls. gIO must be assigned before the arrays are sized, because DOCh reads
        /// gIO.module.doCh.
        /// </summary>
        public DOCtrl(CIO io, Boolean ifOffline)
        {

            Assembly asm = Assembly.GetExecutingAssembly();
            AssemblyName asmName = asm.GetName();
            assemName = asmName.Name;
            assemVer = asmName.Version.ToString();
            InitializeComponent();
            this.onColor = Color.Red;
            this.onForeColor = Color.DimGray;
            this.offColor = Color.FromArgb(64, 0, 0);
            this.offForeColor = Color.LightGray;


            this.gIO = io;
            this.OffLineFlag = ifOffline;
            btnDO = new CheckBox[DOCh];
            doBit = new byte[DOCh];
            // activated is set afterwards so that the handlers react only to user changes.
            this.InitDO();
            this.activated = true;
        }



        /// <summary>
        /// Places the controls relative to each other, sizes the panel to fit them, and loads the
        /// initial PWM, power-on and offline values from the device.
        /// </summary>
        private void InitDO()
        {
            try
            {
                int left = 20;
                int btnWidth = 45;
                int btnGap = 15;
                int btnHeight = 22;

                if (gIO.module.ID == "7046")
                {
                    lbPWMMode.Visible = true;
                    cboGroup0.Visible = true;
                    cboGroup1.Visible = true;
                    lbOffline = new Label[DOCh];
                }
                btnDO = new CheckBox[DOCh];
                for (int i = 0; i < DOCh; i++)
                {
                    btnDO[i] = new CheckBox();
                    btnDO[i].Width = btnWidth;
                    btnDO[i].Height = btnHeight;
                    btnDO[i].Name = "DO" + i.ToString();
                    btnDO[i].Text = i.ToString();
                    btnDO[i].Tag = i;
                    btnDO[i].ForeColor = Color.Black;
                    if (gIO.module.ID == "7046")
                    {
                        // Eight checkboxes per row, each 60 pixels apart (45 wide plus a 15 gap).
                        // For example, channel 10 goes to column 2, row 1, so x = 20 + 2*60 = 140.
                        // On the 7046, rows are 80 apart instead of 30 to leave room for the
                        // wiring label placed 30 below each checkbox.
                        btnDO[i].Location = new Point(left + (i % 8) * (btnDO[i].Width + btnGap), lbDOStatus.Top + 30 + (i / 8) * 80);
                    }
                    else
                    {
                        btnDO[i].Location = new Point(left + (i % 8) * (btnDO[i].Width + btnGap), lbDOStatus.Top + 30 + (i / 8) * 30);
                    }

                    btnDO[i].Click += new System.EventHandler(this.DOButtonHandler);
                    this.Controls.Add(btnDO[i]);

                    if (gIO.module.ID == "7046")
                    {
                        lbOffline[i] = new Label();
                        lbOffline[i].Width = btnWidth;
                        lbOffline[i].Height = btnHeight;
                        lbOffline[i].Name = "DO" + i.ToString();
                        lbOffline[i].Text = "Open";
                        lbOffline[i].Tag = i;
                        lbOffline[i].ForeColor = Color.Black;
                        lbOffline[i].Location = new Point(left + (i % 8) * (btnDO[i].Width + btnGap), 30 + btnDO[i].Top);
                        this.Controls.Add(lbOffline[i]);
                    }
                }

                if (gIO.module.ID == "7046")
                {
                    // The PWM label sits 50 pixels right of the last channel. With 16 channels,
                    // group 0's combo lines up with the row of channel 7 and group 1's with the
                    // row of channel 15.
                    lbPWMMode.Location = new Point(btnDO[gIO.module.doCh - 1].Left + 50, lbDOStatus.Top);
                    cboGroup0.Location = new Point(lbPWMMode.Left, btnDO[gIO.module.doCh / 2 - 1].Top);
                    cboGroup1.Location = new Point(lbPWMMode.Left, btnDO[gIO.module.doCh - 1].Top);
                    // Loads the current PWM selections into the combos; GetPWMMode suppresses
                    // SetPWMMode while doing so.
                    GetPWMMode();
                }

                // Only remote8K modules show the enable checkbox. Its state is read from the
                // device, and the Set Power On button goes 40 below it.
                if (gIO.module.remote8K && gIO.module.doCh > 0)
                {
                    ckEnablePowerON.Visible = true;
                    Get8KDOPowerONStatus();
                    ckEnablePowerON.Location = new Point(btnDO[0].Left, btnDO[DOCh - 1].Top + 60);
                    btnPowerOn.Location = new Point(btnDO[0].Left, ckEnablePowerON.Top + 40);
                }
                else if (gIO.module.ID == "7046")
                {
                    btnPowerOn.Location = new Point(btnDO[0].Left, lbOffline[DOCh - 1].Top + 40);
                }
                else
                {
                    btnPowerOn.Location = new Point(btnDO[0].Left, btnDO[DOCh - 1].Top + 60);
                }
                // The Set Safe Value button is always 40 below Set Power On. The three radio
                // buttons sit to their right, spaced 25 apart from the power-on row.
                btnSafeValue.Location = new Point(btnDO[0].Left, btnPowerOn.Top + 40);

                rdo_DO.Location = new Point(btnPowerOn.Left + btnPowerOn.Width + 5, btnPowerOn.Top);
                rdo_PO.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 25);
                rdo_SA.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 50);

                if (gIO.module.ID == "LC101")
                {
                    btnSafeValue.Visible = false;
                    rdo_SA.Visible = false;
                }
                // The panel is sized to fit the radio buttons and the last channel checkbox, and
                // on the 7046 the PWM group combos beside it.
                this.Height = rdo_SA.Top + rdo_SA.Height + 10;
                this.Width = btnDO[DOCh - 1].Left + btnDO[DOCh - 1].Width + 10;
                if (gIO.module.ID == "7046")
                    this.Width = cboGroup0.Left + cboGroup0.Width + 10;

                // In offline mode the stored power-on value seeds OffLineDO, so the first UpdateDO
                // shows that pattern rather than a live read.
                if (OffLineFlag)
                {
                    UInt32 offLineUint = 0;
                    Byte[] offLineBit = new byte[DOCh];
                    CmdDebug cmd = new CmdDebug("GetDOPowerON");
                    DIOProtocol.GetDOPowerON(gIO, ref cmd, ref offLineUint, offLineBit);
                    OffLineDO = offLineUint;
                }
                // With autoConfig on a connected device, both set buttons start disabled; UpdateDO
                // applies the same rule on each refresh.
                if (gIO.module.autoConfig && !gIO.isOffline)
                {
                    btnPowerOn.Enabled = false;
                    btnSafeValue.Enabled = false;
                }

                // An ID shorter than two characters throws here, which the catch below reports.
                if (gIO.module.ID.Substring(0, 2) == "XV")
                {
                    btnSafeValue.Visible = false;
                    rdo_SA.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from layout or from a protocol call ends initialisation here. It
                // is reported through EventCenter, and the panel keeps whatever was built up to
                // that point.
                EventCenter.Raise(ex.Message, "Init DO failed " );
            }
        }
        private Color offColor;
        private Color onColor;
        private Color offForeColor;
        private Color onForeColor;
        /// <summary>
        /// False while code sets control values, so CheckStateChanged and SelectedIndexChanged do
        /// not send commands back to the device.
        /// </summary>
        private Boolean activated = false;
        /// <summary>
        /// Reads whether power-on values are enabled. A state of 1 checks the box and enables Set
        /// Power On; any other state clears both.
        /// </summary>
        private void Get8KDOPowerONStatus()
        {
            // Cleared first so that setting ckEnablePowerON.Checked below does not re-enter
            // ckEnablePowerON_CheckStateChanged.
            activated = false;
            if (gIO.module.remote8K && gIO.module.doCh > 0)
            {

                CmdDebug cmd = new CmdDebug("GetPowerONStatus");
                short state = 0;
                DIOProtocol.GetPowerONStatus(gIO, ref cmd, ref state);
                if (state == 1)
                {
                    btnPowerOn.Enabled = true;
                    ckEnablePowerON.Checked = true;
                }
                else
                {
                    btnPowerOn.Enabled = false;
                    ckEnablePowerON.Checked = false;
                }
            }
            activated = true;
        }

        /// <summary>
        /// DO Button Handler for DOCtrl form
        /// </summary>
        /// <param name="sender">DO Button</param>
        /// <param name="e">Event Args</param>
        private void DOButtonHandler(object sender, EventArgs e)
        {
            // Clicks only write when "Read DO" is selected. In power-on or safe-value view, a
            // click just toggles the checkbox and leaves doBit unchanged.
            if (rdo_DO.Checked)
            {
                short retVal = 0;
                CmdDebug cmd = new CmdDebug("");

                cmd = new CmdDebug("DO_");
                UInt32 doVal = 0;
                // The channel index comes from the Tag set in InitDO.
                retVal = short.Parse(((CheckBox)sender).Tag.ToString());
                if (btnDO[retVal].Checked == true)
                {
                    doBit[retVal] = 1;
                }
                else
                {
                    doBit[retVal] = 0;
                }
                if (gIO.useProtocol > 0 && !OffLineFlag)
                {
                    // Online, protocol mode writes only the clicked channel and returns. OffLineDO
                    // is not updated on this path.
                    DIOProtocol.WriteDOBit(gIO, ref cmd, retVal, doBit[retVal]);
                    return;
                }

                // Packs every channel into one mask with bit i for channel i. For example,
                // channels 0 and 2 set give 1 + 4 = 5.
                for (int i = 0; i < DOCh; i++)
                {
                    doVal += (UInt32)(doBit[i] << i);
                }
                // When the CIO is offline nothing is sent, but OffLineDO still takes the mask so
                // the next offline UpdateDO shows the clicked state.
                if (!gIO.isOffline)
                {
                    DIOProtocol.WriteDO(gIO, ref cmd, doVal);
                }
                OffLineDO = doVal;

            }
        }
        /// <summary>
        /// Set by EnableAlarmLock when any channel is locked; UpdateDO reads it to disable the set
        /// buttons.
        /// </summary>
        Boolean lockOutput = false;
        public void EnableAlarmLock(byte[] lockBit)
        {
            // lockBit needs at least doCh entries. A 1 disables the checkbox of that channel, and
            // a lock on any channel locks the set buttons.
            lockOutput = false;
            for (int i = 0; i < gIO.module.doCh; i++)
            {
                if (lockBit[i] == 1)
                {
                    lockOutput = true;
                    btnDO[i].Enabled = false;
                }
                else
                {
                    btnDO[i].Enabled = true;
                }
            }

        }
        /// <summary>
        /// Refreshes the checkboxes from the source chosen by the radio buttons, sets the enabled
        /// state of the set buttons, and on the 7046 also refreshes the wiring labels.
        /// </summary>
        public void UpdateDO()
        {
            short retVal = 0;
            UInt32 lValue = 0;
            UInt32 lwiringValue = 0;
            CmdDebug cmd = new CmdDebug("GetPower_Safe_AI");

            byte[] lDO = new byte[DOCh];
            byte[] lWiring = new byte[DOCh];
            if (rdo_DO.Checked)
            {
                // Button rules in DO view: autoConfig on a connected device disables both.
                // Otherwise, on remote8K modules power-on follows the enable checkbox, on other
                // modules an alarm lock disables it, and an alarm lock also disables safe value.
                if (gIO.module.autoConfig && !OffLineFlag && !gIO.isOffline)
                {
                    btnPowerOn.Enabled = false;
                    btnSafeValue.Enabled = false;
                }
                else
                {
                    if (gIO.module.remote8K && gIO.module.doCh > 0)
                    {
                        if (ckEnablePowerON.Checked)
                        {
                            btnPowerOn.Enabled = true;
                        }
                        else
                        {
                            btnPowerOn.Enabled = false;
                        }
                    }
                    else if (lockOutput == true)
                    {
                        btnPowerOn.Enabled = false;
                    }
                    else
                    {
                        btnPowerOn.Enabled = true;
                    }

                    if (lockOutput == true)
                    {
                        btnSafeValue.Enabled = false;
                    }
                    else
                    {
                        btnSafeValue.Enabled = true;
                    }
                }

                UInt32 lDOValue = 0;
                Byte[] lDOBits = new byte[gIO.module.doCh];
                cmd = new CmdDebug("ReadDO");
                // Offline, the stored mask is unpacked into per-channel bits and treated as a
                // successful read.
                if (OffLineFlag)
                {
                    lDOValue = OffLineDO;
                    Protocol.toBinary(lDOValue, DOCh, lDOBits);
                    retVal = 0;
                }
                else
                {
                    retVal = DIOProtocol.ReadDO(gIO, ref cmd, ref lDOValue, lDOBits);

                }

                if (retVal == 0)
                {
                    // doBit takes the read bits so that later set-button clicks send the displayed
                    // state. On a failed read, the checkboxes and doBit stay as they were.
                    doBit = lDOBits;
                    for (int i = 0; i < DOCh; i++)
                    {
                        if (lDOBits[i] == 1)
                            btnDO[i].Checked = true;
                        else
                            btnDO[i].Checked = false;
                    }
                }
            }
            // In power-on and safe-value views the set buttons are disabled, and the display does
            // not touch doBit.
            if (rdo_PO.Checked)
            {
                btnPowerOn.Enabled = false;
                btnSafeValue.Enabled = false;
                UpdatePO();
            }
            else if (rdo_SA.Checked)
            {
                btnSafeValue.Enabled = false;
                btnPowerOn.Enabled = false;
                cmd = new CmdDebug("GetDOSafeValue");
                retVal = DIOProtocol.GetDOSafeValue(gIO, ref cmd, ref lValue, lDO);
                if (retVal == 0)
                {
                    for (short i = 0; i < DOCh; i++)
                    {
                        if (lDO[i] == 1)
                            btnDO[i].Checked = true;
                        else
                            btnDO[i].Checked = false;
                    }
                }
            }

            // Wiring status is read on every refresh whatever the view. A 1 marks the channel Open
            // on red, any other value Close on white.
            if (gIO.module.ID == "7046")
            {
                cmd = new CmdDebug("GetChWiringStatus");
                retVal = AOProtocol.GetChWiringStatus(gIO, ref cmd, ref lwiringValue, lWiring);
                if (retVal == 0)
                {
                    for (short i = 0; i < DOCh; i++)
                    {
                        if (lWiring[i] == 1)
                        {
                            lbOffline[i].Text = "Open";
                            lbOffline[i].BackColor = Color.Red;
                        }
                        else
                        {
                            lbOffline[i].Text = "Close";
                            lbOffline[i].BackColor = Color.White;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Shows the power-on pattern stored in the module on the checkboxes; on a failed read they
        /// are left unchanged.
        /// </summary>
        private void UpdatePO()
        {
            short retVal = 0;
            UInt32 lValue = 0;
            byte[] lDO = new byte[DOCh];
            CmdDebug cmd = new CmdDebug("GetDOPowerON");
            retVal = DIOProtocol.GetDOPowerON(gIO, ref cmd, ref lValue, lDO);
            if (retVal == 0)
            {
                for (short i = 0; i < DOCh; i++)
                {
                    if (lDO[i] == 1)
                        btnDO[i].Checked = true;
                    else
                        btnDO[i].Checked = false;
                }
            }
        }



        /// <summary>
        /// Output mask kept for offline operation, seeded in InitDO and updated by channel clicks
        /// when no protocol write happens.
        /// </summary>
        private UInt32 OffLineDO = 0;

        private short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }
        /// <summary>
        /// Packs doBit the same way as the click handler and stores it as the power-on value. The
        /// value is the last read or clicked DO state, not what the power-on view shows.
        /// </summary>
        private void btnPowerOn_Click(object sender, EventArgs e)
        {
            short retVal = 0;
            CmdDebug cmd = new CmdDebug("SetDO_PowerON");
            UInt32 doVal = 0;
            for (int i = 0; i < DOCh; i++)
            {
                doVal += (UInt32)(doBit[i] << i);
            }
            retVal = DIOProtocol.SetDOPowerON(gIO, ref cmd, doVal);
        }

        /// <summary>
        /// Same packing as Set Power On, sent as the safe value.
        /// </summary>
        private void btnSafeValue_Click(object sender, EventArgs e)
        {
            short retVal = 0;
            CmdDebug cmd = new CmdDebug("SetDO_SafeValue");
            UInt32 doVal = 0;
            for (int i = 0; i < DOCh; i++)
            {
                doVal += (UInt32)(doBit[i] << i);
            }
            retVal = DIOProtocol.SetSafeValue(gIO, ref cmd, doVal);

        }

        /// <summary>
        /// Unchecking disables power-on values; checking sends the current doBit mask as the
        /// power-on value.
        /// </summary>
        private void ckEnablePowerON_CheckStateChanged(object sender, EventArgs e)
        {
            if (activated)
            {
                if (!ckEnablePowerON.Checked)
                {
                    CmdDebug cmd = new CmdDebug("DisablePowerOnValue");
                    DIOProtocol.DisablePowerOnValue(gIO, ref cmd);
                }
                else
                {
                    CmdDebug cmd = new CmdDebug("SetPowerOnValue");
                    UInt32 doVal = 0;
                    for (int i = 0; i < DOCh; i++)
                    {
                        doVal += (UInt32)(doBit[i] << i);
                    }
                    DIOProtocol.SetDOPowerON(gIO, ref cmd, doVal);
                }
                // Reads the status back, so the checkbox and Set Power On show what the device
                // reports; activated is cleared meanwhile so this does not loop.
                Get8KDOPowerONStatus();
            }
        }

        /// <summary>
        /// Both combos share this handler, and both groups are always sent together, so changing
        /// one resends the other's current choice.
        /// </summary>
        private void SetPWMMode(Object sender, EventArgs e)
        {
            if (activated)
            {
                // SelectedIndex is -1 when a box has no selection; that group is sent as Normal.
                byte group0 = (byte)Math.Max(cboGroup0.SelectedIndex, 0);
                byte group1 = (byte)Math.Max(cboGroup1.SelectedIndex, 0);
                CmdDebug cmd = new CmdDebug("Set DO PWM Mode");
                Int16 retVal = DIOProtocol.SetDOPWMMode(gIO, ref cmd, group0, group1);
                if (retVal == 0)
                {
                    // Reads back after a successful set, so the combos show what the device holds.
                    GetPWMMode();
                }
            }
        }
        /// <summary>
        /// The combo index equals the mode number, since the items are listed [0] to [7] in order.
        /// activated is cleared while selecting, so SetPWMMode does not send the values back.
        /// </summary>
        private void GetPWMMode()
        {
            byte group0 = 0;
            byte group1 = 0;
            CmdDebug cmd = new CmdDebug("Get DO PWM Mode");
            Int16 retVal = DIOProtocol.GetDOPWMMode(gIO, ref cmd, ref group0, ref group1);
            if (retVal == 0)
            {
                activated = false;
                cboGroup0.SelectedIndex = group0;
                cboGroup1.SelectedIndex = group1;
                activated = true;
            }
        }
    }
}
