/*
 * Builds a WinForms panel that reads and writes the analog-input alarm settings of the module
 * behind a CIO object, with high and low limit boxes and alarm mode choices. The constructor uses
 * the module ID to choose between one limit row for the whole module and one row per output
 * channel, and between one mode combo and one combo per channel. InitUI then lays out those rows,
 * and the current limits and modes are read from the module. The Set Alarm button and
 * UpdateUseTypeCode both go through UpdateAlarmConfig, which sends the modes, then the limits, and
 * then reads everything back. channelTypeCode is shared state that selects the scale factor and
 * the default range for each channel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA {
    public class aiAlarmCtrl : UserControl {
        //初始化變數
        CIO gIO;
        Boolean OffLineFlag;                                    //是否為離線模式
        TextBox[] txtHLimit;                                    //High Alarm Limit Array
        TextBox[] txtLLimit;                                    //Low Alarm Limit Array
        /// <summary>
        /// Holds one combo per channel for the 7026, 87002, tAD4P2C2, XV308 and XV310 IDs. Other
        /// IDs get a single combo at index 0, used as a module-wide mode.
        /// </summary>
        ComboBox[] cboAlarmMode;                                //Alarm Mode Array
        public float[] alarmHiLimit;                            //Temp Alarm high Limit(Eng. Unit)
        public float[] alarmLoLimit;                            //Temp Alarm low Limit(Eng. Unit)
        /// <summary>
        /// Indexes Var.gTypeMax, Var.gTypeMin and Var.gMEnginSize per channel. It is the array
        /// reference passed to the constructor, and UpdateUseTypeCode writes new codes into it.
        /// </summary>
        Byte[] channelTypeCode;                                 //Init multi-channel type code
        /// <summary>
        /// Number of limit rows built by InitUI: DOCh for multi-limit modules and 1 for the 7011 to
        /// 7016 family.
        /// </summary>
        int AlarmChCount;
        /// <summary>
        /// Per-channel mode indexes last read by GetAlarmConfig, in combo order (0 Disable, 1
        /// Momentary, 2 Latch). It is filled only for per-channel mode modules and is returned by
        /// UpdateUseTypeCode.
        /// </summary>
        short[] alarmArr;
        private System.ComponentModel.IContainer components = null;
        private Label lbAlarmMode;
        private Label lbLowAlarm;
        private Label lbHighAlarm;
        private Button btnSetAlarm;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;
        //取得assembly 的相關訊息        
        short moduleTypeCode = -1;
        /// <summary>
        /// chTypeCode must hold at least one entry. Element 0 becomes moduleTypeCode, the value
        /// UpdateUseTypeCode compares against for single-alarm modules.
        /// </summary>
        public aiAlarmCtrl(CIO io, Boolean ifOffline, Byte[] chTypeCode) {
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemblyName = assem.GetName();
            assemName = assemblyName.Name;
            assemVer = assemblyName.Version.ToString();
            

            // InitializeComponent must run before InitUI, because InitUI places its rows from the
            // positions of the designer labels.
            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;
            channelTypeCode = chTypeCode;
            moduleTypeCode = chTypeCode[0];

            //判斷此為幾通道模組
            String mID;
            // Reduces the ID to a key for the switch. An ID starting with 87 drops its first
            // character, so 87002 becomes 7002. 7026 and the three named models are kept whole.
            // Any other ID keeps its first four characters, so 7012 followed by letters still maps
            // to 7012.
            if (ID.Substring(0, 2) == "87") {
                mID = ID.Substring(1, 4);
            }
            else if (ID == "7026" || ID == "tAD4P2C2" || ID == "XV308" || ID == "XV310") {
                mID = ID;
            }
            else {
                mID = ID.Substring(0, 4);
            }

            // Each case sizes the control arrays before InitUI fills them. A key that matches no
            // case leaves the arrays unallocated.
            switch (mID) {
                
                
                
                case "7002":                                            //北
                case "2002":                                            //南
                case "87002":                                           //北
                case "tAD4P2C2":
                case "XV308":
                case "XV310":                    
                    //Create all control array variable
                    txtHLimit = new TextBox[DOCh];
                    txtLLimit = new TextBox[DOCh];
                    alarmHiLimit = new float[DOCh];
                    alarmLoLimit = new float[DOCh];
                    // Only per-channel mode models get DOCh combos; plain 7002 and 2002 share one
                    // module-wide mode combo.
                    if (ID == "87002" || ID == "tAD4P2C2" || ID == "XV308" || ID == "XV310") {
                        cboAlarmMode = new ComboBox[DOCh];
                    }
                    else {
                        cboAlarmMode = new ComboBox[1];
                    }
                    AlarmChCount = DOCh;
                    alarmArr = new short[DOCh];
                    break;

                // These models carry a single limit pair and a single mode for the whole module.
                case "7011":                                            //1Y 4-Ch
                case "7012":                                            //2Y    
                case "7013":                                            //3Y
                case "7014":                                            //4Y
                case "7016":                                            //6Y
                    //Create all control array variable
                    txtHLimit = new TextBox[1];
                    txtLLimit = new TextBox[1];
                    alarmHiLimit = new float[1];
                    alarmLoLimit = new float[1];
                    cboAlarmMode = new ComboBox[1];
                    AlarmChCount = 1;
                    alarmArr = new short[1];
                    break;
                case "7026":                                            //南4-Ch
                    //Create all control array variable
                    txtHLimit = new TextBox[DOCh];
                    txtLLimit = new TextBox[DOCh];
                    alarmHiLimit = new float[DOCh];
                    alarmLoLimit = new float[DOCh];
                    cboAlarmMode = new ComboBox[DOCh];
                    AlarmChCount = DOCh;
                    alarmArr = new short[DOCh];
                    break;
            }

            // InitUI must run first, because it creates the text boxes and combos that the two
            // reads below write into.
            InitUI();                           //初始化介面
            // Per-channel mode models skip the module-wide status read; their modes come from
            // GetAlarmConfig instead.
            if(ID != "7026" && ID != "87002" && ID != "tAD4P2C2" && ID != "XV308" && ID != "XV310"){
                GetAlarmDIOStatus();
            }
            GetAlarmConfig();                   //取得警報門檻值                                                     
               
        }

        //初始化介面
        private void InitUI() {
            int i;                              //loop variable
            //程式依據不同機種，初始化各元件的大小及位置
            int startY = lbHighAlarm.Top + lbHighAlarm.Height + 5;   //Lable 下緣5 pixel
            int distanceY = 35;            
            int startX = 20;

            // Both branches set 30, so the row spacing is the same whatever the AI channel count.
            if (AICh == 10 || AICh == 20) {
                distanceY = 30;
            }
            else {
                distanceY = 30;
            }

            // Each row puts a high box under lbHighAlarm and a low box under lbLowAlarm, each 5
            // pixels narrower than its label. The boxes show 0 until GetAlarmConfig fills them.
            for (i = 0; i < AlarmChCount; i++) {
                //北-1~4、南-1
                startX = lbHighAlarm.Left;
                txtHLimit[i] = new TextBox();
                txtHLimit[i].Width = lbHighAlarm.Width - 5;
                txtHLimit[i].Height = 22;
                txtHLimit[i].Name = "txtHiLimit" + i.ToString();
                txtHLimit[i].Text = "0";
                txtHLimit[i].ForeColor = Color.Black;
                txtHLimit[i].BackColor = Color.White;
                txtHLimit[i].Location = new Point(startX, startY + i * distanceY);
                Controls.Add(txtHLimit[i]);

                startX = lbLowAlarm.Left;
                txtLLimit[i] = new TextBox();
                txtLLimit[i].Width = lbLowAlarm.Width - 5;
                txtLLimit[i].Height = 22;
                txtLLimit[i].Name = "txtLoLimit" + i.ToString();
                txtLLimit[i].Text = "0";
                txtLLimit[i].ForeColor = Color.Black;
                txtLLimit[i].BackColor = Color.White;
                txtLLimit[i].Location = new Point(startX, startY + i * distanceY);
                Controls.Add(txtLLimit[i]);
                
                
                
                // Per-channel combos go in the Alarm Mode column. Their item order must match the
                // mode letter table in UpdateAlarmConfig, because SelectedIndex is used as the
                // index into it.
                if (ID == "7026" || ID == "87002" || ID == "tAD4P2C2" || ID == "XV308" || ID == "XV310") {
                    startX = lbAlarmMode.Left;
                    cboAlarmMode[i] = new ComboBox();
                    cboAlarmMode[i].Width = lbAlarmMode.Width - 5;
                    cboAlarmMode[i].Location = new Point(startX, startY + i * distanceY);
                    Controls.Add(cboAlarmMode[i]);

                    cboAlarmMode[i].Items.Add("Disable");
                    cboAlarmMode[i].Items.Add("Momentary");
                    cboAlarmMode[i].Items.Add("Latch");
                }
            }//end of for loop

            // For 7026 the button keeps its designer position; every other ID moves it.
            if (ID != "7026") {
                // Places the button 10 pixels below the last per-channel combo, so DOCh must be at
                // least 1 here.
                if (ID == "87002" || ID == "tAD4P2C2" || ID == "XV308" || ID == "XV310") {
                    //北--1~4
                    btnSetAlarm.Location = new Point(cboAlarmMode[DOCh - 1].Left,
                        cboAlarmMode[DOCh - 1].Top + cboAlarmMode[DOCh - 1].Height + 10);
                }
                else {
                    //南--1
                    cboAlarmMode[0] = new ComboBox();
                    cboAlarmMode[0].Width = lbAlarmMode.Width - 5;
                    Controls.Add(cboAlarmMode[0]);

                    // For 7002 and 2002, the mode label and the single combo go right of the
                    // low-limit column, and the button lines up with the fourth row. These IDs
                    // therefore need at least four limit rows.
                    if (ID == "7002" || ID == "2002") {
                        lbAlarmMode.Location = new Point(txtLLimit[1].Left + txtLLimit[1].Width + 5,
                                                     lbHighAlarm.Top);

                        cboAlarmMode[0].Location = new Point(lbAlarmMode.Left + 5,
                                                         txtLLimit[0].Top);

                        btnSetAlarm.Location = new Point(lbAlarmMode.Left, txtLLimit[3].Top);
                    }
                    else {
                        // For single-limit models, the label, combo and button sit in one line
                        // right of the low column. At 96 DPI the combo starts at 122 + 99 + 5 =
                        // 226.
                        lbAlarmMode.Location = new Point(lbLowAlarm.Left + lbLowAlarm.Width + 5,
                                                     lbLowAlarm.Top);

                        cboAlarmMode[0].Location = new Point(txtLLimit[0].Left + txtLLimit[0].Width + 5,
                                                        txtLLimit[0].Top);

                        btnSetAlarm.Location = new Point(cboAlarmMode[0].Left + cboAlarmMode[0].Width + 5
                                                          , cboAlarmMode[0].Top);
                    }

                    // Uses the same item order as the per-channel combos, again matching the mode
                    // letters in UpdateAlarmConfig.
                    cboAlarmMode[0].Items.Add("Disable");
                    cboAlarmMode[0].Items.Add("Momentary");
                    cboAlarmMode[0].Items.Add("Latch");
                }
            }

            // Sizes the control to end just past the button. For 7026 the button stays at (242,
            // 115), which gives 242 + 79 + 5 = 326 wide and 115 + 23 + 10 = 148 high before DPI
            // scaling.
            this.Width = btnSetAlarm.Left + btnSetAlarm.Width + 5;
            this.Height = btnSetAlarm.Top +btnSetAlarm.Height + 10;

            // With auto configuration on a live module, settings cannot be pushed from this panel,
            // though the boxes still show the values read.
            if (gIO.module.autoConfig == true && gIO.isOffline == false) {
                btnSetAlarm.Enabled = false;
            }
        }

        /// <summary>
        /// Module ID from gIO.module; every layout and protocol choice in this class is keyed on
        /// it.
        /// </summary>
        public string ID {
            get { return gIO.module.ID; }
        }
        public short DOCh {
            get { return gIO.module.doCh; }
        }
        public short DICh {
            get { return gIO.module.diCh; }
        }
        /// <summary>
        /// 7016 and 87016 report one AI channel here whatever the module's own count. InitUI only
        /// uses this value in a test whose two branches give the same spacing.
        /// </summary>
        public short AICh {
            get {
                if (this.ID == "87016" || this.ID == "7016") {
                    return 1;
                }
                else {
                    return gIO.module.aiCh;
                }
                
            }
        }

        //更新目前選定通道的Code
        public short[] UpdateUseTypeCode(Byte[] chType) {
            short i;
            Boolean _update = false;
            // Single-alarm modules are matched by substring, so any ID containing one of these
            // keys counts. Only channel 0's code decides whether to update, and every code is
            // copied so that channelTypeCode stays in step.
            if (gIO.module.ID.IndexOf("7011") >= 0 || gIO.module.ID.IndexOf("7013P") >= 0 || gIO.module.ID.IndexOf("7012") >= 0 ||
                gIO.module.ID.IndexOf("7014") >= 0 || gIO.module.ID.IndexOf("7016") >= 0) {                               

                if (moduleTypeCode != chType[0]) {
                    moduleTypeCode = chType[0];
                    txtHLimit[0].Text = Var.gTypeMax[chType[0]].ToString();     //4-Ch
                    txtLLimit[0].Text = Var.gTypeMin[chType[0]].ToString();     //4-Ch
                    //Update channel type count
                    for (int j = 0; j < chType.Length; j++) {
                        channelTypeCode[j] = chType[j];
                    }
                    UpdateAlarmConfig();
                }
            } 
            else {
                //逐通道對照是否有不同，若有則進行更新
                for (i = 0; i < chType.Length; i++) {
                    if (channelTypeCode[i] != chType[i]) {
                        _update = true;
                        channelTypeCode[i] = chType[i];
                        if (i < DOCh) {
                            txtHLimit[i].Text = Var.gTypeMax[chType[i]].ToString();
                            txtLLimit[i].Text = Var.gTypeMin[chType[i]].ToString();
                        }
                    }
                }//end of For
                if (_update == true)
                    UpdateAlarmConfig();
            }                                                                               

            // Returns the array itself, so later GetAlarmConfig calls also change what the caller
            // holds.
            return alarmArr;
        }

        //設定警報門檻值
        private void btnSetAlarm_Click(object sender, EventArgs e) {
            UpdateAlarmConfig();
        }
        
        /// <summary>
        /// Sends the modes first, then the limits, then reads the settings back from the module.
        /// The boxes therefore end up showing what the module reports rather than what was typed.
        /// </summary>
        private void UpdateAlarmConfig() {
            float TempHigh;
            float TempLow;
            short arg;
            // This table follows the combo order Disable, Momentary, Latch. An empty combo gives
            // -1, and its mode is left as the module holds it.
            String[] mode = { "D", "M", "L" };
            short i;
            CmdDebug cmdLog = new CmdDebug("");

            if (ID == "7026" || ID == "87002" || ID == "tAD4P2C2" || ID == "XV308" || ID == "XV310") {
                for (i = 0; i < DOCh; i++) {
                    // Index 0 disables that channel's alarm, and 1 or 2 enables it with the M or L
                    // letter. -1 (nothing chosen) sends nothing for that channel.
                    arg = (short)cboAlarmMode[i].SelectedIndex;
                    if (arg == 0) {
                        cmdLog = new CmdDebug("DisableAI_ChAlarm_" + i.ToString());
                        AIProtocol.DisableAI_ChAlarm(gIO,ref cmdLog,i);
                    }
                    else if (arg > 0) {
                        cmdLog = new CmdDebug("EnableAI_ChAlarmMode_" + i.ToString());
                        AIProtocol.EnableAI_ChAlarmMode(gIO,ref cmdLog,i, mode[arg]);
                    }
                }
            }
            else {
                arg = (short)cboAlarmMode[0].SelectedIndex;
                if (arg == 0) {
                    cmdLog = new CmdDebug("DisableAI_Alarm");
                    AIProtocol.DisableAI_Alarm(gIO, ref cmdLog, -1, -1);
                }
                else if (arg > 0) {
                    cmdLog = new CmdDebug("EnableSimpleAI_Alarm");
                    AIProtocol.EnableSimpleAI_Alarm(gIO, ref cmdLog, mode[arg]);
                }
            }

            // Modules with one limit row per channel write a high limit and then a low limit for
            // each of the DOCh channels.
            if (ID == "7002" || ID == "2002" || ID == "7026" || ID == "87002" || ID == "tAD4P2C2" || ID == "XV308" || ID == "XV310") {
                for (i = 0; i < DOCh; i++) {
                    // When useProtocol is above 0, the typed value is multiplied by the channel
                    // type's Var.gMEnginSize factor, and GetAlarmConfig divides by the same
                    // factor. With a factor of 10, a typed 2.5 is sent as 25 and shown as 2.5
                    // again.
                    if (gIO.useProtocol > 0) {
                        TempHigh = Utility.Str2Float(txtHLimit[i].Text) * Var.gMEnginSize[channelTypeCode[i]];       //要TEXT框清空了也可用                                                                                                                              
                        TempLow = Utility.Str2Float(txtLLimit[i].Text) * Var.gMEnginSize[channelTypeCode[i]];      //要TEXT框清空了也可用
                    }
                    else {
                        TempHigh = Utility.Str2Float(txtHLimit[i].Text);       //要TEXT框清空了也可用                                                                                                                              
                        TempLow = Utility.Str2Float(txtLLimit[i].Text);      //要TEXT框清空了也可用
                    }
                    //Set High Alarm Limit
                    cmdLog = new CmdDebug("Set_High_AlarmLimit_" + i.ToString());
                    // The argument 1 selects the high limit and 0 the low one, the same convention
                    // GetSimpleAI_AlarmLimit uses.
                    AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cmdLog, i, channelTypeCode[i], 1, TempHigh);
                    //Set Low Alarm Limit
                    cmdLog = new CmdDebug("Set_Low_AlarmLimit_" + i.ToString());
                    AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cmdLog, i, channelTypeCode[i], 0, TempLow);

                }
            }
            else {
                // Single-limit modules send channel -1 with channel 0's type code, write the low
                // limit before the high one, and apply no scaling.
                TempHigh = Utility.Str2Float(txtHLimit[0].Text);       //要TEXT框清空了也可用                                                                                                                              
                TempLow = Utility.Str2Float(txtLLimit[0].Text);      //要TEXT框清空了也可用
                //Set Low Alarm Limit
                cmdLog = new CmdDebug("Set_Low_AlarmLimit");
                AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cmdLog, -1, channelTypeCode[0], 0, TempLow);
                //Set High Alarm Limit
                cmdLog = new CmdDebug("Set_High_AlarmLimit");
                AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cmdLog, -1, channelTypeCode[0], 1, TempHigh);
            }

            // Refreshes the module-wide mode combo from the status read before the limits are
            // reread.
            if (ID != "7026" && ID != "87002" && ID != "tAD4P2C2" && ID != "XV308" && ID != "XV310") {
                GetAlarmDIOStatus();
            }

            GetAlarmConfig();
        }

        /// <summary>
        /// Reads the limits, and per-channel modes where supported, into the controls; a failed
        /// read leaves that box or combo unchanged. The returned code comes only from the last
        /// command sent, so a later success can hide an earlier failure.
        /// </summary>
        public short GetAlarmConfig() {
            short err = 0;
            float temp = 0;
            float temp1 = 0;
            short arg = 0;
            CmdDebug cmdLog = new CmdDebug("");
            if (ID == "7002" || ID == "2002" || ID == "7026" || ID == "87002" || ID == "tAD4P2C2" || ID == "XV308" || ID == "XV310") {
                for (short i = 0; i < DOCh; i++) {
                    //Get Low Alarm Limit
                    cmdLog = new CmdDebug("Get_Low_AlarmLimit_" + i.ToString());
                    // 0 selects the low limit and 1 the high one; temp and temp1 hold the two
                    // results separately.
                    err = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdLog, i, 0, ref temp);
                    if (err == 0) {
                        // Undoes the Var.gMEnginSize scaling applied in UpdateAlarmConfig for this
                        // channel's type code.
                        if (gIO.useProtocol > 0) {
                            txtLLimit[i].Text = (temp / Var.gMEnginSize[channelTypeCode[i]]).ToString();
                        }
                        else {
                            txtLLimit[i].Text = temp.ToString();
                        }
                    }
                    //Get High Alarm Limit
                    cmdLog = new CmdDebug("Get_High_AlarmLimit_" + i.ToString());
                    err = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdLog, i, 1, ref temp1);
                    if (err == 0) {
                        if (gIO.useProtocol > 0) {
                            txtHLimit[i].Text = (temp1 / Var.gMEnginSize[channelTypeCode[i]]).ToString();
                        }
                        else {
                            txtHLimit[i].Text = temp1.ToString();
                        }
                    }
                    if (ID == "7026" || ID == "87002" || ID == "tAD4P2C2" || ID == "XV308" || ID == "XV310") {
                        //Get Alarm Mode
                        cmdLog = new CmdDebug("GetAI_ChAlarmMode_" + i.ToString());
                        // The mode read is stored in alarmArr and shown by index in the combo. It
                        // must fall between 0 and 2, because a SelectedIndex outside the three
                        // items throws.
                        err = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdLog, i, ref arg);
                        if (err == 0) {
                            alarmArr[i] = arg;
                            cboAlarmMode[i].SelectedIndex = arg;
                        }
                    }
                }//end of For
            }
            else {
                //Get Low Alarm Limit
                cmdLog = new CmdDebug("Get_Low_AlarmLimit");
                // Single-limit modules read with channel -1 and show the values unscaled.
                err = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdLog, -1, 0, ref temp);
                if (err == 0) {
                    txtLLimit[0].Text = temp.ToString();
                }
                //Get High Alarm Limit
                cmdLog = new CmdDebug("Get_High_AlarmLimit");
                err = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdLog, -1, 1, ref temp1);
                if (err == 0) {
                    txtHLimit[0].Text = temp1.ToString();
                }
      
            }
            return err;
        }

        //取得警報模式
        public short GetAlarmDIOStatus() {
            short err = 0;
            short arg0 = 0;
            short arg1 = 0;
            short arg2 = 0;
            CmdDebug cmdLog = new CmdDebug("GetAlarmStatus_DIO");
            err = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cmdLog, ref arg0, ref arg1, ref arg2);
            if (err == 0) {
                cboAlarmMode[0].SelectedIndex = arg0;
            }
            return err;
        }

        /// <summary>
        /// Releases the designer components when disposing. Child controls added by InitUI sit in
        /// Controls and are disposed through the base call.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at 96 DPI with DPI autoscaling. InitUI later reads these label positions
        /// and sizes to place its rows, and the button is wired to btnSetAlarm_Click here.
        /// </summary>
        private void InitializeComponent() {
            this.lbAlarmMode = new Label();
            this.lbLowAlarm = new Label();
            this.lbHighAlarm = new Label();
            this.btnSetAlarm = new Button();
            this.SuspendLayout();
            // 
            // lbAlarmMode
            // 
            this.lbAlarmMode.Location = new Point(236, 10);
            this.lbAlarmMode.Name = "lbAlarmMode";
            this.lbAlarmMode.Size = new Size(83, 20);
            this.lbAlarmMode.Text = "Alarm Mode";
            this.lbAlarmMode.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbLowAlarm
            // 
            this.lbLowAlarm.Location = new Point(122, 10);
            this.lbLowAlarm.Name = "lbLowAlarm";
            this.lbLowAlarm.Size = new Size(104, 20);
            this.lbLowAlarm.Text = "Low Alarm Limit";
            this.lbLowAlarm.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbHighAlarm
            // 
            this.lbHighAlarm.Location = new Point(10, 10);
            this.lbHighAlarm.Name = "lbHighAlarm";
            this.lbHighAlarm.Size = new Size(108, 20);
            this.lbHighAlarm.Text = "High Alarm Limit";
            this.lbHighAlarm.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnSetAlarm
            // 
            this.btnSetAlarm.Location = new Point(242, 115);
            this.btnSetAlarm.Name = "btnSetAlarm";
            this.btnSetAlarm.Size = new Size(79, 23);
            this.btnSetAlarm.TabIndex = 66;
            this.btnSetAlarm.Text = "Set Alarm";
            this.btnSetAlarm.Click += new EventHandler(this.btnSetAlarm_Click);
            // 
            // aiAlarmCtrl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lbAlarmMode);
            this.Controls.Add(this.lbLowAlarm);
            this.Controls.Add(this.lbHighAlarm);
            this.Controls.Add(this.btnSetAlarm);
            this.Name = "aiAlarmCtrl";
            this.Size = new Size(358, 168);
            this.ResumeLayout(false);
        }
    }
}
