/*
 * Builds and runs a configuration and live-monitoring dialog for one analog-input I/O module
 * reached through a CIO object. The constructor subscribes to EventCenter and calls ConfigID,
 * which uses the module ID and firmware number to choose the data-format lists, the type-code
 * tables and a set of user controls. Load reads the type code and format through ConfigCtrl, and
 * LoadConfig copies them into the combo boxes. The first Activated then runs RunMonitor, a polling
 * loop on the UI thread that refreshes each built control until runFlag is cleared. Writes go
 * through ConfigCtrl, and the channel type-code array is shared between this form and AICtrl.
 */
namespace LANNOTRA{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Threading;

    /// <summary>
    /// Which optional controls exist depends on the branch ConfigID takes, so aiAlarm, doAlarm, di,
    /// diCnt, wdt, led, temper, chCJC, dipSW and iniCtrl can stay null for a given module. The has*
    /// flags set alongside them, and the ID and firmware tests in RunMonitor, decide which of them
    /// are called.
    /// </summary>
    public class UI_Thermo : Form
    {
        /// <summary>
        /// Filled in the constructor from the executing assembly's name and version, and listed
        /// first on the About tab by LoadVer.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer  = string.Empty;

        /// <summary>
        /// The module of this form; LoadConfig also reassigns it.
        /// </summary>
        CIO gIO;
        /// <summary>
        /// Created on both main branches of ConfigID. GetConfig reads the type code and format,
        /// UpdateModuleConfig writes them, and SetFFBit changes single format bits from the combo
        /// handlers.
        /// </summary>
        ConfigCtrl ioConfig;
        AICtrl ai;
        WDTCtrl wdt;
        DICtrl di;
        DICntCtrl diCnt;
        aiAlarmCtrl aiAlarm;
        DOAlarmCtrl doAlarm;
        LEDCtrl led;
        mCJCCtrl moduleCJC;
        TemperOffsetCtrl temper;
        ChCJCCtrl chCJC;
        /// <summary>
        /// The type codes in use, per channel. ConfigID may replace the array with a one-slot array
        /// holding gIO.TT, or with an eight-slot array for 7018R. RunMonitor replaces it on each
        /// pass with the array that ai.UpdateAI returns. When multiTypeCode is false, only slot 0
        /// is read.
        /// </summary>
        byte[] useChannelTypeCode = new byte[256];
        /// <summary>
        /// The type codes offered to AICtrl. ConfigID replaces this array with one sized to exactly
        /// the codes it fills, in ascending order.
        /// </summary>
        byte[] supportChannelTypeCode = new byte[256];
        /// <summary>
        /// Receive the type code and format read at Load through ioConfig.GetConfig.
        /// </summary>
        byte     useTT = 0;
        byte     useFF = 0;
        bool hasDI = false;
        bool hasWDT = false;
        bool hasCnt = false;
        /// <summary>
        /// Starts true. ConfigID and OnProtocolChanged clear it only for "19" modules under Modbus
        /// below firmware 0xB207, and ConfigID uses it to show or hide the filter label and combo.
        /// </summary>
        bool hasFilter = true;
        /// <summary>
        /// True when each channel carries its own type code. ConfigTypeWDT then hides the type-code
        /// combo unless the module is 7018R. btnSetting_Click and LoadConfig read the combo only
        /// when this is false or the module is 7018R.
        /// </summary>
        bool multiTypeCode = false;
        /// <summary>
        /// Recomputed on every RunMonitor pass from the channel type codes, then passed to
        /// moduleCJC.
        /// </summary>
        bool hasCJC = false;
        /// <summary>
        /// Holds the low two bits of FF. LoadConfig and the DIP-switch path in RunMonitor refresh
        /// it.
        /// </summary>
        short useDataFormat = 0;
        /// <summary>
        /// Set by the first Activated so that RunMonitor starts only once, even though Activated
        /// fires again each time the form regains focus.
        /// </summary>
        bool frmActivated = false;
        /// <summary>
        /// Gates the event-center handlers. Together with frmActivated it also gates the combo
        /// handlers, so the selections LoadConfig makes during Load write nothing to the module.
        /// </summary>
        bool activated = false;
        /// <summary>
        /// The loop condition of RunMonitor. It is cleared by Exit, Closing, a grade 2 event, a
        /// failed setting write or an exception in the loop.
        /// </summary>
        bool runFlag = false;
        /// <summary>
        /// Passed to every control constructor in ConfigID, so it must be set before ConfigID runs.
        /// </summary>
        bool OfflineFlag = false;
        bool supportParity = false;
        bool supportDelay = false;
        bool supportModbusEngineer = false;
        bool supportModuleTypeCode = false;
        /// <summary>
        /// Set only for 87018P. It shows the DSub fields and turns on the GetDSubStatus call on
        /// each pass.
        /// </summary>
        bool hasDSub = false;
        dipSwCtrl dipSW;
        bool hasDipSW = false;
        /// <summary>
        /// Filled by dipSW on each pass and handed to ioConfig.UpdateZTSoftwareConfig.
        /// </summary>
        byte[] dipArray = new byte[16];
        /// <summary>
        /// The address, configuration mode, format and type code read from the DIP switch control
        /// on each pass.
        /// </summary>
        int hardwareAddress = 0;
        bool hardwareConfig = false;
        int  hardwareFormat = 0;
        int  hardwareTypeCode = 0;

        /// <summary>
        /// preSoftwareFlag keeps the previous pass's value of enableSoftwareConfig, so a change
        /// between passes can be handled like a DIP switch change.
        /// </summary>
        bool enableSoftwareConfig = false;
        bool preSoftwareFlag = false;
        /// <summary>
        /// Created only for remote or slotted modules that are not ru87K. After each setting write
        /// it pushes the settings to the remote side.
        /// </summary>
        iniComment iniCtrl;

        System.ComponentModel.IContainer components;
        System.Windows.Forms.TabPage tbConfiguration;
        System.Windows.Forms.Label lbFilter;
        System.Windows.Forms.ComboBox cboInputFilter;
        System.Windows.Forms.Label lbTypeCode;
        System.Windows.Forms.ComboBox cboTypeCode;
        System.Windows.Forms.Button btnSetting;
        System.Windows.Forms.TabControl tabAIThermo;
        System.Windows.Forms.TabPage tbAI;
        System.Windows.Forms.TabPage tbEvent;
        System.Windows.Forms.ListBox lstEvent;
        System.Windows.Forms.Button btnClear;
        System.Windows.Forms.Button btnExit;
        System.Windows.Forms.Label lbDataFormat;
        System.Windows.Forms.ComboBox cboDataFormat;
        System.Windows.Forms.StatusBar statusBar;
        System.Windows.Forms.CheckBox ckLogOption;
        System.Windows.Forms.Button btnSaveEvent;
        System.Windows.Forms.TabPage tbAbout;
        System.Windows.Forms.ListBox lstAbout;
        System.Windows.Forms.TabPage tbWDT;
        System.Windows.Forms.TextBox txtDSub;
        System.Windows.Forms.Label lbDSub;

        /// <summary>
        /// The event subscriptions are made here and removed only in UI_Thermo_Activated, after
        /// RunMonitor returns. ConfigID runs last so it can fill combo boxes that
        /// InitializeComponent has already created.
        /// </summary>
        public UI_Thermo(CIO io, bool ifOffline)
        {
            // The executing assembly is the one that contains this form, so these are the form's
            // own name and version.
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = assembly.GetName();
            assemName = assemblyName.Name;
            assemVer  = assemblyName.Version.ToString();

            gIO = io;
            activated = false;
            frmActivated = false;

            // Must run before ConfigID and before any handler, because both read and change these
            // controls.
            this.InitializeComponent();
            // subscribe the events
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            
            try
            {
                // Set before ConfigID, which passes it to each control it creates.
                OfflineFlag = ifOffline;                
                this.ConfigID();
            }
            catch (Exception er)
            {
                // ConfigID raises its own failures, so the form is still built here and keeps
                // whatever controls were added before an error.
                EventCenter.Raise(er.Message, "Init UI failed ");
            }
        
        }
        /// <summary>
        /// Update protocol to CIO Object
        /// </summary>
        /// <param name="protocol">ASCII or Modbus RTU</param>
        private void OnProtocolChanged(int protocol)
        {
            string modID = gIO.module.ID;
            // Only remote modules react here. For a local module, the format list stays as
            // ConfigID built it.
            if (gIO.isRemote)
            {
                // The incoming value is mapped once. 0 stays 0, 1 stays 1, 2 is stored as 3, and
                // any other value is stored unchanged.
                if (protocol == 2)  //Modbus Engineer
                {
                    gIO.remoteProtocol = 3;
                }
                else
                {
                    gIO.remoteProtocol = (short)protocol;
                }                
                // Clearing first stops repeated protocol changes from stacking entries. The format
                // combo has no items between this point and the refill below.
                cboDataFormat.Items.Clear();
                // This tests the new remote protocol, as the format handler does. Below 1, all
                // three format strings are listed in order, so the list index equals the FF format
                // bits.
                if (gIO.remoteProtocol < 1)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        cboDataFormat.Items.Add(Var.formatString[i]);
                    }
                    return;
                }
                // The Modbus lists below match the ones ConfigID builds. formatString[2] comes
                // first and formatString[0] second, so cboDataFormat_SelectedIndexChanged maps
                // index 0 to format 2 and index 1 to format 0. Modules without Modbus Engineer
                // support get only the first entry.
                supportModbusEngineer = false;
                // These IDs get both entries at any firmware. Only 87018P also shows the DSub
                // fields.
                if (modID.IndexOf("18Z")>= 0 || modID.IndexOf("87018P")>=0 || modID== "ZT-2018")
                {
                    supportModbusEngineer = true;
                    cboDataFormat.Items.Add(Var.formatString[2]);
                    cboDataFormat.Items.Add(Var.formatString[0]);
                    if(modID == "87018P")
                    { hasDSub = true; }
                    txtDSub.Visible = lbDSub.Visible = hasDSub;
                }
                else if(modID.IndexOf("19") >= 0 )
                {
                    // Example: a "19" module at 0xB2FF gets only formatString[2]. At 0xB300 it
                    // also gets formatString[0].
                    if(Firmware >= 0xB300)
                    {
                        supportModbusEngineer = true;
                        cboDataFormat.Items.Add(Var.formatString[2]);
                        cboDataFormat.Items.Add(Var.formatString[0]);
                    }
                    else
                    {
                        cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                    // This updates hasFilter only. ConfigID is where the filter label and combo
                    // are shown or hidden from it.
                    if (Firmware >= 0xB207  )
                    { hasFilter = true; }
                    else
                    { hasFilter = false; ; }
                }
                else
                {
                    // All other IDs need firmware 0xB301 or later for the second entry, one step
                    // above the "19" threshold.
                    if (Firmware >= 0xB301)
                    {
                        supportModbusEngineer = true;
                        cboDataFormat.Items.Add(Var.formatString[2]);
                        cboDataFormat.Items.Add(Var.formatString[0]);
                    }
                    else
                    {
                        cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                }
            }
        }
        /// <summary>
        /// Display exception message
        /// </summary>
        /// <param name="exceptionSource"></param>
        /// <param name="msg"></param>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            // Exception messages are shown only while the form is active, that is, after
            // UI_Thermo_Activated has started the monitor.
            if (activated == true )
            {
                // MessageBox.Show takes the text first and the caption second, so exceptionSource
                // becomes the body and msg the title.
                MessageBox.Show(exceptionSource, msg);
            }
        }
        /// <summary>
        /// Display Protocol communication messages and errors
        /// </summary>
        /// <param name="grade">message show grade </param>
        /// <param name="title"> the part of title</param>
        /// <param name="message">detail message</param>
        private void OnConfigEvent(int grade, string title, string message)
        {
            // Events raised before the first activation or after Closing are ignored entirely.
            // This includes grade 2, which then does not close the form.
            if (activated == true)
            {
                byte TT, FF;
                TT = 0;
                FF = 0;
                switch (grade)
                {
                    // Grades 0 and 4 both update the status bar. Only grade 0 is also logged, and
                    // only while "Log All Commands" is checked.
                    case 0:
                    case 4:
                        if (ckLogOption.Checked == true && grade == 0)
                        {
                            lstEvent.Items.Add(title + "==>" + message);
                        }
                        statusBar.Text = title + "==>" + message;
                        // For a 7018R at firmware 0xB402 or later, a message whose title contains
                        // "GetChTypeCode" makes the form reread the configuration through ioConfig
                        // and reload the combos from gIO. The combos then follow a per-channel
                        // type change. TT and FF are only receiving locals.
                        if (ID == "7018R")
                        {
                            if (Firmware >= 0xB402)
                            {
                                TT = 0;
                                FF = 0;
                                if (title.IndexOf("GetChTypeCode") >= 0)
                                {
                                    ioConfig.GetConfig(ref TT, ref FF);
                                    LoadConfig(gIO);
                                }
                            }
                        }
                        break;                      
                    case 1: //exception only message box
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    // Clearing runFlag before Close lets RunMonitor leave its loop at the next
                    // check, as the Exit button does.
                    case 2://Communication  EventCenter.ProtocolErrorLevel
                        if (ckLogOption.Checked == true)
                        {
                            lstEvent.Items.Add(title + "==>" + message);
                        }
                        MessageBox.Show(Var.communicationConfigInfo , message);
                        runFlag = false;
                        this.Close();                        
                        break;
                    // Grade 3 always logs and shows a box but keeps the form open.
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 5:
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
                // Repaints the status bar and list and lets queued input run, since these events
                // can arrive while other work holds the UI thread.
                Application.DoEvents();
            }
        }


        /// <summary>
        /// One-time setup, called from the constructor. It fills the format and filter combos,
        /// removes tabs that do not apply, and picks the type-code table and user controls for the
        /// module family. It then applies the debug and auto-config settings. Order matters:
        /// supportParity and supportDelay are fixed before ConfigCtrl is built, and the tab indexes
        /// are fixed before controls are added to TabPages[1] and TabPages[2].
        /// </summary>
        private void ConfigID()
        {
            try
            {
            hasDSub = false;
            string modID = gIO.module.ID;
            // Below protocol 1, all three format strings are listed in order, so the combo index
            // equals the FF format bits. The Modbus lists are built the same way as in
            // OnProtocolChanged.
            if (gIO.useProtocol < 1)
            {
                for(int i = 0; i < 3 ;i++)
                {
                    cboDataFormat.Items.Add(Var.formatString[i] );
                }
            }
            else
            {
                // supportModbusEngineer is also passed to ConfigCtrl below.
                supportModbusEngineer = false;//Modbus convert automatically
                if (modID.IndexOf("18Z") >= 0 || modID.IndexOf("87018P") >= 0 || modID== "ZT-2018")                
                {
                    supportModbusEngineer = true;
                    cboDataFormat.Items.Add(Var.formatString[2]);
                    cboDataFormat.Items.Add(Var.formatString[0]);
                    if (modID == "87018P")
                    { hasDSub = true; }
                    txtDSub.Visible = lbDSub.Visible = hasDSub;
                }
                else if (modID.IndexOf("19") >= 0) 
                {
                    if (Firmware >= 0xB300)
                    {
                        supportModbusEngineer = true;
                        cboDataFormat.Items.Add(Var.formatString[2]);
                        cboDataFormat.Items.Add(Var.formatString[0]);
                    }
                    else
                    {
                        cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                    if (Firmware >= 0xB207 )
                    { hasFilter = true; }
                    else
                    { hasFilter = false; }
                }
                else
                {
                    if (Firmware >= 0xB301)
                    {
                        supportModbusEngineer = true;
                        cboDataFormat.Items.Add(Var.formatString[2]);
                        cboDataFormat.Items.Add(Var.formatString[0]);
                    }
                    else
                    {
                        cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                }
            }

            /* Init condition begin */
            cboInputFilter.Items.Add("60Hz");
            cboInputFilter.Items.Add("50Hz");
            
            // The item order matches FF bit 7: index 0 is 60Hz and index 1 is 50Hz. LoadConfig
            // selects (FF & 0x80) >> 7, so FF 0x82 selects 50Hz, and the filter handler writes the
            // index back to bit 7.
            lbFilter.Visible = cboInputFilter.Visible = hasFilter;
            // In designer order, tab index 2 is the Host WDT page. Removing it for non-7011
            // modules moves Event Log and About down one place, which is why the later Event Log
            // removal searches by name.
            if (modID.IndexOf("7011") < 0)
            {                
                tabAIThermo.TabPages.RemoveAt(2);
            }
           
            // Parity and delay support are decided here because ConfigCtrl takes them in its
            // constructor. Example: an "18" module at 0xB306 gets both, while one at 0xB209 gets
            // parity only.
            if (modID.IndexOf("7011") >= 0)
            {
                supportDelay = false;
                if (Firmware >= 0xB107 )
                {
                    supportParity = true;
                }
            }
            else if (ID.IndexOf("18") >= 0 )
            {
                if (Firmware >= 0xB306 )
                {
                    supportDelay = true;
                }
                if (ID.IndexOf("18Z") >= 0 && Firmware >= 0xB209)
                {
                    supportParity = true;
                }
                else if (Firmware >= 0xB209 )
                {
                    supportParity = true;
                }
            }
            else if (ID.IndexOf("19") >= 0)
            {
                if (Firmware >= 0xB305 )
                {
                    supportDelay = true;
                }
                if(Firmware >= 0xB301  )
                {
                    supportParity = true;
                }
            }
            // These IDs keep a type code per channel. ConfigCtrl gets supportModuleTypeCode false,
            // multiTypeCode is set true, and no WDT is built.
            if (modID.IndexOf("18Z") >= 0 || modID.IndexOf("19") >= 0 || modID == "87018P" || modID == "ZT-2018")//2012 11 06 added
            {
                supportModuleTypeCode = false;
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay,
                        supportModbusEngineer, supportModuleTypeCode);
                tabAIThermo.TabPages[0].Controls.Add(ioConfig);

                // dipSW is drawn at the full height of the Configuration tab and placed at its
                // right edge. hasDipSW makes RunMonitor poll it.
                if (modID == "ZT-2018")//2013 07 30 added
                {
                    dipSW = new dipSwCtrl(gIO, OfflineFlag, tbConfiguration.Height, 12, Color.Red);
                    tbConfiguration.Controls.Add(dipSW);
                    dipSW.Left = tbConfiguration.Width - dipSW.Width;
                    hasDipSW = true;
                }


                multiTypeCode = true;
                hasWDT = false;
                ConfigTypeWDT(multiTypeCode, hasWDT);
                if (modID.IndexOf("18") >= 0)
                {
                    // Newer tables hold 21 codes: slots 0 to 7 get codes 0 to 7, and slots 8 to 20
                    // get codes 14 to 26 (code 14 lands at 14 - 6 = 8). Older tables hold 19
                    // codes: 0 to 6, then 14 to 25 in slots 7 to 18.
                    if (Firmware >= 0xB305 || modID == "ZT-2018" || Firmware == 0)//0 is Offline
                    {
                        supportChannelTypeCode = new byte[19+2];
                        for (int i = 0; i < 8; i++)
                        {
                            supportChannelTypeCode[i] = (byte)i;
                        }
                        for (int i = 14; i < 27; i++)
                        {
                            supportChannelTypeCode[i - 6] = (byte)i;
                        }
                    }
                    else
                    {
                        supportChannelTypeCode = new byte[19];
                        for (int i = 0; i < 7; i++)
                        {
                            supportChannelTypeCode[i] = (byte)i;
                        }
                        for (int i = 14; i < 26; i++)
                        {
                            supportChannelTypeCode[i - 7] = (byte)i;
                        }
                    }
                    // AICtrl receives both the offered codes and the current useChannelTypeCode
                    // array.
                    ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportChannelTypeCode, useChannelTypeCode);
                    tabAIThermo.TabPages[1].Controls.Add(ai);
                    ai.Top = 10;

                    // chCJC is placed 10 pixels inside ai's right edge, at the top, and moduleCJC
                    // directly below ai. RunMonitor updates both.
                    chCJC = new ChCJCCtrl(gIO, OfflineFlag);
                    tabAIThermo.TabPages[1].Controls.Add(chCJC);
                    chCJC.Location = new Point( ai.Left + ai.Width   - 10, 0);
                    
                    moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                    tabAIThermo.TabPages[1].Controls.Add(moduleCJC);
                    moduleCJC.Location = new Point(ai.Left, ai.Top + ai.Height );
                }
                else //19
                {                    
                    // At firmware 0xB207 or later, or offline, all codes 0 to 26 are offered in
                    // order. Earlier firmware offers 25 codes, 0 to 6 and 8 to 25, with code 8 in
                    // slot 7, so code 7 is left out.
                    if (Firmware >= 0xB207 || Firmware == 0)
                    {
                        supportChannelTypeCode = new byte[27];
                        for (int i = 0; i < 27; i++)
                        {
                            supportChannelTypeCode[i] = (byte)i;
                        }
                    }
                    else
                    {
                        supportChannelTypeCode = new byte[25];
                        for (int i = 0; i < 7; i++)
                        { 
                            supportChannelTypeCode[i] = (byte)i;
                        }
                        for (int i = 8; i < 26; i++)
                        {
                            supportChannelTypeCode[i - 1] = (byte)i;
                        }
                    }
                    ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportChannelTypeCode, useChannelTypeCode);
                    tabAIThermo.TabPages[1].Controls.Add(ai);
                    ai.Top = 10;

                    chCJC = new ChCJCCtrl(gIO, OfflineFlag);
                    tabAIThermo.TabPages[1].Controls.Add(chCJC);
                    chCJC.Location = new Point(ai.Left + ai.Width - 10, 0);
                    
                    // Only this path builds TemperOffsetCtrl, to the right of chCJC. RunMonitor
                    // updates it only when the ID contains "19".
                    temper = new TemperOffsetCtrl(gIO, OfflineFlag);
                    tabAIThermo.TabPages[1].Controls.Add(temper);
                    temper.Location = new Point(chCJC.Left + chCJC.Width,  0  );
                    
                    moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                    tabAIThermo.TabPages[1].Controls.Add(moduleCJC);
                    moduleCJC.Location = new Point(ai.Left, ai.Top + ai.Height );
                }


            }
            else//7011 7013
            {
                // For single-type modules, ConfigCtrl handles one type code for the whole module,
                // and slot 0 of a new one-slot useChannelTypeCode starts with gIO.TT.
                supportModuleTypeCode = true;
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay,
                        supportModbusEngineer, supportModuleTypeCode);
                tabAIThermo.TabPages[0].Controls.Add(ioConfig);

                multiTypeCode = false;
                useChannelTypeCode = new byte[1];
                useChannelTypeCode[0] = (byte)gIO.TT;
                // 7011 modules get the WDT, DO alarm, DI and counter controls, plus a type-code
                // combo filled in step with supportChannelTypeCode.
                if (modID.IndexOf("7011") >= 0)
                {
                    hasWDT = true;
                    ConfigTypeWDT(multiTypeCode, hasWDT);
                    if (Firmware >= 0xB107 )
                    {
                        supportParity = true;
                    }
                    // 7011P offers 18 codes, 0 to 6 and 14 to 24, with code 14 in slot 7. Other
                    // 7011 models stop at 22, for 16 codes.
                    if (modID.IndexOf("7011P") >= 0)//2012_11_06
                    {
                        supportChannelTypeCode = new byte[16 + 2];
                        for (int i = 0; i < 7; i++)
                        {
                            supportChannelTypeCode[i] = (byte)i;
                            // Each offered code is also added to the combo as "[", two hex digits,
                            // "] " and its range text. Combo index i therefore holds
                            // supportChannelTypeCode[i], and LoadConfig and btnSetting_Click parse
                            // the code back from characters 1 and 2.
                            cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                        }
                        for (int i = 14; i < 25; i++)
                        {
                            supportChannelTypeCode[i - 7] = (byte)i;
                            cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                        }
                    }
                    else
                    {
                        supportChannelTypeCode = new byte[16];
                        for (int i = 0; i < 7; i++)
                        {
                            supportChannelTypeCode[i] = (byte)i;
                            cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                        }
                        for (int i = 14; i < 23; i++)
                        {
                            supportChannelTypeCode[i - 7] = (byte)i;
                            cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                        }
                    }
                            // The positions form a chain: aiAlarm right of ai, doAlarm below
                            // aiAlarm, di 10 pixels below doAlarm, and diCnt right of di. Each
                            // position depends on the control before it.
                            ai = new AICtrl(gIO, OfflineFlag, multiTypeCode,
                                supportChannelTypeCode, useChannelTypeCode);
                            tabAIThermo.TabPages[1].Controls.Add(ai);
                            aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag, useChannelTypeCode);
                            aiAlarm.Location = new Point(ai.Left + ai.Width, 0);
                            tabAIThermo.TabPages[1].Controls.Add(aiAlarm);
                            doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, 1);// DOCnt = 1
                            doAlarm.Location = new Point(ai.Left, aiAlarm.Top + aiAlarm.Height);
                            tabAIThermo.TabPages[1].Controls.Add(doAlarm);
                            // hasDI and hasCnt make RunMonitor poll di and diCnt.
                            hasDI = true;
                            di = new DICtrl(gIO, OfflineFlag);
                            di.Location = new Point(ai.Left, doAlarm.Height + doAlarm.Top + 10);
                            tabAIThermo.TabPages[1].Controls.Add(di);
                            hasCnt = true;
                            diCnt = new DICntCtrl(gIO, OfflineFlag, false);
                            tabAIThermo.TabPages[1].Controls.Add(diCnt);
                            diCnt.Location = new Point(di.Left + di.Width + 10, di.Top);
                            // This second call builds a new WDTCtrl that replaces the one from the
                            // earlier call. This instance is the one placed on the Host WDT tab
                            // and polled by RunMonitor.
                            ConfigTypeWDT(false, true);
                            tabAIThermo.TabPages[2].Controls.Add(wdt);
                            // IDs containing "D" get the LED control under di, with moduleCJC
                            // under the LED. Otherwise moduleCJC goes directly under di.
                            if (modID.IndexOf("D") >= 0)//7011D
                            {
                                led = new LEDCtrl(gIO, OfflineFlag);
                                tabAIThermo.TabPages[1].Controls.Add(led);
                                led.Location = new Point(di.Left, di.Top + di.Height);
                                moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                                tabAIThermo.TabPages[1].Controls.Add(moduleCJC);
                                moduleCJC.Location = new Point(led.Left, led.Top + led.Height);
                            }
                            else
                            {
                                moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                                tabAIThermo.TabPages[1].Controls.Add(moduleCJC);
                                moduleCJC.Location = new Point(di.Left, di.Top + di.Height);
                            }
                }
                else //7013,7018,7018P
                {
                    // The remaining single-type IDs. Only a 7018R with recent enough firmware
                    // switches to per-channel codes here.
                    hasWDT = false;
                    bool channelListReady = false;
                    // The firmware threshold depends on supportedProtocol: 0xB402 when it is below
                    // 1, and 0xB405 otherwise. Example: a Modbus-capable 7018R at 0xB403 falls
                    // through to the single-type path below.
                    if ((gIO.supportedProtocol < 1 && Firmware >= 0xB402)||
                        (gIO.supportedProtocol > 0 && Firmware >= 0xB405))
                    {
                        if (ID == "7018R")
                        {
                            multiTypeCode = true;
                            supportModuleTypeCode = false;
                            // The 7018R table holds 18 codes: 0 to 7, then 14 to 22 in slots 8 to
                            // 16, and 26 in slot 17. The combo also gets an entry for 255 that is
                            // not in the table. It therefore has 19 entries, and LoadConfig can
                            // select 255 when gIO.TT holds it.
                            supportChannelTypeCode = new byte[16 + 2];
                            for (int i = 0; i < 8; i++)
                            {
                                supportChannelTypeCode[i] = (byte)i;
                                cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                            }
                            for (int i = 14; i < 23; i++)
                            {
                                supportChannelTypeCode[i - 6] = (byte)i;
                                cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                            }
                            supportChannelTypeCode[17] = 26;
                            cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
                            cboTypeCode.Items.Add("[" + Utility.Hex(255, 2) + "] " + Var.gsRangeCode[255]);
                            // Called after multiTypeCode is set true. Because the ID is 7018R, the
                            // type-code combo stays visible. useChannelTypeCode gets eight slots
                            // before AICtrl receives it.
                            ConfigTypeWDT(multiTypeCode, hasWDT);
                            useChannelTypeCode = new byte[8];
                            ai = new AICtrl(gIO, OfflineFlag, multiTypeCode,
                                    supportChannelTypeCode, useChannelTypeCode);
                            tabAIThermo.TabPages[1].Controls.Add(ai);
                            channelListReady = true;
                        }
                    }

                    // Used by every other ID here, and by a 7018R whose firmware is below its
                    // threshold. ai is created in exactly one of the two paths, so the placement
                    // below always has it.
                    if (channelListReady == false)
                    {
                        ConfigTypeWDT(multiTypeCode, hasWDT);
                        // For newer firmware, or offline, 7018P offers 20 codes: 0 to 7, 14 to 24
                        // in slots 8 to 18, and 26 in slot 19. Other models offer 18: 0 to 7, 14
                        // to 22 in slots 8 to 16, and 26 in slot 17.
                        if (Firmware >= 0xB305  || Firmware == 0)
                        { 
                            if (modID == "7018P")
                            {
                                supportChannelTypeCode = new byte[16 + 2 + 2];
                                for (int i = 0; i < 8; i++)
                                {
                                    supportChannelTypeCode[i] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                for (int i = 14; i < 25; i++)
                                {
                                    supportChannelTypeCode[i - 6] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                supportChannelTypeCode[19] = 26;
                                cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
                            }
                            else
                            {
                                supportChannelTypeCode = new byte[16 + 2];
                                for (int i = 0; i < 8; i++)
                                {
                                    supportChannelTypeCode[i] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                for (int i = 14; i < 23; i++)
                                {
                                    supportChannelTypeCode[i - 6] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                supportChannelTypeCode[17] = 26;
                                cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
                            }
                        }
                        else
                        {
                            // Older firmware leaves out codes 7 and 26. 7018P offers 0 to 6 and 14
                            // to 24 in 18 slots, and other models 0 to 6 and 14 to 22 in 16 slots.
                            if (modID == "7018P")
                            {
                                supportChannelTypeCode = new byte[16 + 2];
                                for (int i = 0; i < 7; i++)
                                {
                                    supportChannelTypeCode[i] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                for (int i = 14; i < 25; i++)
                                {
                                    supportChannelTypeCode[i - 7] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                            }
                            else
                            {
                                supportChannelTypeCode = new byte[16];
                                for (int i = 0; i < 7; i++)
                                {
                                    supportChannelTypeCode[i] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                for (int i = 14; i < 23; i++)
                                {
                                    supportChannelTypeCode[i - 7] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                            }
                        }
                        ai = new AICtrl(gIO, OfflineFlag, multiTypeCode,
                                supportChannelTypeCode, useChannelTypeCode);
                        tabAIThermo.TabPages[1].Controls.Add(ai);
                    }
                    ai.Top = 10;
                    // chCJC is built only from firmware 0xB202, or offline. RunMonitor calls it
                    // for "18" IDs from 0xB202 and for "19" IDs.
                    if (Firmware >= 0xB202 || OfflineFlag == true)
                    {
                        chCJC = new ChCJCCtrl(gIO, OfflineFlag);
                        tabAIThermo.TabPages[1].Controls.Add(chCJC);
                        chCJC.Location = new Point( ai.Left + ai.Width   - 10, 0);
                    }
                    moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                    tabAIThermo.TabPages[1].Controls.Add(moduleCJC);
                    moduleCJC.Location = new Point(ai.Left, ai.Top + ai.Height + 10 );
                    
                }
            }

            // Remote or slotted modules that are not ru87K get the ini control above the setting
            // button. The button is widened to match and relabelled.
            if (gIO.isRemote || gIO.slotLocate >= 0)
            {
                if (gIO.module.ru87K == false)
                {
                    iniCtrl = new iniComment(gIO);
                    tabAIThermo.TabPages[0].Controls.Add(iniCtrl);
                    iniCtrl.Location = new Point(btnSetting.Left, btnSetting.Top - btnSetting.Height - 10);
                    btnSetting.Width = iniCtrl.Width;
                    btnSetting.Text = "Write Configurations to I/O Module";
                }                
            }

            // With ifDebug at 0, the Event Log tab is removed. It is found by name because its
            // index is 2 or 3, depending on whether the Host WDT tab was removed earlier.
            if (gIO.ifDebug == 0)
            {
                int i = 0;
                foreach (TabPage nPage in tabAIThermo.TabPages)
                {
                    if (nPage.Name == "tbEvent")
                    { break; }
                    i++;
                }
                tabAIThermo.TabPages.RemoveAt(i);
            }
            // With autoConfig on an online module, the three combos and the write button are
            // disabled. The DIP-switch path in RunMonitor can enable the format combo again.
            if (gIO.module.autoConfig == true && gIO.isOffline == false)
            {
                cboDataFormat.Enabled = false;
                cboTypeCode.Enabled = false;
                cboInputFilter.Enabled = false;
                btnSetting.Enabled = false;
            }
            }
            catch (Exception er)
            {
                // A failure ends setup at that point and is raised to EventCenter. Controls
                // already added stay on the form.
                EventCenter.Raise(er.Message, "ConfigID failed ");
            }
        }
        /// <summary>
        /// Config Host WDT and DO alarm config
        /// </summary>
        /// <param name="multitype"></param>
        /// <param name="ifWdt"> MCU WDT 30 Seconds timeout interval</param>
        private void ConfigTypeWDT(bool multitype, bool ifWdt)
        {
            // Stores both flags, which RunMonitor and LoadVer read. Per-channel modules other than
            // 7018R lose the type-code combo and its label. Each call with ifWdt true builds a new
            // WDTCtrl into wdt, and the caller adds it to a tab.
            multiTypeCode = multitype;
            hasWDT = ifWdt;
            if (multitype == true && ID != "7018R")
            { 
                cboTypeCode.Visible = false; 
                lbTypeCode.Visible = false;
            }
            if (ifWdt == true)
            {
                wdt = new WDTCtrl(gIO, OfflineFlag);
            }

        }

        /// <summary>
        /// The live polling loop. It runs on the UI thread inside UI_Thermo_Activated and stays
        /// responsive only through Application.DoEvents at the end of each pass. It ends when
        /// runFlag is cleared by Exit, Closing, a grade 2 event or a setting error.
        /// </summary>
        private void RunMonitor()
        {
            // rangeChanged, dipTypeCode and dipDataFormat are reused across passes. doData has one
            // slot per DO channel and is passed to doAlarm on each pass.
            bool rangeChanged = false;
            short[] doData = new short[DOCh];
            bool dipSwitchChange = false;
            byte dipTypeCode = 0;
            byte dipDataFormat = 0;
            while (runFlag == true)
            {
                // Only ZT-2018 sets hasDipSW, so this block runs only for that module.
                if (hasDipSW == true)
                {
                    dipSW.UpdateDipSwich(dipArray, ref hardwareAddress,
                                            ref hardwareConfig,
                                            ref hardwareFormat,
                                            ref hardwareTypeCode,
                                            ref dipSwitchChange);
                    // For IDs starting with "Z" or "LC", ioConfig decides from the switch bytes
                    // whether software configuration is enabled. A change since the previous pass
                    // counts as a switch change, and hardwareConfig becomes the inverse of the
                    // flag.
                    if (gIO.module.ID.Substring(0, 1) == "Z" || gIO.module.ID.Substring(0, 2) == "LC" )
                    {
                        enableSoftwareConfig = ioConfig.UpdateZTSoftwareConfig(dipArray);
                        if (enableSoftwareConfig != preSoftwareFlag)
                        {
                            dipSwitchChange = true;
                            preSoftwareFlag = enableSoftwareConfig;
                        }
                        hardwareConfig = !enableSoftwareConfig;
                    }
                    
                    // Under hardware configuration, the switches set FF and the combo follows.
                    // Below protocol 1 the index is FF & 0x03. Under Modbus, low bits of 0 give
                    // index 1 and any other value gives index 0; for example, FF 0x02 selects
                    // index 0. Because activated is true here, a selection that changes the index
                    // also runs cboDataFormat_SelectedIndexChanged, which writes the format bits
                    // through ioConfig.
                    if (hardwareConfig == true)
                    {
                        gIO.FF = (byte)hardwareFormat;
                        if (gIO.useProtocol < 1)
                        {
                            cboDataFormat.SelectedIndex = gIO.FF & 0x03;
                        }
                        else
                        {
                            if ((gIO.FF & 0x03) == 0)//Txx
                            {
                                cboDataFormat.SelectedIndex = 1;//bit 1 && bit 0
                            }
                            else
                            {
                                cboDataFormat.SelectedIndex = 0;
                            }
                        }
                    }
                    else//switch default config
                    {
                        // Under software configuration, the module is reread only on a pass where
                        // something changed. The result is stored into gIO.TT and gIO.FF before
                        // the combo is synced in the same way.
                        if (dipSwitchChange == true)
                        {
                            ioConfig.GetConfig(ref dipTypeCode, ref dipDataFormat);
                            gIO.TT = dipTypeCode;
                            gIO.FF = dipDataFormat;
                            if (gIO.useProtocol < 1)
                            {
                                cboDataFormat.SelectedIndex = gIO.FF & 0x03;
                            }
                            else
                            {
                                if ((gIO.FF & 0x03) == 0)//Txx
                                {
                                    cboDataFormat.SelectedIndex = 1;//bit 1 && bit 0
                                }
                                else
                                {
                                    cboDataFormat.SelectedIndex = 0;
                                }
                            }
                        }
                    }

                    // The format combo is locked while the switches decide the format. ai is told
                    // the switch address, mode and type code, and whether they changed.
                    if (AICh > 0)
                    {
                        useDataFormat = (short)(gIO.FF & 0x03);
                        if (hardwareConfig == true)
                        { cboDataFormat.Enabled = false; }
                        else
                        { cboDataFormat.Enabled = true; }
                        ai.UpdateZTDipswitchConfig(false, hardwareAddress, hardwareConfig
                            , hardwareTypeCode, dipSwitchChange);
                    }
                }

                // hasWDT is true only on the 7011 branch, which also builds doAlarm and aiAlarm.
                // aiAlarm receives the array from the previous pass, because useChannelTypeCode is
                // replaced just below.
                if (hasWDT == true)
                {
                    wdt.UpdateWDT(); 
                    doAlarm.UpdateAlarmDO(doData);
                    aiAlarm.UpdateUseTypeCode(useChannelTypeCode);
                }
                // The array ai returns replaces the shared one. Every later step of this pass, and
                // aiAlarm on the next pass, sees the codes ai holds.
                useChannelTypeCode = ai.UpdateAI();
                // hasCJC is true when any channel code lies in 14 to 25. Example: codes {0, 3, 15,
                // 0} give true because of the 15.
                if (multiTypeCode == true)// at least one 
                {
                    hasCJC = false;
                    for (int i = 0; i < useChannelTypeCode.Length; i++)
                    {
                        if (useChannelTypeCode[i] >= 14 && useChannelTypeCode[i] <= 25)
                        {
                            hasCJC = true;                            
                        }
                    }
                    // For 7018R, channels 1 to aiCh - 1 are compared with channel 0. A reload
                    // happens in two states: the channels differ while gIO.TT is not 255, or they
                    // all match while gIO.TT is 255. Clearing rangeChanged after the first reload
                    // makes the second test depend only on the TT left in gIO.
                    if (ID == "7018R")
                    {
                        rangeChanged =false;
                        byte firstCode = useChannelTypeCode[0];
                        for (int i = 1; i < gIO.module.aiCh; i++)
                        {
                            if (useChannelTypeCode[i] != firstCode)
                            {
                                rangeChanged = true;
                                break;
                            }
                        }
                        if (rangeChanged == true && gIO.TT != 255)
                        {
                            ioConfig.GetConfig(ref dipTypeCode, ref dipDataFormat);
                            rangeChanged = false;
                            LoadConfig(gIO);
                        }
                        if (rangeChanged == false && gIO.TT == 255)
                        {
                            ioConfig.GetConfig(ref dipTypeCode, ref dipDataFormat);
                            LoadConfig(gIO);
                        }
                    }
                }
                else
                {
                    // With one code for the whole module, slot 0 alone decides hasCJC, using the
                    // same 14 to 25 range.
                    if (useChannelTypeCode[0] >= 14 && useChannelTypeCode[0] <= 25)
                    {
                        hasCJC = true;
                    }
                    else
                    {
                        hasCJC = false;
                    }
                }
                // && binds tighter than ||, so the test reads as (ID has "18" and firmware is at
                // least 0xB202) or ID has "19".
                if (ID.IndexOf("18") >= 0 && Firmware >= 0xB202 || ID.IndexOf("19") >= 0)
                {
                    chCJC.UpdateCHCJCEnable(multiTypeCode, useChannelTypeCode);
                }
                // Every branch of ConfigID builds moduleCJC, so it is updated without a check.
                moduleCJC.UpdateCJCTemper(hasCJC);
                // temper is built only on the "19" path of ConfigID and is updated under an ID
                // test for "19".
                if (ID.IndexOf("19") >= 0)
                {
                    temper.UpdateCHTemperEnable(multiTypeCode, useChannelTypeCode);
                }
                // A 5 ms pause on each pass keeps the loop from polling back to back.
                Thread.Sleep(5);
                // The latch values are only receiving locals for di. The counter is read when
                // hasCnt is set, and ConfigID sets it together with hasDI.
                if (hasDI == true)
                {
                    short phycialL   = 0;//for debug later
                    short occurL     = 0;
                    short clearLatch = 0;
                    di.UpdateAlarmDIO(ref phycialL, ref occurL, ref clearLatch);
                    if (hasCnt == true)
                    {
                        diCnt.UpdateCnt();
                    }
                }
                if (hasDSub == true)
                {
                    GetDSubStatus();
                }
                // Clicks, repaints and Close run from here. Exit, Closing and a failed write clear
                // runFlag, so the while test ends the loop once this returns.
                Application.DoEvents();
            }//while end
        }

        /// <summary>
        /// Reads the DSub connector state through Protocol and shows it in txtDSub. The text
        /// changes only when the call returns error 0: data 1 shows disconnected and any other
        /// value shows connected. The protocol error code is returned.
        /// </summary>
        public Int16 GetDSubStatus()
        {
            byte data = 0;
            short error = 0;
            CmdDebug debug = new CmdDebug("GetDSubStatus");
            error = Protocol.GetDSubConnector(gIO, ref debug, ref data);
            if (error == 0)
            {
                if (data == 1)
                { txtDSub.Text = "Daughter board disconnected"; }
                else
                { txtDSub.Text = "Daughter board connected"; }
            }
            return error;
        }

        /// <summary>
        /// Form exit button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // Clearing runFlag ends the RunMonitor loop once Close returns to it through DoEvents.
            runFlag = false;
            this.Close();
        }
        /// <summary>
        /// Get version information about referenced dll
        /// </summary>
        private void LoadVer()
        {
            // Lists the versions of this form's assembly and the assemblies it references. The
            // ioConfig and ai lines need ConfigID to have built both. The optional lines depend on
            // an ID containing "D", on hasWDT, or on a remote module that is not ru87K.
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(Utility.assemName + ".dll Version :" + Utility.assemVer);
            lstAbout.Items.Add(Protocol.assemName + ".dll Version :" + Protocol.assemVer);
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(ai.assemName + ".dll Version :" + ai.assemVer);
            if (gIO.module.ID.IndexOf("D") >= 0)
            {
                lstAbout.Items.Add(led.assemName + ".dll Version :" + led.assemVer);
            }
            // hasCJC is known only once the monitor runs, so the CJC controls built are listed.
            if (moduleCJC != null)
                lstAbout.Items.Add(moduleCJC.assemName + ".dll Version :" + moduleCJC.assemVer);
            if (chCJC != null)
                lstAbout.Items.Add(chCJC.assemName + ".dll Version :" + chCJC.assemVer);
            if (hasWDT == true)
            {
                lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
                lstAbout.Items.Add(doAlarm.assemName + ".dll Version :" + doAlarm.assemVer);
            }
            if (gIO.isRemote == true && gIO.module.ru87K == false)
            {
                lstAbout.Items.Add(iniCtrl.assemName + ".dll Version :" + iniCtrl.assemVer);
            }
        }
        /// <summary>
        /// Form Load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UI_Thermo_Load(object sender, System.EventArgs e)
        {
            // Load runs before the first Activated, so activated is still false and the combo
            // selections LoadConfig makes here write nothing back.
            try
            {
                // LoadVer shares the try, so a failure in it also skips the configuration read.
                LoadVer();
                
                ioConfig.GetConfig(ref useTT, ref useFF);
                LoadConfig(gIO);
            }
            catch (Exception er)
            {
                EventCenter.Raise(er.Message, "Exception at FormLoad");
            }

            // Remote modules show the ID, four-digit hex firmware and an offline tag. Other
            // offline modules show only the ID and the tag, and online ones show the ID and
            // firmware. Example: firmware 0xB305 appears as "Firmware[B305]".
            if (gIO.isRemote)
            {
                this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            }
            else if (gIO.isOffline && !gIO.isRemote)
            {
                this.Text = ID + " [Offline Configuration]";
            }
            else
            {
                this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "]";
            }
            this.tabAIThermo.SelectedIndex = 0;//2011-1-21
            // Tells EventCenter that this module's window is active, passing its handle.
            EventCenter.ActivatedEvent(ID, this.Handle);
        }
      
        /// <summary>
        /// Clearing runFlag lets the RunMonitor loop exit. The events are unsubscribed here too,
        /// for a loop that ended on an exception or never started.
        /// </summary>
        private void UI_Thermo_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            frmActivated = false;
            runFlag = false;
            
            activated = false;
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);

            // With protocol logging on and a Modbus protocol, the service commands are saved under
            // Document.logPath. The file name is the ID, an underscore, the four-digit hex
            // firmware and ".csv". The Modbus register list is then refreshed.
            if (Utility.LogProtocol == true && gIO.useProtocol > 0)
            {
                gIO.SaveServiceCmd(Document.logPath, ID + "_" + Firmware.ToString("X4") + ".csv", ID);
                ModTable.UpdateModbusRegisterSupportModuleList();
            }
        }

        private void UI_Thermo_Activated(object sender, System.EventArgs e)
        {
            // Activated fires each time the form regains focus, including from DoEvents inside
            // RunMonitor. frmActivated makes only the first call start the loop.
            if (frmActivated == false)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
                try
                {
                    Var.activateCnt++;
                    // RunMonitor blocks here until runFlag is cleared, so the lines after it run
                    // only when the loop ends.
                    RunMonitor();
                    // After the loop, the three handlers are removed with 100 ms pauses between
                    // steps, followed by a final DoEvents.
                    Thread.Sleep(100);
                    EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
                    Thread.Sleep(100);
                    EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
                    Thread.Sleep(100);
                    EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    // An exception in the loop ends monitoring without closing the form. The
                    // handlers then stay subscribed until Closing removes them.
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }
        }

        /// <summary>
        /// Update to Config to Module including TypeCode DataFormat and Input Filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            try
            {
                // i stays 0 for per-channel modules other than 7018R and is still passed to
                // UpdateModuleConfig.
                byte i = 0;
                short error = 0;
                if (multiTypeCode == false || ID == "7018R")
                {
                    // The combo text starts with "[" and two hex digits, so "[0E] ..." gives 14.
                    // With no selection, Items[-1] throws and the catch reports it.
                    string typeCode = (string)cboTypeCode.Items[cboTypeCode.SelectedIndex];
                    i = Convert.ToByte(typeCode.Substring(1, 2), 16);
                    useChannelTypeCode[0] = i;                    
                }
                // Any nonzero error closes the form, clearing runFlag first so the monitor loop
                // stops.
                error = ioConfig.UpdateModuleConfig(i);
                if (error != 0)
                {
                    runFlag = false;
                    this.Close();
                }
                else
                {
                    // After a uniform write on a per-channel 7018R, each channel's code is reread
                    // and the local copy is set to the written code. 255 is excluded.
                    if (multiTypeCode && ID == "7018R" && i != 255)
                    {
                        // k runs from 0 to AICh - 1, so useChannelTypeCode must have at least AICh
                        // slots.
                        for (short k = 0; k < AICh; k++)
                        {
                            ai.GetChTypeCode(k);
                            useChannelTypeCode[k] = i;
                        }
                    }
                    // LoadConfig then selects the combo entries again from gIO after the write.
                    LoadConfig(gIO);
                }
                // This runs whether or not the write returned an error.
                if (gIO.isRemote == true && gIO.module.ru87K == false)
                {
                    iniCtrl.ToRemote();
                }
            }
            catch (Exception err)
            {
                EventCenter.Raise(err.Message, "Show type code error");
            }
        }
        /// <summary>
        /// Copies gIO.FF and gIO.TT into the combos. Remote modules use remoteProtocol and local
        /// ones useProtocol to choose the format mapping. When called after activation, from
        /// RunMonitor, OnConfigEvent or btnSetting_Click, the selections it changes fire the combo
        /// handlers.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            bool validTypeCode = false;
            gIO = io;
            int useProtocol =0;
            if (gIO.isRemote)
            { useProtocol = gIO.remoteProtocol; }
            else
            { useProtocol = gIO.useProtocol; }
            // Below protocol 1, FF 0x81 gives index 1 (FF & 0x03). Under Modbus, low bits of 0
            // select index 1 and any other value selects index 0.
            if (useProtocol < 1)
            {
                cboDataFormat.SelectedIndex = gIO.FF & 0x03;
            }
            else
            {
                if ((gIO.FF & 0x03) == 0)//Txx
                {
                    cboDataFormat.SelectedIndex = 1;//bit 1 && bit 0
                }
                else
                {
                    cboDataFormat.SelectedIndex = 0;
                }
            }
            useDataFormat = (short)(gIO.FF & 0x03);
            // Bit 7 chooses the filter entry even when the filter combo is hidden.
            cboInputFilter.SelectedIndex = (gIO.FF & 0x80) >> 7;
            if (multiTypeCode == false || ID == "7018R")
            {
                // Every entry is compared with no early exit, so the last entry whose code equals
                // gIO.TT is selected; for example, TT 0x0F selects "[0F] ...". If none matches,
                // the selection stays as it was and an error box names the missing code.
                for (int i = 0; i < cboTypeCode.Items.Count; i++)
                {
                    string typeCode = (string)cboTypeCode.Items[i];
                    if (Convert.ToByte(typeCode.Substring(1, 2), 16) == gIO.TT)
                    {
                        useChannelTypeCode[0] = (byte)gIO.TT;
                        cboTypeCode.SelectedIndex = i;
                        validTypeCode = true;
                    }
                }
                if (validTypeCode == false)
                {
                    MessageBox.Show(gIO.module.ID 
                        +"has not type " + string.Format("{0:X2}h", gIO.TT), "Error");
                }
            }
        }


        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Writes each event line, in list order, through Document.TLog under the module
                // ID.
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(ID, lstEvent.Items[i].ToString());
                }
            }
            catch (Exception er)
            {
                EventCenter.Raise(er.Message, "Exception at SaveEventMessage");
            }
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            lstEvent.Items.Clear();
        }
        public int Firmware
        {
            // Converts the module's firmware value with Utility.ToFirmware into the integer that
            // ConfigID and RunMonitor compare with thresholds such as 0xB305.
            get { return Utility.ToFirmware(gIO.module.Firmware); }
        }
        public string ID
        {
            get { return gIO.module.ID; }
        }
        public short AICh
        {
            get { return gIO.module.aiCh; }
        }
        public short DOCh
        {
            get { return gIO.module.doCh; }
        }
        public short DICh
        {
            get { return gIO.module.diCh; }
        }
        /// <summary>
        /// Collects Name and Text pairs for the form's direct controls, each tab page and each
        /// page's direct children. It skips combos, text boxes, numeric boxes, list boxes and empty
        /// text, then saves the pairs as the English table for this module ID. Controls inside the
        /// user controls that ConfigID adds are not visited.
        /// </summary>
        private void SaveUILanguage()
        {
            string key = string.Empty;
            string val = string.Empty;
            ArrayList keys = new ArrayList();
            ArrayList vals = new ArrayList();
            string sConfigPath = string.Empty;

            try
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl is ComboBox || ctrl is TextBox)
                        continue;
                    if (ctrl is TabControl)
                    {
                        TabControl tabPage = (TabControl)ctrl;
                        for (int i = 0; i < tabPage.TabPages.Count; ++i)
                        {                             
                            key = tabPage.TabPages[i].Name;
                            val = tabPage.TabPages[i].Text;
                            keys.Add(key);
                            vals.Add(val);
                            foreach (Control ctrl1 in tabPage.TabPages[i].Controls)
                            {
                                if (ctrl1 is ComboBox || ctrl1 is TextBox
                                    || ctrl1 is NumericUpDown || ctrl1 is ListBox)
                                    continue;

                                key = ctrl1.Name;
                                val = ctrl1.Text;
                                if (val != "" && val != null)
                                {
                                    keys.Add(key);
                                    vals.Add(val);
                                }  
                            }
                        }
                    }
                    else
                    {
                        if (ctrl is ListBox)
                            continue;
                        key = ctrl.Name;
                        val = ctrl.Text;
                        if (val != "" && val != null)
                        {
                            keys.Add(key);
                            vals.Add(val);
                        }
                    }
                }
                Document.SaveUILanguage(ID, "English", keys, vals, false);
            }
            catch (Exception er)
            {
                EventCenter.Raise(er.Message, "Exception at SaveUILanguage");
            }        
        }
        /// <summary>
        /// For the language in Utility.UseLanguage, sets Text on each tab page and control whose
        /// Name matches a key, and the first matching key wins. Nothing changes unless
        /// Document.LoadLanguage returns true.
        /// </summary>
        private void LoadUILanguage()
        {
            ArrayList keys = new ArrayList();
            ArrayList vals = new ArrayList();
            string sConfigPath = string.Empty;

            try
            {
                if (Document.LoadLanguage(ID, Utility.UseLanguage, ref keys, ref vals))
                {
                    foreach (Control ctrl in this.Controls)
                    {
                        if (ctrl is ComboBox)
                            continue;
                        if (ctrl is TabControl)
                        {
                            TabControl tabPage = ctrl as TabControl;
                            for (int i = 0; i < tabPage.TabPages.Count; ++i)
                            {
                                for (int j = 0; j < keys.Count; ++j)
                                {
                                    if (tabPage.TabPages[i].Name == (string)keys[j])
                                    {
                                        tabPage.TabPages[i].Text = (string)vals[j];
                                        break;
                                    }
                                }
                                foreach (Control ctrl1 in tabPage.TabPages[i].Controls)
                                {
                                    if (ctrl1 is ComboBox || ctrl1 is TextBox
                                        || ctrl1 is NumericUpDown || ctrl1 is ListBox)
                                        continue;
                                    for (int j = 0; j < keys.Count; ++j)
                                    {
                                        if (ctrl1.Name == (string)keys[j])
                                        {
                                            ctrl1.Text = (string)vals[j];
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (ctrl is ListBox)
                                continue;
                            for (int j = 0; j < keys.Count; ++j)
                            {
                                if (ctrl.Name == (string)keys[j])
                                {
                                    ctrl.Text = (string)vals[j];
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                EventCenter.Raise(er.Message, "Exception at LoadUILanguage");
            }
        }

        private void cboDataFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changes made before activation are ignored, so LoadConfig during Load writes
            // nothing.
            if (frmActivated == true && activated == true)
            {
                byte dataFormat = 0;

                // For remote modules with remoteProtocol above 0, index 0 maps to format 2 and
                // index 1 to format 0. Any other index, including -1 after the list is cleared,
                // leaves format 0.
                if (gIO.isRemote)
                {
                    if (gIO.remoteProtocol > 0)//Modbus
                    {
                        switch (cboDataFormat.SelectedIndex)
                        {
                            case 0:
                                dataFormat = 2;
                                break;
                            case 1:
                                dataFormat = 0;
                                break ;
                            default:
                                break ;
                        }
                    }
                    else
                    { dataFormat = (byte)cboDataFormat.SelectedIndex; }
                    // Formats map to bits as follows: 0 sets bit0 0 and bit1 0, 1 sets bit0 1 and
                    // bit1 0, 2 sets bit0 0 and bit1 1, and 3 sets both to 1. The remote path
                    // returns here and skips the local path.
                    switch (dataFormat)
                    {
                        case 0:
                        case 1:
                            ioConfig.SetFFBit(0, dataFormat);
                            ioConfig.SetFFBit(1, 0);
                            break;
                        case 2:
                            ioConfig.SetFFBit(0, 0);
                            ioConfig.SetFFBit(1, 1);
                            break;
                        case 3:
                            ioConfig.SetFFBit(0, 1);
                            ioConfig.SetFFBit(1, 1);
                            break;
                        default:
                            break;
                    }
                    return;
                }
                if (gIO.useProtocol > 0)//Modbus
                {
                    switch (cboDataFormat.SelectedIndex)
                    {
                        case 0:
                            dataFormat = 2;
                            break;
                        case 1:
                            dataFormat = 0;
                            break;
                        default:
                            break;
                    }
                }
                else
                { dataFormat = (byte)cboDataFormat.SelectedIndex; }
                // The local path handles formats 0 to 2 with the same bit pattern. Below protocol
                // 1 only three strings are listed, so index 3 cannot occur.
                switch (dataFormat)
                {
                    case 0:
                    case 1:
                        ioConfig.SetFFBit(0, dataFormat);
                        ioConfig.SetFFBit(1, 0);                        
                        break;
                    case 2:
                        ioConfig.SetFFBit(0, 0);
                        ioConfig.SetFFBit(1, 1);
                        break;
                    default:
                        break;
                }
            }
        }

        private void cboInputFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (frmActivated == true && activated == true)
            {
                // The index goes straight to FF bit 7: 0 for 60Hz and 1 for 50Hz.
                byte TT = (byte)cboInputFilter.SelectedIndex;
                ioConfig.SetFFBit(7, TT);
            }
        }
        /// <summary>
        /// Update Type code as [** Description]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboTypeCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int addressListIndex = -1;
            string cmd = String.Empty;
            string returned = String.Empty;

            // Only remote modules act here, and there is no activation check, so LoadConfig's
            // selections also run it. The code is parsed from the entry text as in
            // btnSetting_Click.
            if (gIO.isRemote)
            {
                byte TT = 0;
                string tmp = (string)this.cboTypeCode.Items[cboTypeCode.SelectedIndex];
                TT = Convert.ToByte(tmp.Substring(1, 2), 16);

                // An addressListIndex still at -1 after GetCmd means nothing is written.
                cmd = OffLineIO.GetCmd(gIO.slotLocate, 
                    "MODULE_CONFIG", ref addressListIndex);

                if (addressListIndex != -1)
                {
                    // Eight characters are taken from position 2, and their characters 2 and 3 are
                    // replaced by the type code in hex. Example: "01020304" with code 0x0F becomes
                    // "010F0304".
                    string sendData = cmd.Substring(2, 8);
                    sendData = sendData.Substring(0, 2) + TT.ToString("X2") + sendData.Substring(4, 4);
                    OffLineIO.SetCmd(gIO,
                        gIO.netAddress, gIO.slotLocate, ref addressListIndex, "25", "MODULE_CONFIG", sendData);
                }
            }
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components holds designer components. base.Dispose disposes the controls that are
            // children of the form.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
             System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI_Thermo));
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.txtDSub = new System.Windows.Forms.TextBox();
            this.lbDSub = new System.Windows.Forms.Label();
            this.lbDataFormat = new System.Windows.Forms.Label();
            this.cboDataFormat = new System.Windows.Forms.ComboBox();
            this.lbFilter = new System.Windows.Forms.Label();
            this.cboInputFilter = new System.Windows.Forms.ComboBox();
            this.lbTypeCode = new System.Windows.Forms.Label();
            this.cboTypeCode = new System.Windows.Forms.ComboBox();
            this.btnSetting = new System.Windows.Forms.Button();
            this.tabAIThermo = new System.Windows.Forms.TabControl();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.tbConfiguration.SuspendLayout();
            this.tabAIThermo.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            this.tbConfiguration.Controls.Add(this.txtDSub);
            this.tbConfiguration.Controls.Add(this.lbDSub);
            this.tbConfiguration.Controls.Add(this.lbDataFormat);
            this.tbConfiguration.Controls.Add(this.cboDataFormat);
            this.tbConfiguration.Controls.Add(this.lbFilter);
            this.tbConfiguration.Controls.Add(this.cboInputFilter);
            this.tbConfiguration.Controls.Add(this.lbTypeCode);
            this.tbConfiguration.Controls.Add(this.cboTypeCode);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(611, 337);
            this.tbConfiguration.Text = "Configuration";
            this.txtDSub.Location = new System.Drawing.Point(116, 269);
            this.txtDSub.Name = "txtDSub";
            this.txtDSub.Size = new System.Drawing.Size(155, 23);
            this.txtDSub.TabIndex = 114;
            this.txtDSub.Text = "0";
            this.txtDSub.Visible = false;
            this.lbDSub.Location = new System.Drawing.Point(10, 269);
            this.lbDSub.Name = "lbDSub";
            this.lbDSub.Size = new System.Drawing.Size(109, 19);
            this.lbDSub.Text = "DSub Connector";
            this.lbDSub.Visible = false;
            this.lbDataFormat.Location = new System.Drawing.Point(10, 151);
            this.lbDataFormat.Name = "lbDataFormat";
            this.lbDataFormat.Size = new System.Drawing.Size(109, 16);
            this.lbDataFormat.Text = "Analog Format";
            this.cboDataFormat.Location = new System.Drawing.Point(127, 146);
            this.cboDataFormat.Name = "cboDataFormat";
            this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
            this.cboDataFormat.TabIndex = 78;
            this.cboDataFormat.SelectedIndexChanged += new System.EventHandler(this.cboDataFormat_SelectedIndexChanged);
            this.lbFilter.Location = new System.Drawing.Point(12, 176);
            this.lbFilter.Name = "lbFilter";
            this.lbFilter.Size = new System.Drawing.Size(67, 16);
            this.lbFilter.Text = "60/50 Hz";
            this.cboInputFilter.Location = new System.Drawing.Point(127, 171);
            this.cboInputFilter.Name = "cboInputFilter";
            this.cboInputFilter.Size = new System.Drawing.Size(124, 23);
            this.cboInputFilter.TabIndex = 72;
            this.cboInputFilter.SelectedIndexChanged += new System.EventHandler(this.cboInputFilter_SelectedIndexChanged);
            this.lbTypeCode.Location = new System.Drawing.Point(10, 203);
            this.lbTypeCode.Name = "lbTypeCode";
            this.lbTypeCode.Size = new System.Drawing.Size(76, 16);
            this.lbTypeCode.Text = "Type Code";
            this.cboTypeCode.Location = new System.Drawing.Point(127, 198);
            this.cboTypeCode.Name = "cboTypeCode";
            this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
            this.cboTypeCode.TabIndex = 69;
            this.cboTypeCode.SelectedIndexChanged += new System.EventHandler(this.cboTypeCode_SelectedIndexChanged);
            this.btnSetting.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnSetting.Location = new System.Drawing.Point(274, 246);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(224, 27);
            this.btnSetting.TabIndex = 60;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            this.tabAIThermo.Controls.Add(this.tbConfiguration);
            this.tabAIThermo.Controls.Add(this.tbAI);
            this.tabAIThermo.Controls.Add(this.tbWDT);
            this.tabAIThermo.Controls.Add(this.tbEvent);
            this.tabAIThermo.Controls.Add(this.tbAbout);
            this.tabAIThermo.Location = new System.Drawing.Point(3, 0);
            this.tabAIThermo.Name = "tabAIThermo";
            this.tabAIThermo.SelectedIndex = 0;
            this.tabAIThermo.Size = new System.Drawing.Size(619, 366);
            this.tabAIThermo.TabIndex = 53;
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(611, 337);
            this.tbAI.Text = "AI";
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(611, 337);
            this.tbWDT.Text = "Host WDT";
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(611, 337);
            this.tbEvent.Text = "Event Log";
            this.ckLogOption.Location = new System.Drawing.Point(321, 272);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 112;
            this.ckLogOption.Text = "Log All Commands";
            this.btnSaveEvent.Location = new System.Drawing.Point(9, 267);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            this.btnSaveEvent.TabIndex = 111;
            this.btnSaveEvent.Text = "Save To path\\Log\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(615, 258);
            this.lstEvent.TabIndex = 109;
            this.btnClear.Location = new System.Drawing.Point(201, 268);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(611, 337);
            this.tbAbout.Text = "About";
            this.lstAbout.Location = new System.Drawing.Point(7, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(608, 274);
            this.lstAbout.TabIndex = 0;
            this.btnExit.Location = new System.Drawing.Point(3, 372);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(74, 24);
            this.btnExit.TabIndex = 52;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.statusBar.Location = new System.Drawing.Point(0, 398);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(625, 24);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(625, 422);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.tabAIThermo);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UI_Thermo";
            this.Text = "frm18";
            this.Load += new System.EventHandler(this.UI_Thermo_Load);
            this.Activated += new System.EventHandler(this.UI_Thermo_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.UI_Thermo_Closing);
            this.tbConfiguration.ResumeLayout(false);
            this.tabAIThermo.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }

}
