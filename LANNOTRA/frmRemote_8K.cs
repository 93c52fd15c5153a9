/*
 * A Windows Forms window for remote work on one controller module, reached through the shared CIO
 * object, with tabs for configuration, watchdog, event log and version information. The
 * constructor subscribes to EventCenter and builds model-specific controls; Load applies UI
 * language texts and reads the module's state; the first Activated event then runs RunMonitor, a
 * polling loop on the UI thread that lasts until runFlag is cleared. The trackbar handler,
 * ResetTicks and RunMonitor share pressed, userMode, seg7Val, sgValue and preTicks to move the
 * five-digit display between module control and user-entered values. Closing unsubscribes from
 * EventCenter and clears runFlag, which ends the loop.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
namespace LANNOTRA
{
	
	public class frmRemote_8K : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tab8K;
        private System.Windows.Forms.TabPage tbConfig;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage tbWDT;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TrackBar tkSg7;
        private System.Windows.Forms.RadioButton rdoActiveLow;
        private System.Windows.Forms.RadioButton rdoActiveHigh;
        private System.Windows.Forms.PictureBox pg4;
        private System.Windows.Forms.PictureBox pg3;
        private System.Windows.Forms.PictureBox pg2;
        private System.Windows.Forms.PictureBox pg1;
        private System.Windows.Forms.PictureBox pg0;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.Button btnPWD;
        private System.Windows.Forms.Button btnL3;
        private System.Windows.Forms.Button btnL2;
        private System.Windows.Forms.Button btnL1;
        private System.Windows.Forms.PictureBox pSet;
        private System.Windows.Forms.PictureBox pDown;
        private System.Windows.Forms.PictureBox pUp;
        private System.Windows.Forms.PictureBox pMode;
        private System.Windows.Forms.Panel pnCOM;
        private System.Windows.Forms.Label lbCOM4;
        private System.Windows.Forms.Label lbCOM3;
        private System.Windows.Forms.Label lbCOM2;
        private System.Windows.Forms.ComboBox cboCOM4;
        private System.Windows.Forms.ComboBox cboCOM3;
        private System.Windows.Forms.ComboBox cboCOM2;
        private System.Windows.Forms.Button btnVxComm;
        /// <summary>
        /// Connection to the module; every protocol call and every module property below reads
        /// through it, so it must be set before anything else runs.
        /// </summary>
        private CIO gIO;

        /// <summary>
        /// Configuration user control placed on the first tab by ConfigID; Load and
        /// btnSetting_Click call into it, so ConfigID must run first.
        /// </summary>
        private ConfigCtrl ioConfig;
        private WDTCtrl wdt;
        byte useTT = 0;
        byte useFF = 0;
        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string builtDate = String.Empty;
        public string osDate = String.Empty;
        /// <summary>
        /// Passed on to the ConfigCtrl and WDTCtrl children when they are created.
        /// </summary>
        bool OfflineFlag = false;

        /// <summary>
        /// Last known state of LEDs 1 to 3 at indexes 0 to 2; GetLED fills it and SetLED toggles
        /// it, with 0 and 1 as the values used.
        /// </summary>
        private short[] led3 = new short[3];

        private short[] keyLatched = new short[4];
        bool frmActivated = false;
        bool activated = false;
        bool runFlag = false;
        /// <summary>
        /// True while the five-digit display shows user values rather than module values; set by
        /// tkSg7_ValueChanged, cleared by ResetTicks and Clear7Segment.
        /// </summary>
        public bool userMode;
        /// <summary>
        /// Latest trackbar value, 0 to 32767, waiting for RunMonitor to send it to the display.
        /// </summary>
        public UInt16 seg7Val;
        /// <summary>
        /// True once display mode 1 has been set, so further trackbar moves do not resend the mode
        /// command until ResetTicks clears it.
        /// </summary>
        bool pressed = false;
        /// <summary>
        /// Last value written to the display by RunMonitor; a write happens only when seg7Val
        /// differs from it.
        /// </summary>
        int sgValue = 0;
        /// <summary>
        /// Time of the last trackbar change in DateTime ticks; RunMonitor hands the display back to
        /// the module 5000 ms after it.
        /// </summary>
        long preTicks = 0;

        /// <summary>
        /// Which COM ports the VxComm panel reads and writes; ConfigID sets them from the model ID
        /// and firmware before LoadConfig uses them.
        /// </summary>
        bool hasCom2 = false;
        bool hasCom3 = false;
        bool hasCom4 = false;

        /// <summary>
        /// Port settings read from the module, matching the combo box indexes: 0 for up-link, 1 for
        /// VxComm. btnVxComm_Click compares against them to skip unchanged ports.
        /// </summary>
        Int16 com2Config = 0, com3Config = 0, com4Config = 0;

        /// <summary>
        /// Subscribing before InitializeComponent means events may arrive early, but both handlers
        /// ignore them until activated is set.
        /// </summary>
        public frmRemote_8K(CIO io, bool ifOffline)
		{
			gIO = io;
            OfflineFlag = ifOffline;
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = assem.GetName();
            this.assemName = assemblyName.Name;
            this.assemVer = assemblyName.Version.ToString();
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            InitializeComponent();
            // Must follow InitializeComponent, since it adds child controls to tab pages and
            // changes the COM panel and labels created there.
            this.ConfigID();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemote_8K));
            this.tab8K = new System.Windows.Forms.TabControl();
            this.tbConfig = new System.Windows.Forms.TabPage();
            this.pnCOM = new System.Windows.Forms.Panel();
            this.btnVxComm = new System.Windows.Forms.Button();
            this.lbCOM4 = new System.Windows.Forms.Label();
            this.lbCOM3 = new System.Windows.Forms.Label();
            this.lbCOM2 = new System.Windows.Forms.Label();
            this.cboCOM4 = new System.Windows.Forms.ComboBox();
            this.cboCOM3 = new System.Windows.Forms.ComboBox();
            this.cboCOM2 = new System.Windows.Forms.ComboBox();
            this.pSet = new System.Windows.Forms.PictureBox();
            this.pDown = new System.Windows.Forms.PictureBox();
            this.pUp = new System.Windows.Forms.PictureBox();
            this.pMode = new System.Windows.Forms.PictureBox();
            this.btnPWD = new System.Windows.Forms.Button();
            this.btnL3 = new System.Windows.Forms.Button();
            this.btnL2 = new System.Windows.Forms.Button();
            this.btnL1 = new System.Windows.Forms.Button();
            this.pg4 = new System.Windows.Forms.PictureBox();
            this.pg3 = new System.Windows.Forms.PictureBox();
            this.pg2 = new System.Windows.Forms.PictureBox();
            this.pg1 = new System.Windows.Forms.PictureBox();
            this.pg0 = new System.Windows.Forms.PictureBox();
            this.rdoActiveLow = new System.Windows.Forms.RadioButton();
            this.rdoActiveHigh = new System.Windows.Forms.RadioButton();
            this.btnSetting = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tkSg7 = new System.Windows.Forms.TrackBar();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.imgList = new System.Windows.Forms.ImageList();
            this.tab8K.SuspendLayout();
            this.tbConfig.SuspendLayout();
            this.pnCOM.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab8K
            // 
            this.tab8K.Controls.Add(this.tbConfig);
            this.tab8K.Controls.Add(this.tbWDT);
            this.tab8K.Controls.Add(this.tbEvent);
            this.tab8K.Controls.Add(this.tbAbout);
            this.tab8K.Location = new System.Drawing.Point(3, 1);
            this.tab8K.Name = "tab8K";
            this.tab8K.SelectedIndex = 0;
            this.tab8K.Size = new System.Drawing.Size(632, 394);
            this.tab8K.TabIndex = 489;
            // 
            // tbConfig
            // 
            this.tbConfig.Controls.Add(this.pnCOM);
            this.tbConfig.Controls.Add(this.pSet);
            this.tbConfig.Controls.Add(this.pDown);
            this.tbConfig.Controls.Add(this.pUp);
            this.tbConfig.Controls.Add(this.pMode);
            this.tbConfig.Controls.Add(this.btnPWD);
            this.tbConfig.Controls.Add(this.btnL3);
            this.tbConfig.Controls.Add(this.btnL2);
            this.tbConfig.Controls.Add(this.btnL1);
            this.tbConfig.Controls.Add(this.pg4);
            this.tbConfig.Controls.Add(this.pg3);
            this.tbConfig.Controls.Add(this.pg2);
            this.tbConfig.Controls.Add(this.pg1);
            this.tbConfig.Controls.Add(this.pg0);
            this.tbConfig.Controls.Add(this.rdoActiveLow);
            this.tbConfig.Controls.Add(this.rdoActiveHigh);
            this.tbConfig.Controls.Add(this.btnSetting);
            this.tbConfig.Controls.Add(this.pictureBox1);
            this.tbConfig.Controls.Add(this.tkSg7);
            this.tbConfig.Location = new System.Drawing.Point(4, 25);
            this.tbConfig.Name = "tbConfig";
            this.tbConfig.Size = new System.Drawing.Size(624, 365);
            this.tbConfig.Text = "Configuration";
            // 
            // pnCOM
            // 
            this.pnCOM.Controls.Add(this.btnVxComm);
            this.pnCOM.Controls.Add(this.lbCOM4);
            this.pnCOM.Controls.Add(this.lbCOM3);
            this.pnCOM.Controls.Add(this.lbCOM2);
            this.pnCOM.Controls.Add(this.cboCOM4);
            this.pnCOM.Controls.Add(this.cboCOM3);
            this.pnCOM.Controls.Add(this.cboCOM2);
            this.pnCOM.Location = new System.Drawing.Point(279, 233);
            this.pnCOM.Name = "pnCOM";
            this.pnCOM.Size = new System.Drawing.Size(307, 129);
            // 
            // btnVxComm
            // 
            this.btnVxComm.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnVxComm.Location = new System.Drawing.Point(115, 96);
            this.btnVxComm.Name = "btnVxComm";
            this.btnVxComm.Size = new System.Drawing.Size(120, 27);
            this.btnVxComm.TabIndex = 71;
            this.btnVxComm.Text = "Set ";
            this.btnVxComm.Click += new System.EventHandler(this.btnVxComm_Click);
            // 
            // lbCOM4
            // 
            this.lbCOM4.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lbCOM4.Location = new System.Drawing.Point(11, 64);
            this.lbCOM4.Name = "lbCOM4";
            this.lbCOM4.Size = new System.Drawing.Size(64, 20);
            this.lbCOM4.Text = "COM4";
            // 
            // lbCOM3
            // 
            this.lbCOM3.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lbCOM3.Location = new System.Drawing.Point(11, 35);
            this.lbCOM3.Name = "lbCOM3";
            this.lbCOM3.Size = new System.Drawing.Size(64, 20);
            this.lbCOM3.Text = "COM3";
            // 
            // lbCOM2
            // 
            this.lbCOM2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lbCOM2.Location = new System.Drawing.Point(11, 6);
            this.lbCOM2.Name = "lbCOM2";
            this.lbCOM2.Size = new System.Drawing.Size(64, 20);
            this.lbCOM2.Text = "COM2";
            // 
            // cboCOM4
            // 
            this.cboCOM4.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboCOM4.Items.Add("Set as Up-Link Port");
            this.cboCOM4.Items.Add("Set as VxComm Port");
            this.cboCOM4.Location = new System.Drawing.Point(81, 64);
            this.cboCOM4.Name = "cboCOM4";
            this.cboCOM4.Size = new System.Drawing.Size(203, 26);
            this.cboCOM4.TabIndex = 70;
            // 
            // cboCOM3
            // 
            this.cboCOM3.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboCOM3.Items.Add("Set as Up-Link Port");
            this.cboCOM3.Items.Add("Set as VxComm Port");
            this.cboCOM3.Location = new System.Drawing.Point(81, 35);
            this.cboCOM3.Name = "cboCOM3";
            this.cboCOM3.Size = new System.Drawing.Size(203, 26);
            this.cboCOM3.TabIndex = 69;
            // 
            // cboCOM2
            // 
            this.cboCOM2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboCOM2.Items.Add("Set as Up-Link Port");
            this.cboCOM2.Items.Add("Set as VxComm Port");
            this.cboCOM2.Location = new System.Drawing.Point(81, 6);
            this.cboCOM2.Name = "cboCOM2";
            this.cboCOM2.Size = new System.Drawing.Size(203, 26);
            this.cboCOM2.TabIndex = 68;
            // 
            // pSet
            // 
            this.pSet.Image = ((System.Drawing.Image)(resources.GetObject("pSet.Image")));
            this.pSet.Location = new System.Drawing.Point(508, 157);
            this.pSet.Name = "pSet";
            this.pSet.Size = new System.Drawing.Size(50, 50);
            this.pSet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pSet.Tag = "4";
            this.pSet.Click += new System.EventHandler(this.pMode_Click);
            // 
            // pDown
            // 
            this.pDown.Image = ((System.Drawing.Image)(resources.GetObject("pDown.Image")));
            this.pDown.Location = new System.Drawing.Point(438, 157);
            this.pDown.Name = "pDown";
            this.pDown.Size = new System.Drawing.Size(50, 50);
            this.pDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pDown.Tag = "3";
            this.pDown.Click += new System.EventHandler(this.pMode_Click);
            // 
            // pUp
            // 
            this.pUp.Image = ((System.Drawing.Image)(resources.GetObject("pUp.Image")));
            this.pUp.Location = new System.Drawing.Point(369, 157);
            this.pUp.Name = "pUp";
            this.pUp.Size = new System.Drawing.Size(50, 50);
            this.pUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pUp.Tag = "2";
            this.pUp.Click += new System.EventHandler(this.pMode_Click);
            // 
            // pMode
            // 
            this.pMode.Image = ((System.Drawing.Image)(resources.GetObject("pMode.Image")));
            this.pMode.Location = new System.Drawing.Point(300, 157);
            this.pMode.Name = "pMode";
            this.pMode.Size = new System.Drawing.Size(49, 50);
            this.pMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pMode.Tag = "1";
            this.pMode.Click += new System.EventHandler(this.pMode_Click);
            // 
            // btnPWD
            // 
            this.btnPWD.BackColor = System.Drawing.Color.Red;
            this.btnPWD.Location = new System.Drawing.Point(519, 114);
            this.btnPWD.Name = "btnPWD";
            this.btnPWD.Size = new System.Drawing.Size(25, 15);
            this.btnPWD.TabIndex = 86;
            // 
            // btnL3
            // 
            this.btnL3.Location = new System.Drawing.Point(446, 114);
            this.btnL3.Name = "btnL3";
            this.btnL3.Size = new System.Drawing.Size(25, 15);
            this.btnL3.TabIndex = 85;
            this.btnL3.Tag = "3";
            this.btnL3.Click += new System.EventHandler(this.SetLED);
            // 
            // btnL2
            // 
            this.btnL2.Location = new System.Drawing.Point(381, 114);
            this.btnL2.Name = "btnL2";
            this.btnL2.Size = new System.Drawing.Size(25, 15);
            this.btnL2.TabIndex = 84;
            this.btnL2.Tag = "2";
            this.btnL2.Click += new System.EventHandler(this.SetLED);
            // 
            // btnL1
            // 
            this.btnL1.Location = new System.Drawing.Point(309, 114);
            this.btnL1.Name = "btnL1";
            this.btnL1.Size = new System.Drawing.Size(25, 15);
            this.btnL1.TabIndex = 83;
            this.btnL1.Tag = "1";
            this.btnL1.Click += new System.EventHandler(this.SetLED);
            // 
            // pg4
            // 
            this.pg4.Location = new System.Drawing.Point(508, 34);
            this.pg4.Name = "pg4";
            this.pg4.Size = new System.Drawing.Size(48, 55);
            this.pg4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // pg3
            // 
            this.pg3.Location = new System.Drawing.Point(456, 34);
            this.pg3.Name = "pg3";
            this.pg3.Size = new System.Drawing.Size(48, 55);
            this.pg3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // pg2
            // 
            this.pg2.Image = ((System.Drawing.Image)(resources.GetObject("pg2.Image")));
            this.pg2.Location = new System.Drawing.Point(404, 34);
            this.pg2.Name = "pg2";
            this.pg2.Size = new System.Drawing.Size(48, 55);
            this.pg2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // pg1
            // 
            this.pg1.Image = ((System.Drawing.Image)(resources.GetObject("pg1.Image")));
            this.pg1.Location = new System.Drawing.Point(351, 34);
            this.pg1.Name = "pg1";
            this.pg1.Size = new System.Drawing.Size(48, 55);
            this.pg1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // pg0
            // 
            this.pg0.Image = ((System.Drawing.Image)(resources.GetObject("pg0.Image")));
            this.pg0.Location = new System.Drawing.Point(299, 34);
            this.pg0.Name = "pg0";
            this.pg0.Size = new System.Drawing.Size(48, 55);
            this.pg0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // rdoActiveLow
            // 
            this.rdoActiveLow.Font = new System.Drawing.Font("Tahoma", 12F);
            this.rdoActiveLow.Location = new System.Drawing.Point(10, 316);
            this.rdoActiveLow.Name = "rdoActiveLow";
            this.rdoActiveLow.Size = new System.Drawing.Size(260, 27);
            this.rdoActiveLow.TabIndex = 71;
            this.rdoActiveLow.Text = "DI Normal 1, Active 0";
            this.rdoActiveLow.CheckedChanged += new System.EventHandler(this.rdoActiveLow_CheckedChanged);
            // 
            // rdoActiveHigh
            // 
            this.rdoActiveHigh.Font = new System.Drawing.Font("Tahoma", 12F);
            this.rdoActiveHigh.Location = new System.Drawing.Point(10, 283);
            this.rdoActiveHigh.Name = "rdoActiveHigh";
            this.rdoActiveHigh.Size = new System.Drawing.Size(260, 27);
            this.rdoActiveHigh.TabIndex = 70;
            this.rdoActiveHigh.Text = "DI Normal 0, Active 1 (Default)";
            this.rdoActiveHigh.CheckedChanged += new System.EventHandler(this.rdoActiveHigh_CheckedChanged);
            // 
            // btnSetting
            // 
            this.btnSetting.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnSetting.Location = new System.Drawing.Point(10, 233);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(221, 27);
            this.btnSetting.TabIndex = 61;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(290, 23);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(281, 203);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // tkSg7
            // 
            this.tkSg7.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tkSg7.Location = new System.Drawing.Point(290, 7);
            this.tkSg7.Maximum = 32767;
            this.tkSg7.Name = "tkSg7";
            this.tkSg7.Size = new System.Drawing.Size(281, 18);
            this.tkSg7.TabIndex = 73;
            this.tkSg7.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tkSg7.ValueChanged += new System.EventHandler(this.tkSg7_ValueChanged);
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(624, 365);
            this.tbWDT.Text = "WDT";
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(624, 365);
            this.tbEvent.Text = "Event";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(315, 189);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 118;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(514, 178);
            this.lstEvent.TabIndex = 117;
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 187);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            this.btnSaveEvent.TabIndex = 116;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(198, 186);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 115;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(624, 365);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(3, 3);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(515, 178);
            this.lstAbout.TabIndex = 2;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 431);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(638, 24);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(3, 401);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(74, 24);
            this.btnExit.TabIndex = 490;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // imgList
            // 
            this.imgList.Images.Clear();
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource10"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource18"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource19"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource20"))));
            this.imgList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource21"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource22"))));
            // 
            // frmRemote_8K
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.tab8K);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRemote_8K";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.frmRemote_8K_Load);
            this.Activated += new System.EventHandler(this.frmRemote_8K_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRemote_8K_Closing);
            this.tab8K.ResumeLayout(false);
            this.tbConfig.ResumeLayout(false);
            this.pnCOM.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
        /// <summary>
        /// Pushes the module configuration through ioConfig; a nonzero result stops the monitor
        /// loop and closes the window, zero reloads all values shown from the module.
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            Int16 ret = 0;
            ret = ioConfig.UpdateModuleConfig(64); //0x40
            if (ret != 0)
            {
                this.runFlag = false;
                this.Close();
            }
            else
                LoadConfig(gIO);
        }
        /// <summary>
        /// Runs once before the first Activated event, so all module reads here finish before
        /// RunMonitor starts polling.
        /// </summary>
        private void frmRemote_8K_Load(object sender, System.EventArgs e)
        {
            try
            {
                LoadVer();
                // The current designer texts are saved as the English set first, then replaced by
                // the selected language; the same two steps follow for the child configuration
                // control.
                SaveUILanguage();
                LoadUILanguage();
                ioConfig.SaveUILanguage(this.Controls);
                ioConfig.LoadUILanguage(this.Controls);
                // Reads dates, display, LEDs, input polarity and COM settings from the module;
                // errors from any step above are caught below so the title and tab are still set.
                this.LoadConfig(gIO);

                // Set after the language texts are applied, so the translated caption does not
                // change this width.
                btnSetting.Width = 50;
            }
            #region Exception Process
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            #endregion

            // Firmware is printed as four upper-case hex digits, so 0xA500 shows as A500; the
            // dates are empty when GetOSInfo could not read them.
            this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "] built at " + builtDate + " MiniOS " + osDate;

            tab8K.SelectedIndex = 0;
            EventCenter.ActivatedEvent(ID, Handle);
        }
        #region Main logic functions
        #region OS Info functions
        /// <summary>
        /// Reads the firmware build date and the OS date; each field keeps its old value, empty at
        /// first, when its read returns nonzero.
        /// </summary>
        private void GetOSInfo()
        {
            Int16 ret = -1;

            CmdDebug cmd = new CmdDebug("GetBuidDate");
            string date = string.Empty;
            ret = i8KProtocol.GetBuidDate(gIO, ref cmd, ref date);
            if (ret == 0)
            {
                builtDate = date;
            }

            cmd = new CmdDebug("GetBuidDate");
            date = string.Empty;
            ret = i8KProtocol.GetOSDate(gIO, ref cmd, ref date);
            if (ret == 0)
            {
                osDate = date;
            }
        }
        #endregion
        /// <summary>
        /// Refreshes all module state shown on the configuration tab; it is called at load and
        /// after each successful configuration update.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            // Shrinks the trackbar from its designer width of 281 to 257 pixels each time the
            // state is reloaded.
            tkSg7.Size = new Size(257, 18);

            GetOSInfo();
            // These models get a display cleared to zeros and handed to module control; all other
            // IDs, including plain 8441 and 8841, show the digits read from the module.
            switch (ID)
            {
                case "8KE4":
                case "8KE8":
                case "8430":
                case "8830":
                case "8431":
                case "8831":
                case "iP-8441":
                case "iP-8841":
                    Clear7Segment();
                    break;
                default:
                    Get7Segment();
                    break;
            }
            GetLED();
            GetReverse();

            // This is the same firmware threshold ConfigID uses to choose the COM port flags and
            // to hide the panel for the models without VxComm ports; that choice stays.
            if (Firmware >= 0xA500)
            {
                this.GetVxCommConfig();

            }
            else
                pnCOM.Visible = false;
        }
        /// <summary>
        /// Reads the digital input reverse flag; 1 selects the active-low button, any other value
        /// the active-high one. Changing Checked raises the CheckedChanged handlers further down,
        /// which write the flag back to the module.
        /// </summary>
        private void GetReverse()
        {
            Int16 ret = -1;
            CmdDebug cmd = new CmdDebug("GetUIOConfig");
            Int16 val = 0;
            ret = DIOProtocol.GetDIReverseFlag(gIO, ref cmd, ref val);
            if (ret == 0)
            {
                if (val == 1)
                {
                    rdoActiveHigh.Checked = false;
                    rdoActiveLow.Checked = true;
                }
                else
                {
                    rdoActiveHigh.Checked = true;
                    rdoActiveLow.Checked = false;
                }
            }
        }
        private void GetUIOConfig()
        {
            Int16 ret = -1;
            CmdDebug cmd = new CmdDebug("GetUIOConfig");
            UInt16 type = 0;
            Byte[] val = new Byte[16];
            ret = DIOProtocol.GetUIOConfig(gIO, ref cmd, ref type, val);

        }
        /// <summary>
        /// Reads the five display digits and draws them into pg0 to pg4 from left to right; on a
        /// nonzero result the pictures keep their old contents.
        /// </summary>
        private void Get7Segment()
        {
            Int16 ret = -1;
            string vals = string.Empty;
            CmdDebug cmd = new CmdDebug("Get8K5LED");
            System.Windows.Forms.PictureBox[] led7seg = new System.Windows.Forms.PictureBox[5] 
                                                      {
                                                          pg0, pg1, pg2, pg3, pg4 
                                                      };

            string[] vArr = new string[5]; 
            ret = i8KProtocol.Get8K5LED(gIO, ref cmd, vArr);
            if (ret == 0)
            {
                for (int i = 0; i < 5; i++)
                {
                    WriteTextToPicBox(led7seg[i], vArr[i], 32,
                        System.Drawing.Color.Gray, System.Drawing.Color.Red);
                }
            }
        }
        /// <summary>
        /// Reads the three LEDs, caches their states and colours the LED buttons: 0 is white, 1 is
        /// green.
        /// </summary>
        private void GetLED()
        {
            Int16 ret = -1;
            CmdDebug cmd = new CmdDebug("Get8KLED");
            // The state read is used directly as an index here, so it relies on each LED value
            // being 0 or 1.
            Color[] color = new Color[2] { Color.White, Color.Green };
            short[] sLED = new short[3] { 0, 0, 0 };

            ret = i8KProtocol.Get8KLED(gIO, ref cmd, sLED);
            if (ret == 0)
            {
                led3[0] = sLED[0];
                led3[1] = sLED[1];
                led3[2] = sLED[2];
                this.btnL1.BackColor = color[sLED[0]];
                this.btnL2.BackColor = color[sLED[1]];
                this.btnL3.BackColor = color[sLED[2]];
            }
        }
        /// <summary>
        /// Reads the four system keys and redraws them in the order Mode, Up, Down, Set; a key
        /// reading 1 shows a red disk, any other value a white one.
        /// </summary>
        private void GetPushButton()
        {
            Int16 ret = -1;
            CmdDebug cmd = new CmdDebug("Get8KSystemKey");
            System.Windows.Forms.PictureBox[] pbtn = new System.Windows.Forms.PictureBox[4] { 
                                                                                                pMode, pUp, pDown, pSet 
                                                                                           };
            short[] val = new short[4] { 0, 0, 0, 0 };
            ret = i8KProtocol.Get8KSystemKey(gIO, ref cmd, val);
            if (ret == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (val[i] == 1)
                        DrawButton(pbtn[i],
                            System.Drawing.Color.Gray, System.Drawing.Color.Red);
                    else
                        DrawButton(pbtn[i],
                            System.Drawing.Color.Gray, System.Drawing.Color.White);
                }
            }
        }

        /// <summary>
        /// Polls the module until runFlag is false, on the UI thread: each pass refreshes the keys,
        /// sends a changed user value to the display, and returns the display to the module after
        /// 5000 ms without trackbar input.
        /// </summary>
        private void RunMonitor()
        {
            int step = 0;
            Int16 ret = 0;
            string str = String.Empty;
            while (runFlag)
            {
                try
                {
                    GetPushButton();
                    // Only the user-mode branch writes to the display; in module mode the digits
                    // shown change only through Get7Segment calls elsewhere.
                    if (userMode)
                    {
                        if (sgValue != seg7Val)
                        {
                            sgValue = seg7Val;

                            CmdDebug cmd = new CmdDebug("Set8K5LED");
                            // Pads to five digits, so 123 becomes "00123" and each character goes
                            // to one digit box; the trackbar maximum of 32767 always fits.
                            str = String.Format("{0:D5}", seg7Val);
                            ret = i8KProtocol.Set8K5LED(gIO, ref cmd, str);
                            if (ret == 0)
                            {
                                WriteTextToPicBox(pg0, str.Substring(0, 1), 32,
                                    System.Drawing.Color.Gray, System.Drawing.Color.Red);
                                WriteTextToPicBox(pg1, str.Substring(1, 1), 32,
                                    System.Drawing.Color.Gray, System.Drawing.Color.Red);
                                WriteTextToPicBox(pg2, str.Substring(2, 1), 32,
                                    System.Drawing.Color.Gray, System.Drawing.Color.Red);
                                WriteTextToPicBox(pg3, str.Substring(3, 1), 32,
                                    System.Drawing.Color.Gray, System.Drawing.Color.Red);
                                WriteTextToPicBox(pg4, str.Substring(4, 1), 32,
                                    System.Drawing.Color.Gray, System.Drawing.Color.Red);
                            }
                        }
                        // Elapsed milliseconds since the last trackbar move; for example a move 6
                        // seconds ago gives 6000, which switches the display back to module mode
                        // and reloads its digits.
                        if (((DateTime.Now.Ticks - preTicks) / TimeSpan.TicksPerMillisecond) >= 5000)
                        {
                            ResetTicks();
                            Get7Segment();
                        }
                    }

                    // Lets the window handle clicks, repaints and closing while this loop holds
                    // the UI thread; without it the form would freeze.
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    // An exception ends only the current pass; the loop keeps running while
                    // runFlag is set.
                    MessageBox.Show(ex.Message, "Exception happened at Step " + step.ToString());
                }
            }
        }

        /// <summary>
        /// Adds the configuration and watchdog controls to the first two tabs, then decides from
        /// the model ID and firmware which VxComm COM ports are shown and used.
        /// </summary>
        private void ConfigID()
        {
            try
            {
                ioConfig = new ConfigCtrl(gIO, this.OfflineFlag, false, false, false, false);
                this.tab8K.TabPages[0].Controls.Add(ioConfig);
                wdt = new WDTCtrl(gIO, this.OfflineFlag);
                this.tab8K.TabPages[1].Controls.Add(wdt);
                wdt.Top = 0;


                // Below firmware 0xA500 no port flags are set; LoadConfig hides the panel then. An
                // ID outside both case groups also leaves all flags false.
                switch (ID)
                {
                    case "8KE4":
                    case "8KE8":
                    case "8430":
                    case "8830":
                    case "8431":
                    case "8831":
                    case "8441":
                    case "8841":
                    case "iP-8441":
                    case "iP-8841":
                        if (Firmware >= 0xA500)
                        {

                            if (ID == "8KE4" || ID == "8KE8")
                                pnCOM.Visible = false;
                            else if (ID == "8430" || ID == "8830" || ID == "8431" || ID == "8831")
                            {
                                // These models have no COM2 entry; 8430 and 8830 also lose COM4,
                                // leaving COM3 as the only port.
                                this.lbCOM2.Visible = this.cboCOM2.Visible = false;
                                this.hasCom3 = true;
                                this.hasCom4 = true;
                                if (ID == "8430" || ID == "8830")
                                    this.lbCOM4.Visible = this.cboCOM4.Visible = hasCom4 = false;
                            }
                            else
                            {
                                // The 8441 and 8841 models, plain or iP, use all three ports.
                                this.hasCom4 = hasCom3 = hasCom2 = true;
                            }

                        }
                        break;
                    case "8410":
                    case "8810":
                    case "8411":
                    case "8811":
                    case "iP-8411":
                    case "iP-8811":
                        if (Firmware >= 0xA500)
                            pnCOM.Visible = false;
                        break;
                }
                // Outside debug mode the Event tab is found by name and removed; lstEvent still
                // exists and OnConfigEvent keeps adding lines to it.
                if (gIO.ifDebug == 0)
                {
                    int Idx = 0;
                    foreach (TabPage tp in this.tab8K.TabPages)
                    {
                        if (tp.Name == "tbEvent") break;
                        Idx++;
                    }
                    // If no page were named tbEvent, Idx would equal the page count and RemoveAt
                    // would throw, ending up in the catch below.
                    this.tab8K.TabPages.RemoveAt(Idx);
                }
            }
            #region Exception Process
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "ConfigID failed ");
            }
            #endregion
        }

        private void SetUIOConfig(object sender, System.EventArgs e)
        {

            if (activated)
            {
                short idx = Int16.Parse((((ComboBox)sender).Tag).ToString());
            }
        }
        #endregion
        #region Global function
        /// <summary>
        /// The first move switches the display to user mode; later moves only update the value and
        /// restart the 5000 ms timer used by RunMonitor.
        /// </summary>
        private void tkSg7_ValueChanged(object sender, System.EventArgs e)
        {
            if (!pressed)
            {
                Int16 ret = -1;
                CmdDebug cmd = new CmdDebug("Set8K5LEDMode");
                ret = i8KProtocol.Set8K5LEDMode(gIO, ref cmd, 1);
                if (ret == 0)
                {
                    pressed = true;
                    userMode = true;
                }
            }
            // Runs on every move, even when the mode command failed, so the pending value is
            // always the latest trackbar position.
            preTicks = DateTime.Now.Ticks;
            seg7Val = (UInt16)tkSg7.Value;
        }

        /// <summary>
        /// Hands the display back to the module with mode 0; on success the next trackbar move will
        /// set user mode again.
        /// </summary>
        private void ResetTicks()
        {
            Int16 ret = -1;
            CmdDebug cmd = new CmdDebug("Set8K5LEDMode");
            ret = i8KProtocol.Set8K5LEDMode(gIO, ref cmd, 0);
            if (ret == 0)
            {
                pressed = false;
                userMode = false;
            }
        }

        /// <summary>
        /// The button Tag holds the LED number 1 to 3, which maps to led3 index 0 to 2.
        /// </summary>
        private void SetLED(object sender, System.EventArgs e)
        {
            Int16 nLED = Int16.Parse((((Button)sender).Tag).ToString());
            Int16 ret = -1;
            CmdDebug cmd = new CmdDebug("Set8KLED_" + nLED.ToString());
            // Sends the opposite of the cached state, so a cached 0 sends 1 and a cached 1 sends
            // 0.
            ret = i8KProtocol.Set8KLED(gIO, ref cmd, nLED, (Int16)(1 - led3[nLED - 1]));
            if (ret == 0)
            {
                // The cache is flipped only after a successful write, then GetLED reads the real
                // state back from the module.
                led3[nLED - 1] = (Int16)(1 - led3[nLED - 1]);
                GetLED();
            }
        }
        /// <summary>
        /// Returns the display to module mode and draws "0" in all five digit boxes, whether the
        /// mode command succeeded or not.
        /// </summary>
        private void Clear7Segment()
        {
            Int16 ret = -1;
            CmdDebug cmd = new CmdDebug("Set8K5LEDMode");
            ret = i8KProtocol.Set8K5LEDMode(gIO, ref cmd, 0);
            if (ret == 0)
            {
                userMode = false;
            }
            #region
            for (int i = 0; i < 5; i++)
            {
                WriteTextToPicBox(pg0, "0", 32, System.Drawing.Color.Gray, System.Drawing.Color.Red);
                WriteTextToPicBox(pg1, "0", 32, System.Drawing.Color.Gray, System.Drawing.Color.Red);
                WriteTextToPicBox(pg2, "0", 32, System.Drawing.Color.Gray, System.Drawing.Color.Red);
                WriteTextToPicBox(pg3, "0", 32, System.Drawing.Color.Gray, System.Drawing.Color.Red);
                WriteTextToPicBox(pg4, "0", 32, System.Drawing.Color.Gray, System.Drawing.Color.Red);
            }

            #endregion
        }
        /// <summary>
        /// Shared by the four key pictures; each Tag gives the key index from 1 (Mode) to 4 (Set),
        /// which is sent as a key press before the keys are read back.
        /// </summary>
        private void pMode_Click(object sender, System.EventArgs e)
        {
            Int16 idx = Int16.Parse((((PictureBox)sender).Tag).ToString());
            Int16 ret = -1;
            CmdDebug cmd = new CmdDebug("SetPushKey_" + idx.ToString());
            ret = i8KProtocol.Set8KSystemKey(gIO, ref cmd, idx);
            if (ret == 0)
            {
                GetPushButton();
            }
        }

        #region Event Handles
        /// <summary>
        /// Shown only while the window is active, so messages raised before the first activation or
        /// after Closing are ignored here.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (this.activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }
        /// <summary>
        /// The grade decides the handling: 0 and 4 show the text in the status bar, 1, 3, 5 and 6
        /// open a message box, and 2 stops the monitor and closes the window; other grades do
        /// nothing.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (this.activated)
            {
                switch (grade)
                {
                    // These grades are logged only when the Log All Commands box is checked, while
                    // grades 1, 3, 5 and 6 are always logged.
                    case 0:
                    case 4:
                        if (this.ckLogOption.Checked)
                            this.lstEvent.Items.Add(title + "==>" + message);
                        this.statusBar.Text = title + "==>" + message;
                        break;
                    case 1:
                        MessageBox.Show(message, title);
                        this.lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2:
                        if (this.ckLogOption.Checked)
                            this.lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigInfo, message);

                        // Clearing runFlag first lets the monitor loop end once Close returns
                        // control to it.
                        this.runFlag = false;
                        this.Close();
                        break;
                    case 3:
                        this.lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 5:
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        this.lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 6:
                        MessageBox.Show(Var.ZTConfigInfo, title);
                        this.lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
                // Keeps the window painting while this handler is called from inside long module
                // operations.
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Collects name and text pairs from the top-level controls, the tab pages and each page's
        /// direct children, and saves them as the English set for this module ID.
        /// </summary>
        private void SaveUILanguage()
        {
            string name = string.Empty;
            string text = string.Empty;
            ArrayList names = new ArrayList();
            ArrayList texts = new ArrayList();
            string path = String.Empty;
            try
            {
                foreach (Control control in this.Controls)
                {
                    // Combo boxes and text boxes hold data rather than labels, so their texts are
                    // never saved; list boxes are skipped in both branches below.
                    if ((control is ComboBox) || (control is TextBox))
                        continue;
                    if (control is TabControl)
                    {
                        TabControl tab = (TabControl)control;
                        // Tab page names are saved even when their text is empty, while other
                        // controls need a non-empty text; controls nested deeper, such as those
                        // inside pnCOM, are not visited.
                        for (int n = 0; n < tab.TabPages.Count; n++)
                        {
                            name = tab.TabPages[n].Name;
                            text = tab.TabPages[n].Text;
                            names.Add(name);
                            texts.Add(text);
                            foreach (Control c in tab.TabPages[n].Controls)
                            {
                                if (!((c is ComboBox) || (c is TextBox) || (c is ListBox)))
                                {
                                    name = c.Name;
                                    text = c.Text;
                                    if (text != "" && text != null)
                                    {
                                        names.Add(name);
                                        texts.Add(text);
                                    }
                                }
                            }
                        }
                    }
                    else
                        if (!(control is ListBox))
                        {
                            name = control.Name;
                            text = control.Text;
                            if (text != "" && text != null)
                            {
                                names.Add(name);
                                texts.Add(text);
                            }
                        }
                }
                Document.SaveUILanguage(ID, "English", names, texts, false);
            }
            #region Exception Process
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
            #endregion
        }
        /// <summary>
        /// Applies the language chosen in Utility.UseLanguage by matching control names to the
        /// loaded list; the first matching name wins, and when loading fails every text stays as it
        /// was.
        /// </summary>
        private void LoadUILanguage()
        {
            ArrayList arrName = new ArrayList();
            ArrayList arrText = new ArrayList();
            string path = String.Empty;
            try
            {
                if (Document.LoadLanguage(ID, Utility.UseLanguage, ref arrName, ref arrText))
                {
                    foreach (Control control in this.Controls)
                    {
                        if (control is ComboBox) continue;
                        if (control is TabControl)
                        {
                            TabControl tab = (TabControl)control;
                            for (int n = 0; n < tab.TabPages.Count; n++)
                            {
                                for (int m = 0; m < arrName.Count; m++)
                                {
                                    if (tab.TabPages[n].Name == (string)arrName[m])
                                    {
                                        tab.TabPages[n].Text = (string)arrText[m];
                                        break;
                                    }
                                }
                                foreach (Control c in tab.TabPages[n].Controls)
                                {
                                    // Unlike SaveUILanguage, text boxes are not skipped here; one
                                    // changes only when its name appears in the loaded list.
                                    if (!((c is ComboBox) || (c is ListBox)))
                                        for (int m = 0; m < arrName.Count; m++)
                                        {
                                            if (c.Name == (string)arrName[m])
                                            {
                                                c.Text = (string)arrText[m];
                                                break;
                                            }
                                        }
                                }
                            }
                        }
                        else
                            if (!(control is ListBox))
                                for (int n = 0; n < arrName.Count; n++)
                                {
                                    if (control.Name == (string)arrName[n])
                                    {
                                        control.Text = (string)arrText[n];
                                        break;
                                    }
                                }
                    }
                }
            }
            #region Exception Process
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Clearing runFlag ends the monitor loop after its current pass; Closing below clears it
        /// too.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.runFlag = false;
            this.Close();

        }
        #endregion
        /// <summary>
        /// Read from the module on every access, so gIO must already be set; the model IDs tested
        /// in ConfigID and LoadConfig come from here.
        /// </summary>
        public string ID
        {
            get
            {
                return gIO.module.ID;
            }
        }
        public Int16 DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }
        public Int16 DICh
        {
            get
            {
                return gIO.module.diCh;
            }
        }
        public Int16 AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }
        /// <summary>
        /// Converted by Utility.ToFirmware from the module's value; compared against 0xA500 and
        /// printed as hex in the title.
        /// </summary>
        public int Firmware
        {
            get
            {
                return LANNOTRA.Utility.ToFirmware(gIO.module.Firmware);
            }
        }
        /// <summary>
        /// Adds one version line each for this assembly, IOModule and Utility to the About tab.
        /// </summary>
        void LoadVer()
        {
            lstAbout.Items.Add(this.assemName + ".dll Version :" + this.assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(LANNOTRA.Utility.assemName + ".dll Version :" + Utility.assemVer);
        }

        public Int16 CFCh
        {
            get
            {
                return gIO.module.cfCh;
            }
        }

        /// <summary>
        /// Writes each logged line in order through Document.TLog under this module ID; an
        /// exception stops at the failing line, and the status text is set only when all lines are
        /// written.
        /// </summary>
        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {

                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(ID, lstEvent.Items[i].ToString());
                }
                this.statusBar.Text = "Save Event Log OK";
            }
            #region Exception Process
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
            #endregion
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            this.lstEvent.Items.Clear();
        }

        /// <summary>
        /// The first activation starts RunMonitor, which does not return until runFlag is cleared;
        /// the activated flag stops later activations, raised while the loop pumps messages, from
        /// starting a second nested loop.
        /// </summary>
        private void frmRemote_8K_Activated(object sender, System.EventArgs e)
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

        private void frmRemote_8K_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            // Clearing activated also makes the event handlers ignore anything that arrives while
            // the window closes.
            runFlag = false;
            activated = false;
        }

        /// <summary>
        /// Runs whenever this button's checked state changes, checked or unchecked, and always
        /// writes 0; the result of the write is not checked.
        /// </summary>
        private void rdoActiveHigh_CheckedChanged(object sender, System.EventArgs e)
        {
            CmdDebug cmd = new CmdDebug("SetDIReverse");
            DIOProtocol.SetDIReverseFlag(gIO, ref cmd, 0);
        }

        /// <summary>
        /// Runs on every checked state change of this button and always writes 1.
        /// </summary>
        private void rdoActiveLow_CheckedChanged(object sender, System.EventArgs e)
        {
            CmdDebug cmd = new CmdDebug("SetDIReverse");
            DIOProtocol.SetDIReverseFlag(gIO, ref cmd, 1);
        }

        /// <summary>
        /// Draws the text in bold monospace at the given size, starting at the top-left of a 50 by
        /// 60 bitmap filled with the background colour, and makes that bitmap the picture's image.
        /// </summary>
        private void WriteTextToPicBox(System.Windows.Forms.PictureBox p, string text, int textSize,
            Color backColor, Color foreColor)
        {
            System.Drawing.Font fn =
                new System.Drawing.Font(
                    System.Drawing.FontFamily.GenericMonospace,
                    textSize,
                    System.Drawing.FontStyle.Bold);
            Bitmap bm = new Bitmap(50, 60);
            Graphics gDc = Graphics.FromImage(bm);
            Brush bh = new SolidBrush(backColor);
            gDc.FillRectangle(bh, new Rectangle(0, 0, bm.Width, bm.Height));
            Brush br = new SolidBrush(foreColor);
            gDc.DrawString(text, fn, br, 0, 0);
            // The drawing objects and the image replaced are released at once; the display is
            // redrawn on every pass of the monitor loop.
            gDc.Dispose();
            bh.Dispose();
            br.Dispose();
            fn.Dispose();
            Image old = p.Image;
            p.Image = bm;
            if (old != null)
                old.Dispose();
            // Resizes the picture box to the 50 by 60 bitmap, overriding its designer size.
            p.Size = bm.Size;
        }
        /// <summary>
        /// Draws a 40 by 40 disk in the top-left corner of a 50 by 50 bitmap to show a key's state.
        /// </summary>
        private void DrawButton(System.Windows.Forms.PictureBox p,
            Color backColor, Color foreColor)
        {
            Bitmap bm = new Bitmap(50, 50);
            Graphics gDc = Graphics.FromImage(bm);
            Brush bh = new SolidBrush(backColor);
            gDc.FillRectangle(bh, new Rectangle(0, 0, bm.Width, bm.Height));
            Brush br = new SolidBrush(foreColor);
            gDc.FillEllipse(br, new Rectangle(0, 0, 40, 40));
            gDc.Dispose();
            bh.Dispose();
            br.Dispose();
            Image old = p.Image;
            p.Image = bm;
            if (old != null)
                old.Dispose();
            p.Size = bm.Size;
        }

        /// <summary>
        /// Enables VxComm on the module, then writes each present port whose selected index differs
        /// from the value last read, so unchanged or missing ports are not written.
        /// </summary>
        private void btnVxComm_Click(object sender, EventArgs e)
        {
            // The per-port results start at -1, so a port that was skipped never counts as a
            // change in the final check.
            Int16 ret = -1, ret1 = -1, ret2 = -1, ret3 = -1;
            CmdDebug cmd = new CmdDebug("EnableVxCommom");
            ret = i8KProtocol.EnableVxCommom(gIO, ref cmd);
            if (ret == 0)
            {
                if (this.hasCom2 && this.com2Config != this.cboCOM2.SelectedIndex)
                {
                    cmd = new CmdDebug("SetVxCommStatus_2");
                    ret1 = i8KProtocol.SetVxCommStatus(gIO, ref cmd, 2, (short)this.cboCOM2.SelectedIndex);
                }
                if (this.hasCom3 && this.com3Config != this.cboCOM3.SelectedIndex)
                {
                    cmd = new CmdDebug("SetVxCommStatus_3");
                    ret2 = i8KProtocol.SetVxCommStatus(gIO, ref cmd, 3, (short)this.cboCOM3.SelectedIndex);
                }
                if (this.hasCom4 && this.com4Config != this.cboCOM4.SelectedIndex)
                {
                    cmd = new CmdDebug("SetVxCommStatus_2");
                    ret3 = i8KProtocol.SetVxCommStatus(gIO, ref cmd, 4, (short)this.cboCOM4.SelectedIndex);
                }
                // One successful port write is enough to show the power-cycle notice; the stored
                // settings are not updated here and still hold the values read at load.
                if (ret1 == 0 || ret2 == 0 || ret3 == 0)
                    MessageBox.Show("Please reset the power to make changes effected", "COM Port Configurations have been changed!");
            }
        }

        /// <summary>
        /// Reads the setting of each port flagged by ConfigID into its stored field and selects the
        /// matching combo box entry; a failed read leaves the box unselected.
        /// </summary>
        private void GetVxCommConfig()
        {
            Int16 ret = 0, ret1 = 0, ret2 = 0;
            CmdDebug cmd = new CmdDebug("EnableVxCommom");

            if (this.hasCom2)
            {
                cmd = new CmdDebug("GetVxCommStatus_2");

                // The value is read straight into the field, so the stored setting is used by
                // btnVxComm_Click even if the combo box is changed afterwards.
                ret = i8KProtocol.GetVxCommStatus(gIO, ref cmd, 2, ref this.com2Config);
                if (ret == 0)
                {
                    this.cboCOM2.SelectedIndex = this.com2Config;
                }
            }
            if (this.hasCom3)
            {
                cmd = new CmdDebug("GetVxCommStatus_3");

                ret1 = i8KProtocol.GetVxCommStatus(gIO, ref cmd, 3, ref this.com3Config);
                if (ret1 == 0)
                    this.cboCOM3.SelectedIndex = this.com3Config;
            }
            if (this.hasCom4)
            {
                cmd = new CmdDebug("GetVxCommStatus_2");
                ret2 = i8KProtocol.GetVxCommStatus(gIO, ref cmd, 4, ref this.com4Config);
                if (ret2 == 0)
                    this.cboCOM4.SelectedIndex = this.com4Config;
            }

        }
    }
}
