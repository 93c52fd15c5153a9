/*
 * Windows Forms dialog that configures and monitors one analog-input I/O module through a CIO
 * object. The constructor subscribes to EventCenter events and calls ConfigID. ConfigID branches
 * on module type, ID and firmware to fill the combo boxes, build the table of supported type
 * codes, and place AICtrl, alarm, CJC and offset controls on tab pages by index. Load saves and
 * reloads the UI text, reads the module configuration into the controls and sets the title. The
 * first Activated event starts RunMonitor, a loop on the UI thread that pumps messages with
 * DoEvents and passes type codes and readings between the child controls until runFlag is cleared.
 * The Set button packs the combo choices into one format byte, writes it with the type code and
 * reads the configuration back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
	/// <summary>
	/// Tab pages are addressed by index throughout, so the page order built in InitializeComponent
	/// must stay in step with the removals in ConfigID.
	/// </summary>
	public class frmRemote8KAI : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private TextBox txtDSub;
        private TabControl tabAI;
        private TabPage tbConfiguration;
        private Label lbDSub;
        private Button btnSetting;
        private CheckBox ckSoftWDT;
        private Label lbDataFormat;
        private ComboBox cboDataFormat;
        private Label lbFastMode;
        private ComboBox cboFastMode;
        private Label lbFilter;
        private ComboBox cboInputFilter;
        private Label lbTypeCode;
        private ComboBox cboTypeCode;
        private TabPage tbAI;
        private TabPage tabAlarm;
        private TabPage tbEvent;
        private CheckBox ckLogOption;
        private ListBox lstEvent;
        private Button btnSaveEvent;
        private Button btnClear;
        private TabPage tbAbout;
        private ListBox lstAbout;
        private Label lbSingleEnd;
        private StatusBar statusBar;
        private CheckBox ckSingleEnded;
        private Button btnExit;
        /// <summary>
        /// Name and version of the executing assembly, filled in the constructor and listed first
        /// on the About page by LoadVer.
        /// </summary>
        public string assemName = String.Empty;
        public string assemVer = String.Empty;

        /// <summary>
        /// Module handle shared with every child control. LoadConfig also writes the format byte
        /// and type code it reads back into its FF and TT fields.
        /// </summary>
        private CIO gIO;
        private AICtrl ai;
        private alarm8KCtrl alarm;
        private mCJCCtrl moduleCJC;
        private TemperOffsetCtrl temper;
        private ChCJCCtrl chCJC;

        /// <summary>
        /// Set from the constructor argument and passed to each child control. When true, it
        /// enables the 8017Z single-ended check box and lets the 8018/8018R branch create the
        /// channel CJC control whatever the firmware.
        /// </summary>
        private bool OfflineFlag = false;
        private bool frmActivated = false;

        /// <summary>
        /// Set on the first Activated event and cleared on Closing. It keeps RunMonitor from
        /// starting twice and gates both EventCenter handlers, so events raised before activation
        /// are dropped.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Loop condition for RunMonitor. It is cleared by Exit, by Closing, by a GetConfigInfo
        /// event or by an exception that escapes RunMonitor.
        /// </summary>
        private bool runFlag = false;

        /// <summary>
        /// Low two bits of the module format byte. LoadConfig seeds it, and RunMonitor passes it by
        /// reference to AICtrl.GetAIStatus on every pass.
        /// </summary>
        private short useDataFormat = 0;

        /// <summary>
        /// Type code of each channel or, when multiTypeCode is false, the single module-wide code
        /// in index 0. ConfigID may replace the initial 256-byte array, and RunMonitor replaces it
        /// with each AICtrl.UpdateAI result.
        /// </summary>
        private byte[] useChannelTypeCode = new byte[256];
        /// <summary>
        /// Codes offered to AICtrl for the current model and firmware, built by ConfigID in list
        /// order. Where the type-code combo is shown, it carries the same codes in the same order.
        /// </summary>
        private byte[] supportChannelTypeCode = new byte[256];
        /// <summary>
        /// True when each channel has its own type code, edited inside AICtrl. False when one code
        /// for the whole module is chosen in cboTypeCode, which LoadConfig then matches and
        /// btnSetting reads.
        /// </summary>
        private bool multiTypeCode = false;
        private bool supportModuleTypeCode = false;
        /// <summary>
        /// Cleared for 8019 modules below firmware 0xB207 and for PAC modules, which list no filter.
        /// It decides whether LoadConfig sets the filter combo.
        /// </summary>
        private bool hasFilter = true;
        /// <summary>
        /// Per-channel buffers sized from aiCh when RunMonitor starts. AICtrl.GetAIStatus fills
        /// them and alarm8KCtrl reads them in the same pass.
        /// </summary>
        private byte[] channelEnableBit;
        private short[] hArray;
        private float[] fArray;

        /// <summary>
        /// Set by GetSingleMode from the module's reply and passed to AICtrl.UpdateUI.
        /// </summary>
        private bool isSingleEnded;

		/// <summary>
		/// Order matters here. The handlers are attached before any control exists but stay inert
		/// until activated is set. ConfigID must follow InitializeComponent because it fills and
		/// removes the controls that method creates. Load later relies on the flags ConfigID sets.
		/// </summary>
		public frmRemote8KAI(CIO io, Boolean ifOffline)
		{
            gIO = io;
            OfflineFlag = ifOffline;

            // Name and version come from the assembly that contains this form.
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = assem.GetName();
            this.assemName = assemblyName.Name;
            this.assemVer = assemblyName.Version.ToString();

            EventCenter.doConfigEvent   += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);

            InitializeComponent();

            ConfigID();
		}
		/// <summary>
		/// 在运行前使用的所有资源清理函数。
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The five pages are added to tabAI in the order Configuration, AI,
        /// DO/Alarm, Event Log, About, giving indexes 0 to 4, which ConfigID depends on. The Event
        /// Log page is also found later by its Name, tbEvent. Several Configuration-page controls
        /// start hidden, and ConfigID shows them per model.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemote8KAI));
            this.txtDSub = new System.Windows.Forms.TextBox();
            this.tabAI = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.lbDSub = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.ckSoftWDT = new System.Windows.Forms.CheckBox();
            this.lbDataFormat = new System.Windows.Forms.Label();
            this.cboDataFormat = new System.Windows.Forms.ComboBox();
            this.lbFastMode = new System.Windows.Forms.Label();
            this.cboFastMode = new System.Windows.Forms.ComboBox();
            this.lbFilter = new System.Windows.Forms.Label();
            this.cboInputFilter = new System.Windows.Forms.ComboBox();
            this.lbTypeCode = new System.Windows.Forms.Label();
            this.cboTypeCode = new System.Windows.Forms.ComboBox();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.tabAlarm = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.lbSingleEnd = new System.Windows.Forms.Label();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.ckSingleEnded = new System.Windows.Forms.CheckBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.tabAI.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDSub
            // 
            this.txtDSub.Location = new System.Drawing.Point(114, 313);
            this.txtDSub.Name = "txtDSub";
            this.txtDSub.Size = new System.Drawing.Size(94, 23);
            this.txtDSub.TabIndex = 112;
            this.txtDSub.Text = "0";
            this.txtDSub.Visible = false;
            // 
            // tabAI
            // 
            this.tabAI.Controls.Add(this.tbConfiguration);
            this.tabAI.Controls.Add(this.tbAI);
            this.tabAI.Controls.Add(this.tabAlarm);
            this.tabAI.Controls.Add(this.tbEvent);
            this.tabAI.Controls.Add(this.tbAbout);
            this.tabAI.Location = new System.Drawing.Point(1, 1);
            this.tabAI.Name = "tabAI";
            this.tabAI.SelectedIndex = 0;
            this.tabAI.Size = new System.Drawing.Size(554, 386);
            this.tabAI.TabIndex = 60;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.txtDSub);
            this.tbConfiguration.Controls.Add(this.lbDSub);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Controls.Add(this.ckSoftWDT);
            this.tbConfiguration.Controls.Add(this.lbDataFormat);
            this.tbConfiguration.Controls.Add(this.cboDataFormat);
            this.tbConfiguration.Controls.Add(this.lbFastMode);
            this.tbConfiguration.Controls.Add(this.cboFastMode);
            this.tbConfiguration.Controls.Add(this.lbFilter);
            this.tbConfiguration.Controls.Add(this.cboInputFilter);
            this.tbConfiguration.Controls.Add(this.lbTypeCode);
            this.tbConfiguration.Controls.Add(this.cboTypeCode);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(546, 357);
            this.tbConfiguration.Text = "Configuration";
            // 
            // lbDSub
            // 
            this.lbDSub.Location = new System.Drawing.Point(8, 313);
            this.lbDSub.Name = "lbDSub";
            this.lbDSub.Size = new System.Drawing.Size(109, 19);
            this.lbDSub.Text = "DSub Connector";
            this.lbDSub.Visible = false;
            // 
            // btnSetting
            // 
            this.btnSetting.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnSetting.Location = new System.Drawing.Point(27, 147);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(234, 27);
            this.btnSetting.TabIndex = 106;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // ckSoftWDT
            // 
            this.ckSoftWDT.Location = new System.Drawing.Point(7, 288);
            this.ckSoftWDT.Name = "ckSoftWDT";
            this.ckSoftWDT.Size = new System.Drawing.Size(292, 22);
            this.ckSoftWDT.TabIndex = 101;
            this.ckSoftWDT.Text = "Enable Check Command Received Timeout";
            this.ckSoftWDT.Visible = false;
            // 
            // lbDataFormat
            // 
            this.lbDataFormat.Location = new System.Drawing.Point(20, 24);
            this.lbDataFormat.Name = "lbDataFormat";
            this.lbDataFormat.Size = new System.Drawing.Size(90, 16);
            this.lbDataFormat.Text = "Data Format";
            // 
            // cboDataFormat
            // 
            this.cboDataFormat.Location = new System.Drawing.Point(137, 19);
            this.cboDataFormat.Name = "cboDataFormat";
            this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
            this.cboDataFormat.TabIndex = 78;
            // 
            // lbFastMode
            // 
            this.lbFastMode.Location = new System.Drawing.Point(19, 101);
            this.lbFastMode.Name = "lbFastMode";
            this.lbFastMode.Size = new System.Drawing.Size(110, 16);
            this.lbFastMode.Text = "Fast Mode";
            // 
            // cboFastMode
            // 
            this.cboFastMode.Location = new System.Drawing.Point(136, 96);
            this.cboFastMode.Name = "cboFastMode";
            this.cboFastMode.Size = new System.Drawing.Size(124, 23);
            this.cboFastMode.TabIndex = 75;
            // 
            // lbFilter
            // 
            this.lbFilter.Location = new System.Drawing.Point(19, 50);
            this.lbFilter.Name = "lbFilter";
            this.lbFilter.Size = new System.Drawing.Size(110, 16);
            this.lbFilter.Text = "60/50 Hz";
            // 
            // cboInputFilter
            // 
            this.cboInputFilter.Location = new System.Drawing.Point(136, 45);
            this.cboInputFilter.Name = "cboInputFilter";
            this.cboInputFilter.Size = new System.Drawing.Size(124, 23);
            this.cboInputFilter.TabIndex = 72;
            // 
            // lbTypeCode
            // 
            this.lbTypeCode.Location = new System.Drawing.Point(19, 75);
            this.lbTypeCode.Name = "lbTypeCode";
            this.lbTypeCode.Size = new System.Drawing.Size(76, 16);
            this.lbTypeCode.Text = "Type Code";
            // 
            // cboTypeCode
            // 
            this.cboTypeCode.Location = new System.Drawing.Point(136, 70);
            this.cboTypeCode.Name = "cboTypeCode";
            this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
            this.cboTypeCode.TabIndex = 69;
            // 
            // tbAI
            // 
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(546, 357);
            this.tbAI.Text = "AI";
            // 
            // tabAlarm
            // 
            this.tabAlarm.Location = new System.Drawing.Point(4, 25);
            this.tabAlarm.Name = "tabAlarm";
            this.tabAlarm.Size = new System.Drawing.Size(546, 357);
            this.tabAlarm.Text = "DO/Alarm";
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(546, 357);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(315, 283);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 110;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(539, 258);
            this.lstEvent.TabIndex = 109;
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 281);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            this.btnSaveEvent.TabIndex = 108;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(198, 280);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(546, 357);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(8, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(535, 338);
            this.lstAbout.TabIndex = 0;
            // 
            // lbSingleEnd
            // 
            this.lbSingleEnd.Location = new System.Drawing.Point(248, 396);
            this.lbSingleEnd.Name = "lbSingleEnd";
            this.lbSingleEnd.Size = new System.Drawing.Size(108, 20);
            this.lbSingleEnd.Text = "SingleEnd";
            this.lbSingleEnd.Visible = false;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 431);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(557, 24);
            this.statusBar.ParentChanged += new System.EventHandler(this.statusBar_ParentChanged);
            // 
            // ckSingleEnded
            // 
            this.ckSingleEnded.Location = new System.Drawing.Point(86, 395);
            this.ckSingleEnded.Name = "ckSingleEnded";
            this.ckSingleEnded.Size = new System.Drawing.Size(138, 22);
            this.ckSingleEnded.TabIndex = 61;
            this.ckSingleEnded.Text = "Enable SingleEnded";
            this.ckSingleEnded.Visible = false;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(6, 393);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(74, 24);
            this.btnExit.TabIndex = 59;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmRemote8KAI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(557, 455);
            this.Controls.Add(this.tabAI);
            this.Controls.Add(this.lbSingleEnd);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.ckSingleEnded);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRemote8KAI";
            this.Text = "frmRemote8KAI";
            this.Load += new System.EventHandler(this.frmRemote8KAI_Load);
            this.Activated += new System.EventHandler(this.frmRemote8KAI_Activated);
            this.Click += new System.EventHandler(this.frmRemote8KAI_Click);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRemote8KAI_Closing);
            this.tabAI.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs once from the constructor, and the first matching branch wins. IDs containing "15"
        /// are therefore handled before the exact 8013, 8017 and 8018/8019 tests, and an ID
        /// matching none of them gets no AICtrl or alarm control. Each branch sets multiTypeCode
        /// and the supported-code table before constructing AICtrl, because both are passed into
        /// its constructor.
        /// </summary>
        private void ConfigID()
        {
            if (gIO.module.moduleType == (int)DefValue.MODULE8K_TYPE.PAC)
            {
                // Event Log (index 3) is removed before Configuration (index 0). Removing 0 first
                // would shift Event Log to index 2, and the second call would then drop DO/Alarm
                // instead. What remains is AI, DO/Alarm, About, so the controls below go to pages
                // 0 and 1.
                tabAI.TabPages.RemoveAt(3);
                tabAI.TabPages.RemoveAt(0);

                // PAC modules use per-channel codes 5 through 9, stored in slots 0 to 4 by
                // subtracting 5. LoadConfig skips the data format for them because the module type
                // is not IO, and skips the filter because hasFilter is false.
                supportModuleTypeCode = false;
                multiTypeCode = true;
                hasFilter = false;
                supportChannelTypeCode = new byte[0x05];
                for (byte index = 5; index <= 9; index++)
                {
                    supportChannelTypeCode[index - 5] = index;
                }
                // The true argument marks per-channel codes, matching multiTypeCode.
                ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode, useChannelTypeCode);
                tabAI.TabPages[0].Controls.Add(ai);

                alarm = new alarm8KCtrl(gIO);
                tabAI.TabPages[1].Controls.Add(alarm);
            }
            else
            {
                // Fast mode is offered when the ID contains F, R, A5 or 8017; otherwise the combo
                // and its label are hidden. The 8018/8019 branch hides them again regardless of
                // this test.
                if ((ID.IndexOf("F") >= 0) || (ID.IndexOf("R") >= 0) || (ID.IndexOf("A5") >= 0) || (ID.IndexOf("8017") >= 0))
                {
                    cboFastMode.Enabled = true;
                }
                else
                {
                    cboFastMode.Visible = false;
                    lbFastMode.Visible = false;
                    cboFastMode.Enabled = false;
                }

                // IDs containing "15" take per-channel codes, and firmware sets the list length.
                // Firmware 0xB209 or later adds six RTD codes after the base run. 0xA209 to
                // 0xB208, and also firmware 0, add four. 0xA100 to 0xA208 add two, and anything
                // lower keeps only the shorter run.
                if (ID.IndexOf("15") >= 0)//8B
                {
                    supportModuleTypeCode = false;
                    multiTypeCode = true;

                    // One slot per channel, sized from the current channel count.
                    useChannelTypeCode = new byte[AICh];

                    cboInputFilter.Items.Add("60Hz");
                    cboInputFilter.Items.Add("50Hz");

                    if (Firmware >= 0xB209)
                    {
                        supportChannelTypeCode = new byte[0x16];
                        // Each code is stored at its offset from mVpmDxx_I, so the run fills the
                        // array from slot 0. The fixed RTD entries start at slot 0x10 after it.
                        for (byte index = (byte)A8.mVpmDxx_I; index <= (byte)A8.mVxx_Ix; index++)
                        {
                            supportChannelTypeCode[index - (byte)A8.mVpmDxx_I] = index;
                        }

                        supportChannelTypeCode[0x10] = (byte)MTC.tcPtRTD_JPT672;
                        supportChannelTypeCode[0x11] = (byte)MTC.tcPtRTD_JPT673;
                        supportChannelTypeCode[0x12] = (byte)MTC.tcPtRTD_Cu53904;
                        supportChannelTypeCode[0x13] = (byte)MTC.tcPtRTD_Cu1000a385;
                        supportChannelTypeCode[0x14] = (byte)MTC.tcPtRTD_Cu1000b1728;
                        supportChannelTypeCode[0x15] = (byte)MTC.tcPtRTD_Cu1000e3851;
                    }
                    else if ((Firmware >= 0xA209 && Firmware < 0xB209) || Firmware == 0)
                    {
                        supportChannelTypeCode = new byte[0x14];
                        for (byte index = (byte)A8.mVpmDxx_I; index <= (byte)A8.mVxx_Ix; index++)
                        {
                            supportChannelTypeCode[index - (byte)A8.mVpmDxx_I] = index;
                        }
                        supportChannelTypeCode[0x10] = (byte)MTC.tcPtRTD_JPT672;
                        supportChannelTypeCode[0x11] = (byte)MTC.tcPtRTD_JPT673;
                        supportChannelTypeCode[0x12] = (byte)MTC.tcPtRTD_Cu53904;
                        supportChannelTypeCode[0x13] = (byte)MTC.tcPtRTD_Cu1000a385;
                    }
                    else if (Firmware >= 0xA100 && Firmware < 0xA209)
                    {
                        supportChannelTypeCode = new byte[0x12];
                        for (byte index = (byte)A8.mVpmDxx_I; index <= (byte)A8.mVxx_Ix; index++)
                        {
                            supportChannelTypeCode[index - (byte)A8.mVpmDxx_I] = index;
                        }
                        supportChannelTypeCode[0x10] = (byte)MTC.tcPtRTD_JPT672;
                        supportChannelTypeCode[0x11] = (byte)MTC.tcPtRTD_JPT673;
                    }
                    else if (Firmware < 0xA100)
                    {
                        // Below firmware 0xA100, only the run up to mTD5_Ix is listed.
                        supportChannelTypeCode = new byte[0x0E];
                        for (byte index = (byte)A8.mVpmDxx_I; index <= (byte)A8.mTD5_Ix; index++)
                        {
                            supportChannelTypeCode[index - (byte)A8.mVpmDxx_I] = index;
                        }
                    }

                    cboTypeCode.Visible = false;
                    lbTypeCode.Visible = false;

                    // Format strings 0, 1 and 3 are added and string 2 is skipped, so combo index
                    // 2 stands for format value 3. LoadConfig and btnSetting apply the same
                    // mapping between index 2 and value 3.
                    for (int count = 0; count < 0x4; count++)
                    {
                        if (count != 2)
                            cboDataFormat.Items.Add(Var.formatString[count]);
                    }

                    ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode, useChannelTypeCode);
                    tabAI.TabPages[1].Controls.Add(ai);
                    // The offset control goes on the same page, starting 10 pixels before the
                    // right edge of the AICtrl.
                    ai.Top = 10;

                    temper = new TemperOffsetCtrl(gIO, OfflineFlag);
                    tabAI.TabPages[1].Controls.Add(temper);
                    temper.Location = new Point(ai.Left + ai.Width - 10, 0);

                    alarm = new alarm8KCtrl(gIO);
                    tabAI.TabPages[2].Controls.Add(alarm);
                }
                else if (ID == "8013")
                {
                    // 8013 uses one code for the whole module. multiTypeCode keeps its default
                    // false, the combo lists the codes, and LoadConfig selects the entry matching
                    // the module's TT.
                    supportModuleTypeCode = true;

                    cboInputFilter.Items.Add("60Hz");
                    cboInputFilter.Items.Add("50Hz");

                    for (int count = 0; count < 0x4; count++)
                    {
                        if (count != 2)
                            cboDataFormat.Items.Add(Var.formatString[count]);
                    }

                    // One slot, written by LoadConfig with the module's current code.
                    useChannelTypeCode = new byte[0x01];
                    for (int count = (int)M2.rDTB_TC_J; count <= (int)M2.rD2_TC_T; count++)
                    {
                        // Each entry must start with "[" and two hex digits, because LoadConfig
                        // and btnSetting parse characters 1 and 2 back as a hex code. An entry
                        // beginning "[1A]" parses to 0x1A, which is 26.
                        cboTypeCode.Items.Add("[" + Utility.Hex(count, 2) + "] " + Var.gsRangeCode[count]);
                    }

                    // Slots 0-10 take the run from rDTB_TC_J to rD2_TC_T; the last branch sizes
                    // the array to exactly that run. Firmware 0xB103 and 0xB104 add four R_TEN codes
                    // in slots 11-14, and 0xB105 or later adds a fifth in slot 15. The combo gets
                    // the same codes in the same order.
                    if (Firmware >= 0xB105)
                    {
                        supportChannelTypeCode = new byte[16];
                        for (byte tc = (byte)M2.rDTB_TC_J; tc <= (byte)M2.rD2_TC_T; tc++)
                        {
                            supportChannelTypeCode[tc - (byte)M2.rDTB_TC_J] = tc;
                        }
                        supportChannelTypeCode[11] = (byte)M2.R_TEN_TC_J;
                        supportChannelTypeCode[12] = (byte)M2.R_TEN_TC_K;
                        supportChannelTypeCode[13] = (byte)M2.R_TEN_TC_T;
                        supportChannelTypeCode[14] = (byte)M2.R_TEN_TC_E;
                        supportChannelTypeCode[15] = (byte)M2.R_TEN_TC_R;
                        cboTypeCode.Items.Add("[" + Utility.Hex((int)M2.R_TEN_TC_J, 2) + "] " + Var.gsRangeCode[(int)M2.R_TEN_TC_J]);
                        cboTypeCode.Items.Add("[" + Utility.Hex((int)M2.R_TEN_TC_K, 2) + "] " + Var.gsRangeCode[(int)M2.R_TEN_TC_K]);
                        cboTypeCode.Items.Add("[" + Utility.Hex((int)M2.R_TEN_TC_T, 2) + "] " + Var.gsRangeCode[(int)M2.R_TEN_TC_T]);
                        cboTypeCode.Items.Add("[" + Utility.Hex((int)M2.R_TEN_TC_E, 2) + "] " + Var.gsRangeCode[(int)M2.R_TEN_TC_E]);
                        cboTypeCode.Items.Add("[" + Utility.Hex((int)M2.R_TEN_TC_R, 2) + "] " + Var.gsRangeCode[(int)M2.R_TEN_TC_R]);

                    }
                    else if (Firmware >= 0xB103 && Firmware < 0xB105)
                    {
                        supportChannelTypeCode = new byte[15];
                        for (byte tc = (byte)M2.rDTB_TC_J; tc <= (byte)M2.rD2_TC_T; tc++)
                        {
                            supportChannelTypeCode[tc - (byte)M2.rDTB_TC_J] = tc;
                        }
                        supportChannelTypeCode[11] = (byte)M2.R_TEN_TC_J;
                        supportChannelTypeCode[12] = (byte)M2.R_TEN_TC_K;
                        supportChannelTypeCode[13] = (byte)M2.R_TEN_TC_T;
                        supportChannelTypeCode[14] = (byte)M2.R_TEN_TC_E;
                        cboTypeCode.Items.Add("[" + Utility.Hex((int)M2.R_TEN_TC_J, 2) + "] " + Var.gsRangeCode[(int)M2.R_TEN_TC_J]);
                        cboTypeCode.Items.Add("[" + Utility.Hex((int)M2.R_TEN_TC_K, 2) + "] " + Var.gsRangeCode[(int)M2.R_TEN_TC_K]);
                        cboTypeCode.Items.Add("[" + Utility.Hex((int)M2.R_TEN_TC_T, 2) + "] " + Var.gsRangeCode[(int)M2.R_TEN_TC_T]);
                        cboTypeCode.Items.Add("[" + Utility.Hex((int)M2.R_TEN_TC_E, 2) + "] " + Var.gsRangeCode[(int)M2.R_TEN_TC_E]);
                    }
                    else
                    {
                        supportChannelTypeCode = new byte[11];
                        for (byte tc = (byte)M2.rDTB_TC_J; tc <= (byte)M2.rD2_TC_T; tc++)
                        {
                            supportChannelTypeCode[tc - (byte)M2.rDTB_TC_J] = tc;
                        }
                    }
                    // false here because the module has one code, set through cboTypeCode rather
                    // than per channel.
                    ai = new AICtrl(gIO, OfflineFlag, false, supportChannelTypeCode, useChannelTypeCode);
                    tabAI.TabPages[1].Controls.Add(ai);

                    alarm = new alarm8KCtrl(gIO);
                    tabAI.TabPages[2].Controls.Add(alarm);

                }
                else if ((gIO.module.ID == "8017") || (gIO.module.ID == "8017R") || (gIO.module.ID == "8017RC") || (gIO.module.ID == "8017Z"))
                {
                    // 8017 models offer only format strings 0 and 1, so the combo index equals the
                    // format value.
                    for (int count = 0; count < 0x2; count++)
                    {
                        cboDataFormat.Items.Add(Var.formatString[count]);
                    }

                    cboInputFilter.Items.Add("60Hz");
                    cboInputFilter.Items.Add("50Hz");

                    // Index 0 maps to the 0x20 bit being clear and index 1 to it being set, both
                    // in LoadConfig and in btnSetting.
                    cboFastMode.Items.Add("Normal Mode");
                    cboFastMode.Items.Add("Fast Mode");

                    // 8017Z takes per-channel codes 7 through 13 in slots 0 to 6 plus code 26 in
                    // slot 7, and shows the single-ended controls.
                    if (ID == "8017Z")
                    {
                        supportModuleTypeCode = false;
                        multiTypeCode = true;

                        supportChannelTypeCode = new byte[8];
                        for (byte chType = 7; chType <= 13; chType++)
                        {
                            supportChannelTypeCode[chType - 7] = chType;
                        }
                        supportChannelTypeCode[7] = 26;
                        ckSingleEnded.Visible = true;
                        lbSingleEnd.Visible = true;

                        if (ID == "7017Z")
                        {
                            ckSingleEnded.Enabled = true;
                        }
                        else
                        {
                            // Within this branch the check box is editable only offline; online it
                            // only shows the mode read by GetSingleMode.
                            if (OfflineFlag)
                                ckSingleEnded.Enabled = true;
                            else
                                ckSingleEnded.Enabled = false;
                        }
                        // Must run before the array below: it reads the mode and sets the module's
                        // aiCh, which AICh and RunMonitor's buffers depend on.
                        GetSingleMode();

                        ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode, useChannelTypeCode);
                        tabAI.TabPages[1].Controls.Add(ai);

                        useChannelTypeCode = new byte[AICh];
                        // Calls ai.UpdateUI, so it must follow the AICtrl construction above.
                        UpdateSingleEndedUI();
                    }
                    else
                    {
                        // Other 8017 models use one module-wide code chosen from the combo. The ID
                        // picks the list, tested in this order: IDs containing C, then ML or E5,
                        // then A5, then firmware alone. Where firmware 0 is tested, it takes the
                        // same list as the newest firmware.
                        supportModuleTypeCode = true;
                        if (ID.IndexOf("C") >= 0)
                        {
                            if (Firmware >= 0xB202 || Firmware == 0)
                            {
                                supportChannelTypeCode = new byte[0x03];
                                supportChannelTypeCode[0] = (byte)M7.mVxAH05;
                                supportChannelTypeCode[1] = (byte)M7.mVuEz2550;
                                supportChannelTypeCode[2] = (byte)M7.mmAEPz2550;
                                cboTypeCode.Items.Add("[" + Utility.Hex((byte)M7.mVxAH05, 2) + "] " + Var.gsRangeCode[(int)M7.mVxAH05]);
                                cboTypeCode.Items.Add("[" + Utility.Hex((byte)M7.mVuEz2550, 2) + "] " + Var.gsRangeCode[(int)M7.mVuEz2550]);
                                cboTypeCode.Items.Add("[" + Utility.Hex((byte)M7.mmAEPz2550, 2) + "] " + Var.gsRangeCode[(int)M7.mmAEPz2550]);
                            }
                            else
                            {
                                supportChannelTypeCode = new byte[0x01];
                                supportChannelTypeCode[0] = (byte)M7.mVuEz2550;
                                cboTypeCode.Items.Add("[" + Utility.Hex((byte)M7.mVuEz2550, 2) + "] " + Var.gsRangeCode[(int)M7.mVuEz2550]);
                            }
                        }
                        else if (ID.IndexOf("ML") >= 0 || ID.IndexOf("E5") >= 0)
                        {
                            if (Firmware >= 0xB108 || Firmware == 0)
                            {
                                supportChannelTypeCode = new byte[0x02];
                                supportChannelTypeCode[0] = (byte)M7.mVxML_0100;//not support 0-500mv
                                supportChannelTypeCode[1] = (byte)M7.mVxML_1524;
                                cboTypeCode.Items.Add("[" + Utility.Hex((byte)M7.mVxML_0100, 2) + "] " + Var.gsRangeCode[(int)M7.mVxML_0100]);
                                cboTypeCode.Items.Add("[" + Utility.Hex((byte)M7.mVxML_1524, 2) + "] " + Var.gsRangeCode[(int)M7.mVxML_1524]);

                            }
                            else
                            {
                                supportChannelTypeCode = new byte[0x02];
                                supportChannelTypeCode[0] = (byte)M7.mVxML_1524;
                                supportChannelTypeCode[1] = (byte)M7.mVxML_0524;
                                for (byte chType = (byte)M7.mVxML_1524; chType <= (byte)M7.mVxML_0524; chType++)
                                {
                                    cboTypeCode.Items.Add("[" + Utility.Hex(chType, 2) + "] " + Var.gsRangeCode[chType]);
                                }
                            }
                        }
                        else if (ID.IndexOf("A5") >= 0)
                        {
                            supportChannelTypeCode = new byte[0x02];
                            supportChannelTypeCode[0] = (byte)M7.mVxML_1524;
                            supportChannelTypeCode[1] = (byte)M7.mVxML_0524;
                            for (byte chType = (byte)M7.mVxML_1524; chType <= (byte)M7.mVxML_0524; chType++)
                            {
                                cboTypeCode.Items.Add("[" + Utility.Hex(chType, 2) + "] " + Var.gsRangeCode[chType]);
                            }
                        }
                        else if (Firmware >= 0xB202)
                        {
                            // Firmware 0xB202 or later lists codes 7 through 13 in slots 0 to 6
                            // and 26 in slot 7, with combo entries in the same order. Older
                            // firmware lists only codes 8 through 13, in slots 0 to 5.
                            supportChannelTypeCode = new byte[0x08];
                            for (byte chType = 7; chType <= 13; chType++)
                            {
                                supportChannelTypeCode[chType - 7] = chType;
                            }
                            supportChannelTypeCode[7] = 26;
                            for (byte chType = 7; chType <= 13; chType++)
                            {
                                cboTypeCode.Items.Add("[" + Utility.Hex(chType, 2) + "] " + Var.gsRangeCode[chType]);
                            }
                            cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
                        }
                        else
                        {
                            supportChannelTypeCode = new byte[0x06];
                            for (byte chType = 8; chType <= 13; chType++)
                            {
                                supportChannelTypeCode[chType - 8] = chType;
                            }
                            for (byte chType = 8; chType <= 13; chType++)
                            {
                                cboTypeCode.Items.Add("[" + Utility.Hex(chType, 2) + "] " + Var.gsRangeCode[chType]);
                            }
                        }

                        ai = new AICtrl(gIO, OfflineFlag, false, supportChannelTypeCode, useChannelTypeCode);
                        tabAI.TabPages[1].Controls.Add(ai);
                    }

                    alarm = new alarm8KCtrl(gIO);
                    tabAI.TabPages[2].Controls.Add(alarm);

                }
                else if ((gIO.module.ID == "8018") || (gIO.module.ID == "8018R") || (gIO.module.ID == "8018P") || (gIO.module.ID == "8018Z") ||(gIO.module.ID == "8019R")|| (gIO.module.ID == "8019")||(gIO.module.ID == "8019Z"))
                {
                    // This family never shows fast mode, so its controls are hidden even when the
                    // earlier ID test enabled them.
                    cboFastMode.Visible = false;
                    lbFastMode.Visible = false;

                    for (int count = 0; count < 0x2; count++)
                    {
                        cboDataFormat.Items.Add(Var.formatString[count]);
                    }

                    cboInputFilter.Items.Add("60Hz");
                    cboInputFilter.Items.Add("50Hz");
                    cboInputFilter.Visible = true;

                    // 8018Z, 8018P and every 8019 variant take per-channel codes. The remaining
                    // 8018 and 8018R use one module-wide code from the combo.
                    if ((ID.IndexOf("18Z") >= 0) || (ID.IndexOf("19") >= 0) || (ID == "8018P"))
                    {
                        supportModuleTypeCode = false;
                        multiTypeCode = true;

                        if (ID.IndexOf("18") >= 0)
                        {
                            if (Firmware >= 0xB305 || Firmware == 0)
                            {
                                // Slots 0 up to tc_R_310C take their own code, and the run from
                                // tc_N_500C is packed from slot 8, so codes between the two runs
                                // are not listed. Below firmware 0xB305 (other than 0), the TCC
                                // names are used and the second run is packed from slot 7.
                                supportChannelTypeCode = new byte[0x15];
                                for (int index = 0; index <= (byte)TCN.tc_R_310C; index++)
                                {
                                    supportChannelTypeCode[index] = (byte)index;
                                }

                                for (int index = (int)TCN.tc_N_500C; index <= (byte)TCN.tc_A1_C2_400C; index++)
                                {
                                    supportChannelTypeCode[index - (int)TCN.tc_N_500C + 8] = (byte)index;
                                }
                            }
                            else
                            {
                                supportChannelTypeCode = new byte[0x13];
                                for (int index = 0; index <= (byte)TCC.tc_R_1750C; index++)
                                {
                                    supportChannelTypeCode[index] = (byte)index;
                                }
                                for (int index = (int)TCC.tc_N_1300C; index <= (byte)TCC.tc_A1_C2_0100C; index++)
                                {
                                    supportChannelTypeCode[index - (int)TCC.tc_N_1300C + 7] = (byte)index;
                                }
                            }

                            // Both CJC controls sit next to the AICtrl. The channel one starts 10
                            // pixels before its right edge, and the module one starts at its
                            // bottom edge.
                            ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportChannelTypeCode, useChannelTypeCode);
                            tabAI.TabPages[1].Controls.Add(ai);
                            ai.Top = 10;

                            chCJC = new ChCJCCtrl(gIO, OfflineFlag);
                            tabAI.TabPages[1].Controls.Add(chCJC);
                            chCJC.Location = new Point(ai.Left + ai.Width - 10, 0);

                            moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                            tabAI.TabPages[1].Controls.Add(moduleCJC);
                            moduleCJC.Location = new Point(ai.Left, ai.Top + ai.Height);

                        }
                        else//8019R
                        {

                            // 8019 variants on firmware 0xB207 or later, or firmware 0, list every
                            // code from 0 through mVxR_1000C, each in its own slot. Older firmware
                            // lists codes up to mVxR_1750C, then packs the run from mVxJ_1300C to
                            // mAI_0500C starting at slot 7.
                            if (Firmware >= 0xB207 || Firmware == 0)
                            {
                                supportChannelTypeCode = new byte[0x1B];
                                for (int index = 0; index <= (byte)M9.mVxR_1000C; index++)
                                {
                                    supportChannelTypeCode[index] = (byte)index;
                                }
                            }
                            else
                            {
                                supportChannelTypeCode = new byte[0x19];
                                for (int index = 0; index <= (byte)M9Old.mVxR_1750C; index++)
                                {
                                    supportChannelTypeCode[index] = (byte)index;
                                }
                                for(int index = (int)M9Old.mVxJ_1300C;index <= (byte)M9Old.mAI_0500C;index++)
                                {
                                    supportChannelTypeCode[index - (int)M9Old.mVxJ_1300C +7] = (byte)index;
                                }
                            }

                            ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportChannelTypeCode, useChannelTypeCode);
                            tabAI.TabPages[1].Controls.Add(ai);
                            ai.Top = 10;

                            chCJC = new ChCJCCtrl(gIO, OfflineFlag);
                            tabAI.TabPages[1].Controls.Add(chCJC);
                            chCJC.Location = new Point(ai.Left + ai.Width - 10, 0);


                            // The offset control is placed right of the channel CJC control, so
                            // chCJC must be created and positioned first.
                            temper = new TemperOffsetCtrl(gIO, OfflineFlag);
                            tabAI.TabPages[1].Controls.Add(temper);
                            temper.Location = new Point(chCJC.Left + chCJC.Width, 0);

                            moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                            tabAI.TabPages[1].Controls.Add(moduleCJC);
                            moduleCJC.Location = new Point(ai.Left, ai.Top + ai.Height);

                            // Below firmware 0xB207 the filter is hidden. With hasFilter false,
                            // LoadConfig also leaves the filter combo unselected.
                            if (Firmware >= 0xB207)
                            {
                                hasFilter = true;
                            }
                            else
                            {
                                hasFilter = false;
                            }
                            lbFilter.Visible = hasFilter;
                            cboInputFilter.Visible = hasFilter;
                        }
                    }
                    else
                    {
                        // 8018 and 8018R use one code for the module. Slot 0 is seeded from
                        // whatever TT gIO holds when the form is built, and LoadConfig rewrites it
                        // after reading the module.
                        supportModuleTypeCode = true;
                        multiTypeCode = false;
                        useChannelTypeCode = new byte[1];
                        useChannelTypeCode[0] = (byte)gIO.TT;

                        // Codes up to tc_R_310C are stored and listed with their own value as
                        // index. The run from tc_N_500C through 22 is packed from slot 8, and code
                        // 26 goes to slot 17 and last in the combo. Older firmware uses the TCC
                        // names, packs the second run from slot 7 and has no 26.
                        if (Firmware >= 0xB305)
                        {
                            supportChannelTypeCode = new byte[0x12];
                            for (int count = (int)TCN.tc_J_500C; count <= (int)TCN.tc_R_310C; count++)
                            {
                                supportChannelTypeCode[count] = (byte)count;
                                cboTypeCode.Items.Add("[" + Utility.Hex(count, 2) + "] " + Var.gsRangeCode[count]);
                            }

                            for (int count = (int)TCN.tc_N_500C; count <= 22; count++)
                            {
                                supportChannelTypeCode[count - (int)TCN.tc_N_500C + 8] = (byte)count;
                                cboTypeCode.Items.Add("[" + Utility.Hex(count, 2) + "] " + Var.gsRangeCode[count]);
                            }

                            supportChannelTypeCode[17] = 26;
                            cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
                        }
                        else
                        {
                            supportChannelTypeCode = new byte[0x10];
                            for (int count = (int)TCC.tc_J_500C; count <= (int)TCC.tc_R_1750C; count++)
                            {
                                supportChannelTypeCode[count] = (byte)count;
                                cboTypeCode.Items.Add("[" + Utility.Hex(count, 2) + "] " + Var.gsRangeCode[count]);
                            }

                            for (int count = (int)TCC.tc_N_1300C; count <= 22; count++)
                            {
                                supportChannelTypeCode[count - (int)TCC.tc_N_1300C + 7] = (byte)count;
                                cboTypeCode.Items.Add("[" + Utility.Hex(count, 2) + "] " + Var.gsRangeCode[count]);
                            }
                        }

                        ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportChannelTypeCode, useChannelTypeCode);
                        tabAI.TabPages[1].Controls.Add(ai);
                        ai.Top = 10;

                        // The channel CJC control exists only on firmware 0xB202 or later, or
                        // offline. RunMonitor must not touch it otherwise.
                        if (Firmware >= 0xB202 || OfflineFlag)
                        {
                            chCJC = new ChCJCCtrl(gIO, OfflineFlag);
                            tabAI.TabPages[1].Controls.Add(chCJC);
                            chCJC.Location = new Point(ai.Left + ai.Width - 10, 0);
                        }

                        moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                        tabAI.TabPages[1].Controls.Add(moduleCJC);
                        moduleCJC.Location = new Point(ai.Left, ai.Top + ai.Height + 10);

                    }

                    alarm = new alarm8KCtrl(gIO);
                    tabAI.TabPages[2].Controls.Add(alarm);
                }
            }
            // Remote modules and modules in a slot get a button text naming the I/O module.
            // SaveUILanguage later records this changed text as the English baseline.
            if (gIO.isRemote == true || gIO.slotLocate >= 0)
            {
                btnSetting.Text = "Write Configurations to I/O Module";
            }

            //Log Event
            if (gIO.ifDebug == 0)
            {
                // The Event Log page is found by name rather than by a fixed index, so the lookup
                // does not depend on page order; the PAC branch has removed it already.
                int idx = 0;
                foreach (TabPage tp in tabAI.TabPages)
                {
                    if (tp.Name == "tbEvent")
                        break;
                    idx++;
                }
                // When no page named tbEvent remains, idx ends equal to Count and nothing is
                // removed.
                if (idx < tabAI.TabPages.Count)
                    tabAI.TabPages.RemoveAt(idx);
            }
        }

        /// <summary>
        /// Forwards the current mode and supported codes to AICtrl, so ai must already exist.
        /// </summary>
        private void UpdateSingleEndedUI()
        {
            ai.UpdateUI(isSingleEnded, supportChannelTypeCode);
        }

        /// <summary>
        /// Reads the 8017Z input mode through AIProtocol and sets the channel count, label and
        /// check box from it. For an ID containing 17Z, a reply of 0 gives Differential with 10
        /// channels, and any other value gives Single-Ended with 20; other IDs get 8 or 16. On a
        /// nonzero error code nothing changes and that code is returned. For a module in a slot,
        /// OffLineIO is also given the mode.
        /// </summary>
        public short GetSingleMode()
        {

            short err = -1;
            byte value = 0;
            string id = gIO.module.ID;
            CmdDebug dbg = new CmdDebug("GetSingleMode");

            err = AIProtocol.Get17ZSingleEnded(gIO, ref dbg, ref value);
            if (err == 0)
            {
                if (value == 0)
                {

                    isSingleEnded = false;
                    if (id.IndexOf("17Z") >= 0) gIO.module.aiCh = 0x0A;
                    else gIO.module.aiCh = 0x08;

                    lbSingleEnd.Text = "Differential";

                }
                else
                {
                    isSingleEnded = true;
                    if (id.IndexOf("17Z") >= 0) gIO.module.aiCh = 0x14;
                    else gIO.module.aiCh = 0x10;

                    lbSingleEnd.Text = "Single-Ended";
                }

                ckSingleEnded.Checked = isSingleEnded;

                if (gIO.slotLocate >= 0)
                {
                    OffLineIO.ChangeSingle_DifferentConfigCmd(gIO, isSingleEnded);
                }
            }

            return err;
        }
		/// <summary>
		/// 在 Form 函数之后运行部分初始化。
		/// </summary>
        private void frmRemote8KAI_Load(object sender, System.EventArgs e)
        {
            try
            {
                // LoadVer, both language steps and LoadConfig share one try block. An exception in
                // one skips the rest and is reported through EventCenter, and the title below is
                // still set.
                LoadVer();

                // The texts are saved before the selected language is loaded. The saved baseline
                // therefore holds the texts as set by the designer and ConfigID, not translated
                // ones.
                SaveUILanguage();
                LoadUILanguage();


                LoadConfig(gIO);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }

            // Remote modules show the firmware as four hex digits plus the offline tag; firmware
            // 0xB207 gives "Firmware[B207] [Offline Configuration]" after the ID. Offline local
            // modules show only the tag, and live modules show only the firmware.
            if (gIO.isRemote == true)
            {
                this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            }
            else if ((gIO.isOffline == true) && (!gIO.isRemote))
            {
                this.Text = ID + " [Offline Configuration]";
            }
            else
            {
                this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "]";
            }

            // Opens on the first remaining page: Configuration for most models, AI for PAC.
            tabAI.SelectedIndex = 0;
            EventCenter.ActivatedEvent(this.ID, base.Handle);

        }

        /// <summary>
        /// Reads the module's type code and format byte, stores them in gIO.TT and gIO.FF, and
        /// selects the matching combo entries. The format-byte bits used are 0x03 for data format,
        /// 0x20 for fast mode and 0x80 for filter. For example, FF = 0xA3 selects format index 2
        /// (value 3), fast mode index 1 and filter index 1. It relies on the flags and combo items
        /// that ConfigID has set up.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            Boolean ifFind = false;
            gIO = io;
            
            short tc = 0;
            short ff = 0;
            CmdDebug dbg = new CmdDebug("Get8KConfig");
            // tc and ff start at 0 and are filled by reference.
            i8KProtocol.Get8KConfig(gIO, ref dbg, -1, ref tc, ref ff);
            gIO.FF = ff;
            gIO.TT = tc;

            if (gIO.module.moduleType == (int)DefValue.MODULE8K_TYPE.IO)
            {
                // Value 3 maps to combo index 2, matching the skipped format string 2 in ConfigID.
                // Other values are used as the index directly.
                if ((gIO.FF & 0x03) == 0x03)
                {
                    cboDataFormat.SelectedIndex = 2;
                }
                else
                {
                    cboDataFormat.SelectedIndex = gIO.FF & 0x03;
                }
               
                useDataFormat = (short)(gIO.FF & 0x03);
            }

            if ((gIO.module.ID.IndexOf("17") >= 0) && (gIO.module.moduleType == (int)DefValue.MODULE8K_TYPE.IO))
            {
                // Applies only to IDs containing 17 on IO modules. Bit 0x20 shifted down gives
                // index 0 or 1.
                cboFastMode.SelectedIndex = (gIO.FF & 0x20) >> 5;
            }

            // Bit 0x80 picks index 0 (60Hz) or 1 (50Hz). It is skipped when hasFilter is false;
            // for PAC the combo has no items.
            if (hasFilter)
                cboInputFilter.SelectedIndex = (gIO.FF & 0x80) >> 7;

            if (!multiTypeCode)
            {
                // Scans every entry and parses the two hex digits after "[", so "[0F] ..." matches
                // TT 0x0F. On a match, slot 0 of useChannelTypeCode gets TT. The loop does not
                // break, so a code listed twice ends on its last entry.
                for (int index = 0; index < cboTypeCode.Items.Count; index++)
                {
                    string hex = (String)cboTypeCode.Items[index];
                    if (Convert.ToByte(hex.Substring(1, 2), 16) == gIO.TT)
                    {
                        useChannelTypeCode[0] = (byte)gIO.TT;
                        cboTypeCode.SelectedIndex = index;
                        ifFind = true;
                    }
                }
                // When TT is not in the list, an error box is shown and the method returns without
                // changing the combo selection.
                if (!ifFind)
                {
                    MessageBox.Show(gIO.module.ID + "has not type " + string.Format("{0:X2}h", gIO.TT), "Error");
                    return;
                }
            }
            else
            {
                // Per-channel models edit their codes inside AICtrl, so the single combo is
                // hidden.
                lbTypeCode.Visible = false;
                cboTypeCode.Visible = false;

            }

        }

        /// <summary>
        /// Runs on the UI thread from the first Activated event and returns only when runFlag is
        /// cleared. Each pass takes the channel codes from AICtrl and updates the CJC and offset
        /// controls for 8018/8019 IDs. It then reads values into the shared buffers, hands them to
        /// the alarm control, and pumps window messages with DoEvents. An exception in a pass is
        /// shown in a message box, and the loop continues.
        /// </summary>
        private void RunMonitor()
        {
            int index = 0;
            Boolean ihasTypeCode = false;

            // Buffers are sized once from aiCh; a later change to aiCh does not resize them within
            // this loop.
            channelEnableBit = new byte[gIO.module.aiCh];
            hArray = new short[gIO.module.aiCh];
            fArray = new float[gIO.module.aiCh];

            while (runFlag)
            {
                try
                {
                    // The returned array replaces the field, so the CJC, offset and alarm steps
                    // see the codes currently set in AICtrl.
                    useChannelTypeCode = ai.UpdateAI();
                    if ((ID.IndexOf("18") >= 0) || (ID.IndexOf("19") >= 0))
                    {
                        // For per-channel models the flag is true when any channel holds a code in
                        // the TCC range tc_N_1300C through tc_A1_C2_0100C. For single-code models
                        // only slot 0 is tested. The flag is passed to moduleCJC.UpdateCJCTemper.
                        if (multiTypeCode)
                        {
                            ihasTypeCode = false;
                            for (int ind = 0; ind < useChannelTypeCode.Length; ind++)
                            {
                                if ((useChannelTypeCode[ind] >= (int)TCC.tc_N_1300C) && (useChannelTypeCode[ind] <= (int)TCC.tc_A1_C2_0100C))
                                {
                                    ihasTypeCode = true;
                                }
                            }
                        }
                        else
                        {
                            if ((useChannelTypeCode[0] >= (int)TCC.tc_N_1300C) && (useChannelTypeCode[0] <= (int)TCC.tc_A1_C2_0100C))
                            {
                                ihasTypeCode = true;
                            }
                            else
                                ihasTypeCode = false;
                        }

                        // && binds tighter than ||, so this reads as (an "18" ID on firmware 0xB202
                        // or later) or any "19" ID. chCJC must exist whenever this holds. For the
                        // single-type 8018 models it is created only on firmware 0xB202 or later,
                        // or offline.
                        if ((ID.IndexOf("18") >= 0) && (Firmware >= 0xB202) || ((ID.IndexOf("19") >= 0)))
                        {
                            chCJC.UpdateCHCJCEnable(multiTypeCode, useChannelTypeCode);
                        }
                        // Every 8018/8019 branch of ConfigID creates moduleCJC.
                        moduleCJC.UpdateCJCTemper(ihasTypeCode);

                        // temper is created in the 8019 branch, which this test matches.
                        if (ID.IndexOf("19") >= 0)
                        {
                            temper.UpdateCHTemperEnable(multiTypeCode, useChannelTypeCode);
                        }

                    }

                    // Fills fArray, hArray and channelEnableBit and may update useDataFormat by
                    // reference. The alarm step reads the same buffers, so it must come after this
                    // call.
                    ai.GetAIStatus(fArray, hArray, channelEnableBit, ref useDataFormat);

                    // Each sleep yields the thread for 2 ms, about 4 ms per pass on top of the
                    // calls themselves.
                    System.Threading.Thread.Sleep(2);

                    alarm.UpdateAlarmStatus(fArray, hArray, useChannelTypeCode, channelEnableBit);
                    
                    System.Threading.Thread.Sleep(2);
                    
                    // DoEvents lets button clicks, Closing and the EventCenter handlers run inside
                    // this loop. Any of them may clear runFlag, which ends the loop at the next
                    // check.
                    Application.DoEvents();
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "Exception happened at Step " + index.ToString());
                }
            }
        }

        /// <summary>
        /// Shows exception messages from EventCenter while the form is active. exceptionSource
        /// becomes the box text and msg the caption.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        /// <summary>
        /// Routes EventCenter configuration events by grade, logging each as "title==&gt;message".
        /// Info grades go to the status bar, and also to the list when Log All Commands is checked.
        /// Warning, GetConfigError, InitInfo and NetworkInfo always log and show a box.
        /// GetConfigInfo logs only when that option is checked, shows a box, stops the loop and
        /// closes the form. Other grades are ignored, but DoEvents still runs.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                switch (grade)
                {
                    case (int)EventGrade.Info:
                    case (int)EventGrade.InfoNoTLog:
                        if (ckLogOption.Checked)
                        {
                            lstEvent.Items.Add(title + "==>" + message);
                        }
                        statusBar.Text = title + "==>" + message;
                        break;
                    case (int)EventGrade.Warning:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case (int)EventGrade.GetConfigInfo:
                        if (ckLogOption.Checked)
                        {
                            lstEvent.Items.Add(title + "==>" + message);
                        }
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        // runFlag is cleared before Close so that RunMonitor, reached through
                        // DoEvents below this handler, exits once control returns to it.
                        runFlag = false;
                        this.Close();
                        break;
                    case (int)EventGrade.GetConfigError:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case (int)EventGrade.InitInfo:
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case (int)EventGrade.NetworkInfo:
                        MessageBox.Show(Var.ZTConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Collects Name/Text pairs as the English baseline for this ID. It records every tab page,
        /// plus each non-empty text of controls on the form and of controls directly inside tab
        /// pages. Combo, text and list boxes are skipped. Controls nested deeper, such as those
        /// inside the child user controls, are not visited.
        /// </summary>
        private void SaveUILanguage()
        {
            String name = string.Empty;
            String txt = string.Empty;
            ArrayList nameSpace = new ArrayList();
            ArrayList contSpace = new ArrayList();
            string languageFolder = string.Empty;

            try
            {
                foreach (Control cont in this.Controls)
                {
                    if ((cont is ComboBox) || (cont is TextBox))
                    {
                        continue;
                    }
                    else if (cont is TabControl)
                    {
                        TabControl tc = (TabControl)cont;

                        for (int i = 0; i < tc.TabPages.Count; i++)
                        {
                            name = tc.TabPages[i].Name;
                            txt = tc.TabPages[i].Text;
                            nameSpace.Add(name);
                            contSpace.Add(txt);

                            foreach (Control ctrl in tc.TabPages[i].Controls)
                            {
                                if ((ctrl is ComboBox) || (ctrl is TextBox) || (ctrl is ListBox))
                                {
                                    continue;
                                }
                                else
                                {
                                    name = ctrl.Name;
                                    txt = ctrl.Text;
                                    if ((txt != "") && (txt != null))
                                    {
                                        nameSpace.Add(name);
                                        contSpace.Add(txt);
                                    }
                                }
                            }
                        }
                    }
                    else if (!(cont is ListBox))
                    {
                        name = cont.Name;
                        txt = cont.Text;
                        if ((txt != "") && (txt != null))
                        {
                            nameSpace.Add(name);
                            contSpace.Add(txt);
                        }
                    }
                }
                // The two lists are index-aligned: nameSpace[i] names the control whose text is
                // contSpace[i].
                Document.SaveUILanguage(ID, "English", nameSpace, contSpace, false);
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }

        }
        /// <summary>
        /// Applies texts for the selected language when Document.LoadLanguage returns true,
        /// matching controls by Name against the returned lists. The first matching entry wins, and
        /// controls with no entry keep their text. It walks the same levels as SaveUILanguage and
        /// skips combo and list boxes; text boxes inside tab pages are not skipped here.
        /// </summary>
        private void LoadUILanguage()
        {
            ArrayList nameHistory = new ArrayList();
            ArrayList contentHistory = new ArrayList();
            string languageFolder = string.Empty;

            try
            {
                if (Document.LoadLanguage(ID, Utility.UseLanguage, ref nameHistory, ref contentHistory))
                {
                    foreach (Control cont in this.Controls)
                    {
                        if ((cont is ComboBox))
                        {
                            continue;
                        }
                        else if (cont is TabControl)
                        {
                            TabControl tc = (TabControl)cont;

                            for (int i = 0; i < tc.TabPages.Count; i++)
                            {
                                for (int j = 0; j < nameHistory.Count; j++)
                                {
                                    if (tc.TabPages[i].Name == (String)nameHistory[j])
                                    {
                                        tc.TabPages[i].Text = (String)contentHistory[j];
                                        break;
                                    }
                                }

                                foreach (Control ctrl in tc.TabPages[i].Controls)
                                {
                                    if ((ctrl is ComboBox) || (ctrl is ListBox))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        for (int j = 0; j < nameHistory.Count; j++)
                                        {
                                            if (ctrl.Name == (String)nameHistory[j])
                                            {
                                                ctrl.Text = (String)contentHistory[j];
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!(cont is ListBox))
                            {
                                for (int i = 0; i < nameHistory.Count; i++)
                                {
                                    if (cont.Name == (String)nameHistory[i])
                                    {
                                        cont.Text = (String)contentHistory[i];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }

        }



		private void frmRemote8KAI_Click(object sender, System.EventArgs e)
		{

		}

        /// <summary>
        /// Clearing runFlag first lets RunMonitor end. Close then raises Closing, which
        /// unsubscribes the handlers.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            runFlag = false;
            this.Close();
        }

        /// <summary>
        /// Writes each event-list line through Document.TLog under this ID; the list is not cleared
        /// after saving.
        /// </summary>
        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                for (int count = 0; count < lstEvent.Items.Count; count++)
                {
                    Document.TLog(ID, lstEvent.Items[count].ToString());
                }
                statusBar.Text = "Save Event Log OK";
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }

        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
        }
        
        /// <summary>
        /// Numeric firmware as returned by Utility.ToFirmware. ConfigID compares it with hex
        /// constants such as 0xB207, the title prints it as four hex digits, and several branches
        /// treat 0 like the newest firmware.
        /// </summary>
        public int Firmware
        {
            get
            {
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }

        /// <summary>
        /// Lists this assembly, then IOModule's and Utility's, each as name.dll with its version.
        /// </summary>
        private void LoadVer()
        {
            lstAbout.Items.Add(this.assemName + ".dll" + " Version :" + this.assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll" + " Version :" + IOModule.assemVer);
            lstAbout.Items.Add(Utility.assemName + ".dll" + " Version :" + Utility.assemVer);
        }

        /// <summary>
        /// Module ID used for branching, the window title, language files and the event log.
        /// "8017H/HS" is returned as "8017H_HS", and every other ID is returned unchanged.
        /// </summary>
        public String ID
        {
            get
            {
                if (gIO.module.ID == "8017H/HS")
                {
                    return "8017H_HS";
                }
                return gIO.module.ID;
            }
        }

        public short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }

        public short DICh
        {
            get
            {
                return gIO.module.diCh;
            }
        }

        /// <summary>
        /// Read live from the module, so it follows the changes GetSingleMode makes to aiCh.
        /// </summary>
        public short AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }

        /// <summary>
        /// Removing a new delegate instance works because delegates compare equal by target and
        /// method. Clearing runFlag ends RunMonitor at its next check.
        /// </summary>
        private void frmRemote8KAI_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            runFlag = false;
            activated = false;
        }

        /// <summary>
        /// Activated fires again each time the form regains focus, including while RunMonitor pumps
        /// messages. The activated flag lets only the first event start the loop, and this handler
        /// does not return until monitoring stops.
        /// </summary>
        private void frmRemote8KAI_Activated(object sender, System.EventArgs e)
        {
            if (!activated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
                try
                {
                    RunMonitor();
                }
                catch (System.Exception ex)
                {
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }
        }

        /// <summary>
        /// Packs the combo choices into one format byte, writes it with the type code, then rereads
        /// with LoadConfig so the controls show what the module holds. Format index 2 becomes value
        /// 3. Fast mode adds 32 (0x20), but only for IDs containing 17. The filter adds 128 (0x80)
        /// for any index other than 0 or -1. For example, index 2 with fast mode and 50Hz gives 3 +
        /// 32 + 128 = 163 (0xA3).
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            short tc = 0;
            short ff = 0;
            byte dataFormat = 0;
            byte fastMode = 0;
            byte inputFilter = 0;
            string hex = string.Empty;

            // Per-channel models leave tc at 0 because AICtrl handles their codes. Otherwise the
            // code is parsed from the two hex digits of the selected entry.
            if (!multiTypeCode)
            {
                hex = (String)cboTypeCode.Items[cboTypeCode.SelectedIndex];
                tc = Convert.ToByte(hex.Substring(1, 2), 16);
            }
            if(cboDataFormat.SelectedIndex == 2)
            {
                dataFormat = 0x03;
            }
            else
            {
                dataFormat = (byte)cboDataFormat.SelectedIndex;
            }

            if (ID.IndexOf("17") >= 0)
            {
                if ((cboFastMode.SelectedIndex == 0) || (cboFastMode.SelectedIndex == -1))
                {
                    fastMode = 0;
                }
                else
                {
                    fastMode = 32;
                }
            }

            if ((cboInputFilter.SelectedIndex == 0) || (cboInputFilter.SelectedIndex == -1))
            {
                inputFilter = 0;
            }
            else
            {
                inputFilter = 128;
            }

            ff = (byte)(dataFormat + fastMode + inputFilter);

            CmdDebug dbg = new CmdDebug("Set8KConfig");
            i8KProtocol.Set8KConfig(gIO, ref dbg, -1, tc, ff);

            // Rereading also refreshes gIO.FF and gIO.TT from the module.
            LoadConfig(gIO);
        }

        private void statusBar_ParentChanged(object sender, EventArgs e)
        {

        }
	}
}
