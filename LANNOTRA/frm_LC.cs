/*
 * Configures and monitors a single I/O module, choosing its layout from the module ID held in the
 * shared CIO object. The constructor subscribes to EventCenter and calls ConfigID, which removes
 * tabs for channel kinds the module lacks and builds the per-model sub-controls. The Load handler
 * then fills the About list, reads the module settings and sets the title. The first Activated
 * event starts RunMonitor. RunMonitor is a polling loop on the UI thread that refreshes the
 * sub-controls and pumps messages with DoEvents until runFlag is cleared by Exit, Closing or a
 * remote-offline event. The Set button writes the DI connection, display format and ON delay, then
 * the module configuration, and reads them back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
namespace LANNOTRA{
public class frm_LC : System.Windows.Forms.Form{
	private AOCtrl ao;
	private AICtrl ai;
	private ConfigCtrl ioConfig;
	private WDTCtrl wdt;
	private DOCtrl doCtl;
	private DICtrl di;
	private DICntCtrl diCnt;
	private DILatchCtrl diLatch;
	private dipSwCtrl dipSW;
    /// <summary>
    /// Created only for remote or slot-located modules that are not ru87K; btnSetting_Click relies
    /// on the same condition before calling it.
    /// </summary>
    private iniComment iniCtrl;
    private TemperOffsetCtrl temper;
	private DIAlarmCtrl diAlm;
	private CIO gIO;

	/// <summary>
	/// Filled by ioConfig.GetConfig during Load.
	/// </summary>
	private byte useTT = 0;
	private byte useFF = 0;
	private bool hasDipSW=true;
	private bool hasWDT =false;
	private bool multiTypeCode = false;
    /// <summary>
    /// Refreshed by dipSW.UpdateDipSwich on each monitor pass; only indices 0 to 3 are read to
    /// label the switches.
    /// </summary>
    private byte[] dipArray = new byte[16];
    private int hardwareAddress;
    private bool hardwareConfig;
    private int  hardwareFormat;
    private int hardwareTypeCode;
	private bool enableSoftwareConfig;
	private bool preSoftwareFlag;
	public string assemName = string.Empty;
	public string assemVer = string.Empty;

	/// <summary>
	/// Passed to AICtrl at construction and then replaced by the array that ai.UpdateAI returns on
	/// each pass.
	/// </summary>
	private byte[] useChannelTypeCode =new byte[256];
	private byte[] supportChannelTypeCode = new byte[256];
	private byte[] useAoChannelTypeCode =new byte[256];
	private byte[] supportAoChannelTypeCode = new byte[256];
	/// <summary>
	/// Filled with lbBit0 to lbBit3 at the end of Load; RunMonitor starts later, on activation, and
	/// indexes it.
	/// </summary>
	private System.Windows.Forms.Label[] lbBit = new System.Windows.Forms.Label[4];
	private short useDataFormat = 0;
    /// <summary>
    /// Makes sure RunMonitor is started only once per opening, even though Activated fires on every
    /// refocus; Closing resets it.
    /// </summary>
    private bool frmActivated = false;
    /// <summary>
    /// Gates OnConfigEvent and OnExceptionMessage so they only touch the UI once monitoring has
    /// started.
    /// </summary>
    private bool activated = false;
    /// <summary>
    /// Loop condition of RunMonitor; clearing it from any handler pumped by DoEvents ends the loop
    /// on its next check.
    /// </summary>
    private bool runFlag =false;
    private bool OfflineFlag = false;
	private bool supportParity = false;
	private bool supportDelay = false;
	private bool supportModbusEngineer = false;
    private bool supportModuleTypeCode = false;
    /// <summary>
    /// Resized to doCh entries in the constructor, then replaced by diAlm.UpdateAlarmStatus on
    /// LC131 and handed to the DO control.
    /// </summary>
    private byte[]  lockBit=new byte[16];
    #region 定义控件
    private System.Windows.Forms.TabPage tbConfiguration;
    private System.Windows.Forms.Button btnSetting;

    private System.Windows.Forms.Label lbBit3;
    private System.Windows.Forms.Label lbBit2;
    private System.Windows.Forms.Label lbBit1;
    private System.Windows.Forms.Label lbBit0;

    private System.Windows.Forms.Label lbDelayLimit;
    private System.Windows.Forms.TextBox txtOnDelay;
    private System.Windows.Forms.Label lbONDelay;
    private System.Windows.Forms.TabPage tbAbout;
    private System.Windows.Forms.ListBox lstAbout;
    private System.Windows.Forms.Button btnExit;
    private System.Windows.Forms.TabControl tabAI;
    private System.Windows.Forms.TabPage tbDI;
    private System.Windows.Forms.TabPage tbAO;
    private System.Windows.Forms.TabPage tbWDT;
    private System.Windows.Forms.TabPage tbEvent;
    private System.Windows.Forms.CheckBox ckLogOption;
    private System.Windows.Forms.Button btnSaveEvent;
    private System.Windows.Forms.ListBox lstEvent;
    private System.Windows.Forms.Button btnClear;
    private System.Windows.Forms.StatusBar statusBar;
    private System.Windows.Forms.TabPage tbAI;
    private System.Windows.Forms.TabPage tbDO;
    private System.Windows.Forms.Label lbBase;
    private PictureBox pF;
    private RadioButton rdoF;
    private PictureBox pC;
    private RadioButton rdoC;
    private System.Windows.Forms.Label lbDisplayFormat;
    private ComboBox cboDIConnect;
    private System.Windows.Forms.Label lbDIConnection;
    private CheckBox ckDIConnection;
	private System.ComponentModel.IContainer components;
	#endregion


	/// <summary>
	/// InitializeComponent must run before ConfigID, because ConfigID removes and fills the
	/// designer's tab pages. The handlers are subscribed before the try block, so they stay
	/// registered even if ConfigID fails.
	/// </summary>
	public frm_LC(CIO io, bool ifOffline)
	{

		InitializeComponent();
		System.Reflection.Assembly oAssembly =  System.Reflection.Assembly.GetExecutingAssembly();
		System.Reflection.AssemblyName assemblyName = oAssembly.GetName();			
		this.assemName = assemblyName.Name;	
		this.assemVer = assemblyName.Version.ToString();	
		this.gIO = io;
		// Written into the shared CIO object, so every sub-control built from gIO sees the same
		// offline state.
		this.gIO.isOffline = ifOffline;
		EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);	
        EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
        EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
        try
		{
            this.OfflineFlag = ifOffline;
            this.lockBit = new byte[this.gIO.module.doCh]; 
            this.ConfigID();
		}
		catch(Exception er)
		{
			EventCenter.Raise(er.Message, "Init UI failed ");
		}
			

	}
    /// <summary>
    /// Only matters for remote modules. Protocol 2 is stored as 3, and any other value is stored
    /// unchanged; for example, 1 stays 1 and 2 becomes 3.
    /// </summary>
    private void OnProtocolChanged(int protocol)
    {
        if (gIO.isRemote)
        {
            if(protocol==2)
            {
                gIO.remoteProtocol = 3;
            }
            else
            {
                gIO.remoteProtocol = (short)protocol;
            }
            
        }
    }

    private void btnExit_Click(object sender, System.EventArgs e)
    {
        runFlag = false;
        this.Close();

    }
    /// <summary>
    /// RunMonitor does not return until its loop ends, so the unsubscribes below run only after
    /// monitoring has stopped.
    /// </summary>
    private void frm_LC_Activated(object sender, System.EventArgs e)
    {

        if (frmActivated == false)
        {
            frmActivated = true;
            this.runFlag = true;
            this.activated = true;
            try
            {
                RunMonitor();
                // removed hander
                EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);   
                EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
                EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            }
            catch(Exception )
            {
                this.runFlag = false;
            }

           
        }

    }

    /// <summary>
    /// Clearing runFlag lets a running RunMonitor loop leave on its next check.
    /// </summary>
    private void frm_LC_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        this.runFlag = false;
        this.activated = false;
        this.frmActivated = false;
        // ask modbus table save support module list if open logmode
        if(Utility.LogProtocol)
        {
            // With protocol logging on, the command log is saved as ID_firmware.csv; for example,
            // ID LC131 with Firmware 0x0102 gives "LC131_0102.csv".
            gIO.SaveServiceCmd(Document.logPath, ID + "_"+ this.Firmware.ToString("X4")+".csv", ID);
            ModTable.UpdateModbusRegisterSupportModuleList();
        }
    }

   
	

	/// <summary>
	/// LoadVer and GetConfig use ioConfig, ai and wdt, which ConfigID created in the constructor.
	/// </summary>
	private void frm_LC_Load(object sender, System.EventArgs e)
	{

		try
		{
            LoadVer();

			// Load  Use Data Format
			ioConfig.GetConfig(ref useTT, ref useFF);
			// Show or Hide slot config
            if (this.gIO.useProtocol > 0 && ID != "LC104" && ID != "SC4104" && ID != "SC6104")
            {
                lbBase.Visible = false;
                this.lbBit0.Visible = false;
                this.lbBit1.Visible = false;
                this.lbBit2.Visible = false;
                this.lbBit3.Visible = false;
                this.dipSW.Visible = false;
            }
			
			LoadConfig(gIO);
			// LC-104 only
			if( ID == "LC104" || ID == "SC4104" || ID == "SC6104" )
			{
				GetDisplayFormat();
			}
			// LC101/LC104 only
			if( ID == "LC101" || ID == "LC104" || ID == "SC4104" || ID == "SC6104" )
			{
				this.CheckDIConnection();
				this.GetONDelay();
			}
			lbBit[0] = lbBit0;
			lbBit[1] = lbBit1;
			lbBit[2] = lbBit2;
			lbBit[3] = lbBit3;
			
		}
		catch(Exception er)
		{
			EventCenter.Raise(er.Message, "Exception at FormLoad");
		}
        // A remote module shows its firmware plus the offline tag. A local offline module shows
        // only its ID, because there is no firmware to show. Online modules show their ID and
        // firmware as four hex digits.
        if (gIO.isRemote)
        {
            this.Text = ID + " Firmware[" + String.Format("{0:X4}", this.Firmware) + "] [Offline Configuration]";
        }
        else
        {
            if(gIO.isOffline && !gIO.isRemote)
            {
                this.Text =ID + " [Offline Configuration]";
            }else
            {
                this.Text = ID + " Firmware[" + String.Format("{0:X4}", this.Firmware) + "]";
            }
           
        }
        this.tabAI.SelectedIndex = 0;
        // Announces this form's ID and window handle through EventCenter.
        EventCenter.ActivatedEvent(ID, this.Handle);
	}
	private void btnSetting_Click(object sender, System.EventArgs e)
	{

		try
		{ 
			if( ID == "LC104" || ID == "SC4104" || ID == "SC6104" )
			{
				// With nothing selected, the index is -1, and it falls back to entry 1.
				int setIndex = this.cboDIConnect.SelectedIndex;
				if(setIndex < 0)
				{
					setIndex = 1;
				}
				this.EnableDIConnection(setIndex);
				if(rdoC.Checked == true)
				{
					SetDisplayFormat("C");
				}else
				{
					SetDisplayFormat("F");
				}
				// Convert.ToInt16 throws on empty or non-numeric text; the catch below then
				// reports it, and nothing after this step runs.
				this.SetONDelay( Convert.ToInt16( this.txtOnDelay.Text ) );
				
			}
			if( ID == "LC101" )
			{
				if(this.ckDIConnection.Checked==true)
				{
					this.EnableDIConnection(1);
				}else
				{
					this.EnableDIConnection(0);
				}
				this.SetONDelay( Convert.ToInt16( this.txtOnDelay.Text ) );
			}
			// LC131 passes mask 0x40 to UpdateModuleConfig; every other model passes 0.
			byte mask =0;
			short ret=0;
			if(ID=="LC131")
			{
				mask=0x40;
			}
			ret = ioConfig.UpdateModuleConfig(mask);
			// A nonzero result from the configuration write closes the form. On success, the
			// settings are re-read so the controls show what the module now holds.
			if(ret!=0)
			{
				this.runFlag = false;
				this.Close();
			}else
			{
				this.LoadConfig(gIO);
				if( ID == "LC104" || ID == "SC4104" || ID == "SC6104" )
				{
					GetDisplayFormat();
					this.CheckDIConnection();
					this.GetONDelay();
				}
				if( ID == "LC101" )
				{
					this.GetONDelay();
					this.CheckDIConnection();
				}
				
			}
            // For remote modules the comment settings are also written out after the
            // configuration; an ru87K module has no comment control.
            if (gIO.isRemote && gIO.module.ru87K == false)
            {
                iniCtrl.ToRemote();
            }

			
		}
		catch(Exception er)
		{
			EventCenter.Raise(er.Message, "Show type code error");
		}

	}
	/// <summary>
	/// Only the low two bits of FF are kept as the data format; for example, FF 0x06 gives 2.
	/// </summary>
	private void LoadConfig(CIO io)
	{
		this.gIO = io;
        short useProtocol;
        if (gIO.isRemote)
        {
            useProtocol = gIO.remoteProtocol;
        }
        else
        {
            useProtocol = gIO.useProtocol;
        }
		this.useDataFormat = (short) (gIO.FF & 0x03);
	}
    /// <summary>
    /// On success, the flag is read back through CheckDIConnection, so the controls show the
    /// module's value rather than the requested one.
    /// </summary>
    private short EnableDIConnection(int flag)
    {
        short ret = 0;
        CmdDebug scmd = new CmdDebug("EnableDIConnection");
        ret = DIOProtocol.SetDIConnection(this.gIO, ref scmd, (short)flag);
        if (ret == 0)
        {
            this.CheckDIConnection();
        }
        return ret;
    }
    /// <summary>
    /// On the LC104 family, the returned flag is used directly as the combo index, and the combo
    /// holds entries 0 to 7. Other models map 0 to unchecked and any other value to checked.
    /// Controls are left unchanged when the read fails.
    /// </summary>
    private short CheckDIConnection()
    {
        short ret = 0;
        short flag = 0;
        CmdDebug scmd = new CmdDebug("GetDIConnection");
        ret = DIOProtocol.GetDIConnection(this.gIO, ref scmd, ref flag);
        if (ret == 0)
        {
            if( ID == "LC104" || ID == "SC4104" || ID == "SC6104" )
			{
				this.cboDIConnect.SelectedIndex = flag;
			}
			else
			{
				if(flag == 0)
				{
					this.ckDIConnection.Checked = false;
				}else
				{
					this.ckDIConnection.Checked = true;
				}
			}
        }

        return ret;
    }
    /// <summary>
    /// The value written is parsed again from txtOnDelay. On success, GetONDelay overwrites the box
    /// with the module's stored delay.
    /// </summary>
    private short SetONDelay(short dly)
    {
        short ret = 0;
			
        CmdDebug scmd = new CmdDebug("SetONDelayTime");
        ret = DIOProtocol.SetONDelayTime(this.gIO, ref scmd, Convert.ToInt16(this.txtOnDelay.Text));
        if (ret == 0)
        {
            this.GetONDelay();
        }	
        return ret;
    }
    private short GetONDelay()
    {
        short ret = 0;
        short delay = 0;
        CmdDebug scmd = new CmdDebug("GetONDelayTime");
        ret = DIOProtocol.GetONDelayTime(this.gIO, ref scmd, ref delay);
        if (ret == 0)
        {
            this.txtOnDelay.Text = delay.ToString();
        }

        return ret;
    }
    /// <summary>
    /// Called with "C" or "F", depending on which radio button is checked.
    /// </summary>
    public short SetDisplayFormat(String format)
    {
			
        short ret = 0;
        CmdDebug scmd = new CmdDebug("SetDisplayFormat");
        ret = AIProtocol.SetDisplayFormat(this.gIO, ref scmd, format);
        return ret;
    }

    /// <summary>
    /// Format 0 selects the Celsius radio button, and any other value selects Fahrenheit.
    /// </summary>
    public short GetDisplayFormat()
    {
        short ret = 0;
        short format = 0;
        CmdDebug scmd = new CmdDebug("GetDisplayFormat");
        ret = AIProtocol.GetDisplayFormat(this.gIO, ref scmd, ref format);
        if (ret == 0)
        {
            if (format == 0)
            {					
					
                this.rdoC.Checked = true;
            }else
            {	
					
                this.rdoF.Checked = true;
            }
        }

        return ret;
    }
	/// <summary>
	/// Each removal loop finds a page by its Name and counts the index. If the name is missing, the
	/// index equals the page count, RemoveAt throws, and the catch reports the failure.
	/// </summary>
	private void ConfigID()
	{
		try
		{
            int i;
            if (this.gIO.module.diCh == 0)
            {
                i = 0;

                foreach (TabPage tmp in this.tabAI.TabPages)
                {
                    if (tmp.Name == "tbDI") { break; }
                    i++;
                }
                this.tabAI.TabPages.RemoveAt(i);
            }


            if (this.gIO.module.aiCh == 0)
            {
                int j = 0;
                foreach (TabPage tmp in this.tabAI.TabPages)
                {
                    if (tmp.Name == "tbAI") { break; }
                    j++;
                }
                this.tabAI.TabPages.RemoveAt(j);
            }
            if (this.gIO.module.aoCh == 0)
            {
                int j = 0;
                foreach (TabPage tmp in this.tabAI.TabPages)
                {
                    if (tmp.Name == "tbAO") { break; }
                    j++;
                }
                this.tabAI.TabPages.RemoveAt(j);
            }
            if (this.gIO.module.doCh == 0)
            {
                int j = 0;
                foreach (TabPage tmp in this.tabAI.TabPages)
                {
                    if (tmp.Name == "tbDO") { break; }
                    j++;
                }
                this.tabAI.TabPages.RemoveAt(j);
            }

			// The fixed indices TabPages[0], [1] and [2] below depend on which pages were removed
			// above. For example, with aiCh and aoCh zero, the remaining pages are Configuration,
			// DI and DO, so [1] is DI and [2] is DO.
			if(  ID == "LC101" )
			{
				// DI Connection
                ckDIConnection.Visible = true;
                lbONDelay.Visible = true;
                txtOnDelay.Visible = true;

                lbBase.Text = "Base = Rotary + 32";
                this.hasWDT = false;
				this.supportModuleTypeCode = false;
				this.multiTypeCode = false;
				this.supportDelay = true;
				this.supportParity = true;

				// The DIP-switch control is placed against the right edge of the Configuration
				// page.
				dipSW = new dipSwCtrl(gIO,this.OfflineFlag,this.tbConfiguration.Height,4,Color.Black);
				this.tbConfiguration.Controls.Add(dipSW);
				dipSW.Left = this.tbConfiguration.Width - dipSW.Width;
				di = new DICtrl(gIO, this.OfflineFlag);
				this.tabAI.TabPages[1].Controls.Add(di);
				di.Top = 10;
				doCtl = new DOCtrl(gIO, this.OfflineFlag);
				this.tabAI.TabPages[2].Controls.Add(doCtl);
				doCtl.Width = this.tabAI.Width;

				ioConfig = new ConfigCtrl(gIO, this.OfflineFlag, this.supportParity, this.supportDelay, this.supportModbusEngineer, this.supportModuleTypeCode);
				this.tabAI.TabPages[0].Controls.Add(ioConfig);

			}
			else if( ID == "LC131" )
			{
                lbBase.Text = "Base = Rotary + 96";
				this.hasWDT = true;
				this.supportModuleTypeCode = false;
				this.gIO.module.hasDIActive = true;
				this.multiTypeCode = false;
				this.supportDelay = true;
				this.supportParity = true;
				dipSW = new dipSwCtrl(gIO,this.OfflineFlag,this.tbConfiguration.Height,4,Color.Black);
				this.tbConfiguration.Controls.Add(dipSW);
				dipSW.Left = this.tbConfiguration.Width - dipSW.Width;
				di = new DICtrl(gIO, this.OfflineFlag);
				this.tabAI.TabPages[1].Controls.Add(di);
				di.Top = 10;
				diCnt = new DICntCtrl(gIO, this.OfflineFlag, false);
				this.tabAI.TabPages[1].Controls.Add(diCnt);
				diCnt.Left = di.Left;
				// The counter, latch and alarm controls stack below and beside the DI control,
				// using the DI control's position plus 5 or 10 pixel gaps.
				diCnt.Top = di.Top + di.Height + 5;
				diLatch = new DILatchCtrl(gIO, this.OfflineFlag);
				this.tabAI.TabPages[1].Controls.Add(diLatch);
				diLatch.Left = di.Left;
				diLatch.Top = diCnt.Top + diCnt.Height + 5;
				doCtl = new DOCtrl(gIO, this.OfflineFlag);
				this.tabAI.TabPages[2].Controls.Add(doCtl);
				doCtl.Width = this.tabAI.Width;
				diAlm = new DIAlarmCtrl(gIO, this.OfflineFlag);
				this.tabAI.TabPages[1].Controls.Add(diAlm);
				diAlm.Left = di.Left + di.Width + 10;
				diAlm.Top = di.Top;

				ioConfig = new ConfigCtrl(gIO, this.OfflineFlag, this.supportParity, this.supportDelay, this.supportModbusEngineer, this.supportModuleTypeCode);
				this.tabAI.TabPages[0].Controls.Add(ioConfig);

				// Hide
                this.lbONDelay.Visible = false;
                this.txtOnDelay.Visible = false;
                this.lbDelayLimit.Visible = false;

			}
			else if( ID == "LC221" )
			{
                lbBase.Text = "Base = Rotary + 64";
			}
			else if( ID == "LC104" || ID == "SC4104" || ID == "SC6104" )
			{
                this.lbDIConnection.Visible = true;
                this.cboDIConnect.Visible = true;

                this.lbONDelay.Visible = true;
                this.txtOnDelay.Visible = true;
                this.rdoC.Visible = true;
                this.rdoF.Visible = true;
                this.pC.Visible = true;
                this.pF.Visible = true;

				this.hasWDT = true;
				this.supportModuleTypeCode = false;
                lbBase.Text = "Base = Rotary + 128";
				this.multiTypeCode = false;
				this.supportDelay = true;
				this.supportParity = true;
				this.supportModbusEngineer = true;
				dipSW = new dipSwCtrl(gIO,this.OfflineFlag,this.tbConfiguration.Height,4,Color.Red);
				this.tbConfiguration.Controls.Add(dipSW);
				dipSW.Left = this.tbConfiguration.Width - dipSW.Width;

				ioConfig = new ConfigCtrl(gIO, this.OfflineFlag, this.supportParity, this.supportDelay, this.supportModbusEngineer, this.supportModuleTypeCode);
				this.tabAI.TabPages[0].Controls.Add(ioConfig);
				// A single supported channel type code, 32, is passed to the AI control.
				this.supportChannelTypeCode = new byte[1]{32};
				ai = new AICtrl(gIO,this.OfflineFlag, this.multiTypeCode,supportChannelTypeCode, useChannelTypeCode);
				this.tabAI.TabPages[1].Controls.Add(ai);
				ai.Top = 10;
				temper = new TemperOffsetCtrl(gIO,this.OfflineFlag);
				this.tabAI.TabPages[1].Controls.Add(temper);
				temper.Location = new Point(ai.Left + ai.Width-10,0);
				di = new DICtrl(gIO, this.OfflineFlag);
				this.tabAI.TabPages[1].Controls.Add(di);
				di.Top = ai.Top + ai.Height + 5;
				doCtl = new DOCtrl(gIO, this.OfflineFlag);
				this.tabAI.TabPages[1].Controls.Add(doCtl);
				doCtl.Top = di.Top + di.Height + 5;
				doCtl.Width = this.tabAI.Width;
				this.tabAI.TabPages[1].Text = "I/O Status";
				// Remove AO DO TAB
				this.tabAI.TabPages.RemoveAt(2);
				this.tabAI.TabPages.RemoveAt(2);

			}
			else if( ID == "PIR130" )
			{
                this.lbDIConnection.Visible = false;
                this.cboDIConnect.Visible = false;

                this.lbONDelay.Visible = false;
                this.txtOnDelay.Visible = false;
                this.rdoC.Visible = false;
                this.rdoF.Visible = false;
                this.pC.Visible = false;
                this.pF.Visible = false;

				this.hasWDT = false;
				this.supportModuleTypeCode = false;
                lbBase.Text = "Base = Rotary + 160";
				this.multiTypeCode = false;
				this.supportDelay = true;
				this.supportParity = true;
				this.supportModbusEngineer = true;
				// This model's DIP-switch control is built with 10 instead of 4.
				dipSW = new dipSwCtrl(gIO,this.OfflineFlag,this.tbConfiguration.Height,10,Color.Red);
				this.tbConfiguration.Controls.Add(dipSW);
				dipSW.Left = this.tbConfiguration.Width - dipSW.Width;

				ioConfig = new ConfigCtrl(gIO, this.OfflineFlag, this.supportParity, this.supportDelay, this.supportModbusEngineer, this.supportModuleTypeCode);
				this.tabAI.TabPages[0].Controls.Add(ioConfig);
				this.supportChannelTypeCode = new byte[1]{32};
				ai = new AICtrl(gIO,this.OfflineFlag, this.multiTypeCode,supportChannelTypeCode, useChannelTypeCode);
				this.tabAI.TabPages[1].Controls.Add(ai);
				ai.Top = 10;
				doCtl = new DOCtrl(gIO, this.OfflineFlag);
				this.tabAI.TabPages[1].Controls.Add(doCtl);
				doCtl.Top = ai.Top + ai.Height + 5;
				doCtl.Width = this.tabAI.Width;
				this.tabAI.TabPages[1].Text = "I/O Status";
			}

			// Remote modules, and modules at a slot position, show an iniComment panel above the
			// Set button instead of the DIP-switch labels; ru87K modules keep the labels.
			if(  this.gIO.isRemote || this.gIO.slotLocate >= 0 )
			{
                if(gIO.module.ru87K==false)
                {
                    this.lbBase.Visible = false;
                    this.lbBit0.Visible = false;
                    this.lbBit1.Visible = false;
                    this.lbBit2.Visible = false;
                    this.lbBit3.Visible = false;
                    this.dipSW.Visible = false;
                    this.iniCtrl = new iniComment(gIO);
                    this.tabAI.TabPages[0].Controls.Add(iniCtrl);
                    iniCtrl.Location = new Point(this.btnSetting.Left, this.btnSetting.Top - this.btnSetting.Height - 10);
                    btnSetting.Width = iniCtrl.Width;
                    this.btnSetting.Text = "Write Configurations to I/O Module";
                }
                else
                {
                    this.btnSetting.Text = "Set";
                }
			}
			else
			{
				this.btnSetting.Text = "Set";
			}
			

			// The WDT control goes on the page named tbWDT. Models without a WDT lose that page
			// instead.
			if( this.hasWDT == true )
			{
				wdt = new WDTCtrl(gIO,this.OfflineFlag);
                int  h ;
                h = 0;
                foreach (TabPage tmp in this.tabAI.TabPages)
                {
                    if (tmp.Name == "tbWDT") { break; }
                    h++;
                }
                this.tabAI.TabPages[h].Controls.Add(wdt);
                wdt.Top = 0;

			}else
			{
                int k = 0;
                foreach (TabPage tmp in this.tabAI.TabPages)
                {
                    if (tmp.Name == "tbWDT") { break; }
                    k++;
                }
                this.tabAI.TabPages.RemoveAt(k);
			}
			// hide Event tab unless debugging
			if( this.gIO.ifDebug == 0 )
			{
                int  n;
                n = 0;
                foreach (TabPage tmp in this.tabAI.TabPages)
                {
                    if (tmp.Name == "tbEvent") { break; }
                    n++;
                }
                this.tabAI.TabPages.RemoveAt(n);
			}
				
		}
		catch(Exception er)
		{
			EventCenter.Raise(er.Message, "ConfigID failed ");
		}

	}
	/// <summary>
	/// Runs on the UI thread. DoEvents at the end of each pass keeps the form responsive and lets
	/// Exit, Closing or a config event clear runFlag. The step value records how far a pass got,
	/// for the error message; step 7 is set both before the counter update and before the DO
	/// update.
	/// </summary>
	private void RunMonitor()
	{
		short step = 0;
		// dipArray entry 1 picks the text from dipSW2Str, and 0 picks it from dipSW1Str, at the
		// same position.
		string[] dipSW2Str = new String[4]{"DCON","Software Configure","AA = Base + 16","INIT True"};
		string[] dipSW1Str = new String[4]{"Modbus RTU","Hardware Configure","AA = Base","INIT False"};
		bool hardwareConfigChanged = false;
		while(runFlag)
		{
			 
			try
			{
				#region DIPSW
                // The switches are not polled for a remote module in offline mode.
                if (!(this.gIO.isRemote == true && this.gIO.isOffline == true))
                {
                if((hasDipSW == true && this.gIO.useProtocol==0 )|| ( ID == "LC104" || ID == "SC4104" || ID == "SC6104" ))
				{	
					step = 0;
					dipSW.UpdateDipSwich(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref hardwareConfigChanged);
					step = 1;
					enableSoftwareConfig  = ioConfig.UpdateZTSoftwareConfig(dipArray);
					step = 100;
					if(ID == "LC101" )
					{
						// On LC101, switch i is shown on label i.
						for(int i=0;i<4;i++)
						{
							if(dipArray[i] == 1)
							{
								lbBit[i].Text = dipSW2Str[i];
							}else
							{
								lbBit[i].Text = dipSW1Str[i];
							}

						}
					}
					else if(  ID == "LC104" || ID == "SC4104" || ID == "SC6104" )
					{
						step = 101;
						// On the LC104 family, the labels are reversed; for example, dipArray[0] =
						// 1 puts "DCON" on lbBit[3].
						for(int i=0;i<4;i++)
						{
							step = (short)(101 + i);
							if(dipArray[i] == 1)
							{
								lbBit[3-i].Text = dipSW2Str[i];
							}else
							{
								lbBit[3-i].Text = dipSW1Str[i];
							}

						}

					}
					else if(  ID == "LC131" )
					{
						// On LC131, switches 0, 1, 2 and 3 are shown on labels 3, 1, 0 and 2.
						if(dipArray[0] == 1)
						{
							lbBit[3].Text = dipSW2Str[3];
						}else
						{
							lbBit[3].Text = dipSW1Str[3];
						}
						if(dipArray[1] == 1)
						{
							lbBit[1].Text = dipSW2Str[1];
						}else
						{
							lbBit[1].Text = dipSW1Str[1];
						}
						if(dipArray[2] == 1)
						{
							lbBit[0].Text = dipSW2Str[0];
						}else
						{
							lbBit[0].Text = dipSW1Str[0];
						}
						if(dipArray[3] == 1)
						{
							lbBit[2].Text = dipSW2Str[2];
						}else
						{
							lbBit[2].Text = dipSW1Str[2];
						}

					}
					// A change in the software-config flag since the last pass is reported through
					// hardwareConfigChanged, which goes into the next UpdateDipSwich call by
					// reference.
					if(enableSoftwareConfig != preSoftwareFlag )
					{
						hardwareConfigChanged =true;
						preSoftwareFlag =enableSoftwareConfig;
					}
					hardwareConfig =!enableSoftwareConfig;
					
                    step = 5;
				}

                }
                #endregion
				#region DI Alarm
				if(gIO.module.ID == "LC131")
				{
					// The DI alarm state becomes the DO lock bits, so outputs follow the current
					// alarm status.
					lockBit = diAlm.UpdateAlarmStatus();
					doCtl.EnableAlarmLock(lockBit);
				}
				#endregion

				// Show Types Found
				if(gIO.module.aiCh > 0)
				{
					this.useChannelTypeCode = ai.UpdateAI();
	
				}
			
				#region WDT

				if(hasWDT == true)
				{
                    wdt.UpdateWDT();
                    if (this.gIO.isOffline)
                    {
                        Thread.Sleep(10);
                    }
				}
				#endregion

				#region DI 
				if(gIO.module.diCh > 0)
				{
                    step = 6;
                    di.UpdateDI();
                    Thread.Sleep(10);
                    // DI counters and latches exist only on models outside these four; the LC101
                    // and LC104 families have no such controls.
                    if (ID != "LC104" && ID != "SC4104" && ID != "LC101" && ID != "SC6104")
                    {
                        step = 7;
                        diCnt.UpdateCnt();
                        Thread.Sleep(10);
                        step = 8;
                        diLatch.UpdateDILatch();
                    }
				}
				#endregion 

				#region DO Control  
				if(gIO.module.doCh > 0)
				{
					step = 7;
					doCtl.UpdateDO() ; 
				}
				#endregion
				// Offline passes wait an extra 10 ms, on top of the 5 ms every pass waits.
				if(gIO.isOffline)
				{
					Thread.Sleep(10); 
				}
				Thread.Sleep(5); 
				System.Windows.Forms.Application.DoEvents() ;
			}
			catch(Exception er)
			{
				// A failure shows the step and ends the loop for good. frmActivated stays true, so
				// monitoring does not restart while the form stays open.
				MessageBox.Show(er.Message , "Exception happened at Step " + step.ToString());
				break;
			}
		}	// while runFlag


	}

    private void OnExceptionMessage(string exceptionSource, string msg)
    {
        if (activated)
        {
            // exceptionSource is shown as the message text, and msg as the caption.
            MessageBox.Show(exceptionSource, msg);
        }
    }
	private void OnConfigEvent(int grade, string title, string message)
	{
		if(activated)
		{
			// Debug and other messages go to the status bar, and debug ones also go to the list
			// when Log All Commands is checked. Remote-offline messages stop monitoring and close
			// the form.
			switch (grade)
			{
				case (int)Document.MsgLevel.MSG_DEBUG:
				case (int)Document.MsgLevel.MSG_OTHER :
				if (ckLogOption.Checked == true &&  grade == (int)Document.MsgLevel.MSG_DEBUG)
				{
					this.lstEvent.Items.Add( title + "==>" + message );
				}	
				this.statusBar.Text = title + "==>" + message;
				break;
                case (int)Document.MsgLevel.MSG_OK :
                    MessageBox.Show(message, title);
                    this.lstEvent.Items.Add(title + "==>" + message);
                    break;
				case (int)Document.MsgLevel.MSG_REMOOTE_OFFLINE :
				if(ckLogOption.Checked == true )
				{
					this.lstEvent.Items.Add( title + "==>" + message );
				}
				MessageBox.Show(Var.communicationConfigInfo , message);
				runFlag = false;
				this.Close();
				
				break;
				case (int)Document.MsgLevel.MSG_COMMAND_ERROR :	
				this.lstEvent.Items.Add( title + "==>" + message );
				MessageBox.Show( Var.communicationConfigError, message);
				break;
				case (int)Document.MsgLevel.MSG_CONFIG_INFO :	
				MessageBox.Show( Var.possibleInitConfigInfo, title);
				this.lstEvent.Items.Add( title + "==>" + message );
				break;
				default:
				break; 
						
			}
			// Lets the message box or list update take effect when the event arrives while
			// RunMonitor is busy.
			Application.DoEvents() ;
		}
	}
	/// <summary>
	/// ioConfig must exist; ai is read only when aiCh &gt; 0, and wdt only when hasWDT is true.
	/// </summary>
	private void LoadVer()
	{
        
        this.lstAbout.Items.Add(this.assemName + ".dll Version :" + this.assemVer);
        this.lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
        this.lstAbout.Items.Add(Utility.assemName + ".dll Version :" + Utility.assemVer);
        this.lstAbout.Items.Add(Protocol.assemName + ".dll Version :" + Protocol.assemVer);
        this.lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
		if(gIO.module.aiCh > 0)
		{
			this.lstAbout.Items.Add(ai.assemName + ".dll Version :" + ai.assemVer);
		}
        if (hasWDT == true)
        {
            this.lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
        }
        
    }
    
    private void btnSaveEvent_Click(object sender, System.EventArgs e)
    {

        try
        {
            // Each listed event is written through Document.TLog under the module ID.
            for (int i = 0; i < this.lstEvent.Items.Count; i++)
            {
                Document.TLog(ID, this.lstEvent.Items[i].ToString());
            }
        }
        catch (Exception er)
        {
            EventCenter.Raise(er.Message, "Exception at SaveEventMessage");
        }
    }

    private void btnClear_Click(object sender, System.EventArgs e)
    {
        this.lstEvent.Items.Clear();
    }
#region Property

	
	/// <summary>
	/// The raw module firmware value, converted by Utility.ToFirmware; callers show it as four hex
	/// digits.
	/// </summary>
	private int Firmware
	{
		get{  return  Utility.ToFirmware( this.gIO.module.Firmware); }
	}
	private string ID
	{
		get{ return this.gIO.module.ID;}
	}
	private short AICh
	{
		get{ return this.gIO.module.aiCh; }
	}

	private short DOCh
	{
		get{ return this.gIO.module.doCh; }
	}
#endregion Property

	private void rdoF_CheckedChanged(object sender, EventArgs e)
	{

	}

	private void rdoC_CheckedChanged(object sender, EventArgs e)
	{

	}

    #region Windows Form Designer generated code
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

    /// <summary>
    /// Adds the tab pages in the order Configuration, AI, DI, AO, DO, WDT, Event, About; ConfigID's
    /// fixed page indices depend on this order. cboDIConnect gets eight entries, whose positions 0
    /// to 7 are the DI connection flag values.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_LC));
        this.tbConfiguration = new System.Windows.Forms.TabPage();
        this.ckDIConnection = new System.Windows.Forms.CheckBox();
        this.lbDIConnection = new System.Windows.Forms.Label();
        this.cboDIConnect = new System.Windows.Forms.ComboBox();
        this.pF = new System.Windows.Forms.PictureBox();
        this.rdoF = new System.Windows.Forms.RadioButton();
        this.pC = new System.Windows.Forms.PictureBox();
        this.rdoC = new System.Windows.Forms.RadioButton();
        this.lbDisplayFormat = new System.Windows.Forms.Label();
        this.lbBase = new System.Windows.Forms.Label();
        this.btnSetting = new System.Windows.Forms.Button();
        this.lbBit3 = new System.Windows.Forms.Label();
        this.lbBit2 = new System.Windows.Forms.Label();
        this.lbBit1 = new System.Windows.Forms.Label();
        this.lbBit0 = new System.Windows.Forms.Label();
        this.lbDelayLimit = new System.Windows.Forms.Label();
        this.txtOnDelay = new System.Windows.Forms.TextBox();
        this.lbONDelay = new System.Windows.Forms.Label();
        this.tbAbout = new System.Windows.Forms.TabPage();
        this.lstAbout = new System.Windows.Forms.ListBox();
        this.btnExit = new System.Windows.Forms.Button();
        this.tabAI = new System.Windows.Forms.TabControl();
        this.tbAI = new System.Windows.Forms.TabPage();
        this.tbDI = new System.Windows.Forms.TabPage();
        this.tbAO = new System.Windows.Forms.TabPage();
        this.tbDO = new System.Windows.Forms.TabPage();
        this.tbWDT = new System.Windows.Forms.TabPage();
        this.tbEvent = new System.Windows.Forms.TabPage();
        this.ckLogOption = new System.Windows.Forms.CheckBox();
        this.btnSaveEvent = new System.Windows.Forms.Button();
        this.lstEvent = new System.Windows.Forms.ListBox();
        this.btnClear = new System.Windows.Forms.Button();
        this.statusBar = new System.Windows.Forms.StatusBar();
        this.tbConfiguration.SuspendLayout();
        this.tbAbout.SuspendLayout();
        this.tabAI.SuspendLayout();
        this.tbEvent.SuspendLayout();
        this.SuspendLayout();
        // 
        // tbConfiguration
        // 
        this.tbConfiguration.Controls.Add(this.ckDIConnection);
        this.tbConfiguration.Controls.Add(this.lbDIConnection);
        this.tbConfiguration.Controls.Add(this.cboDIConnect);
        this.tbConfiguration.Controls.Add(this.pF);
        this.tbConfiguration.Controls.Add(this.rdoF);
        this.tbConfiguration.Controls.Add(this.pC);
        this.tbConfiguration.Controls.Add(this.rdoC);
        this.tbConfiguration.Controls.Add(this.lbDisplayFormat);
        this.tbConfiguration.Controls.Add(this.lbBase);
        this.tbConfiguration.Controls.Add(this.btnSetting);
        this.tbConfiguration.Controls.Add(this.lbBit3);
        this.tbConfiguration.Controls.Add(this.lbBit2);
        this.tbConfiguration.Controls.Add(this.lbBit1);
        this.tbConfiguration.Controls.Add(this.lbBit0);
        this.tbConfiguration.Controls.Add(this.lbDelayLimit);
        this.tbConfiguration.Controls.Add(this.txtOnDelay);
        this.tbConfiguration.Controls.Add(this.lbONDelay);
        this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
        this.tbConfiguration.Name = "tbConfiguration";
        this.tbConfiguration.Size = new System.Drawing.Size(699, 294);
        this.tbConfiguration.Text = "Configuration";
        // 
        // ckDIConnection
        // 
        this.ckDIConnection.Location = new System.Drawing.Point(7, 179);
        this.ckDIConnection.Name = "ckDIConnection";
        this.ckDIConnection.Size = new System.Drawing.Size(165, 18);
        this.ckDIConnection.TabIndex = 136;
        this.ckDIConnection.Text = "Enable DI Connection";
        this.ckDIConnection.Visible = false;
        // 
        // lbDIConnection
        // 
        this.lbDIConnection.Location = new System.Drawing.Point(8, 177);
        this.lbDIConnection.Name = "lbDIConnection";
        this.lbDIConnection.Size = new System.Drawing.Size(91, 20);
        this.lbDIConnection.Text = "DI Connection";
        this.lbDIConnection.Visible = false;
        // 
        // cboDIConnect
        // 
        this.cboDIConnect.Items.Add("[0] NONE");
        this.cboDIConnect.Items.Add("[1] 0001->0011->0111->1111");
        this.cboDIConnect.Items.Add("[2] 0001->0010->0100->1000");
        this.cboDIConnect.Items.Add("[3] 0011->0111->1111");
        this.cboDIConnect.Items.Add("[4] 0011->0101->1001");
        this.cboDIConnect.Items.Add("[5] 0010->0110->1110");
        this.cboDIConnect.Items.Add("[6] 0010->0100->1000");
        this.cboDIConnect.Items.Add("[7] 0001");
        this.cboDIConnect.Location = new System.Drawing.Point(117, 175);
        this.cboDIConnect.Name = "cboDIConnect";
        this.cboDIConnect.Size = new System.Drawing.Size(249, 23);
        this.cboDIConnect.TabIndex = 134;
        this.cboDIConnect.Visible = false;
        // 
        // pF
        // 
        this.pF.Image = ((System.Drawing.Image)(resources.GetObject("pF.Image")));
        this.pF.Location = new System.Drawing.Point(212, 203);
        this.pF.Name = "pF";
        this.pF.Size = new System.Drawing.Size(22, 22);
        this.pF.Visible = false;
        // 
        // rdoF
        // 
        this.rdoF.Location = new System.Drawing.Point(191, 205);
        this.rdoF.Name = "rdoF";
        this.rdoF.Size = new System.Drawing.Size(20, 19);
        this.rdoF.TabIndex = 124;
        this.rdoF.TabStop = false;
        this.rdoF.Visible = false;
        // 
        // pC
        // 
        this.pC.Image = ((System.Drawing.Image)(resources.GetObject("pC.Image")));
        this.pC.Location = new System.Drawing.Point(139, 204);
        this.pC.Name = "pC";
        this.pC.Size = new System.Drawing.Size(22, 22);
        this.pC.Visible = false;
        // 
        // rdoC
        // 
        this.rdoC.Checked = true;
        this.rdoC.Location = new System.Drawing.Point(118, 206);
        this.rdoC.Name = "rdoC";
        this.rdoC.Size = new System.Drawing.Size(20, 19);
        this.rdoC.TabIndex = 123;
        this.rdoC.Visible = false;
        // 
        // lbDisplayFormat
        // 
        this.lbDisplayFormat.Location = new System.Drawing.Point(8, 206);
        this.lbDisplayFormat.Name = "lbDisplayFormat";
        this.lbDisplayFormat.Size = new System.Drawing.Size(101, 20);
        this.lbDisplayFormat.Text = "Display Format";
        this.lbDisplayFormat.Visible = false;
        // 
        // lbBase
        // 
        this.lbBase.BackColor = System.Drawing.Color.White;
        this.lbBase.Location = new System.Drawing.Point(488, 222);
        this.lbBase.Name = "lbBase";
        this.lbBase.Size = new System.Drawing.Size(120, 22);
        // 
        // btnSetting
        // 
        this.btnSetting.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
        this.btnSetting.Location = new System.Drawing.Point(254, 254);
        this.btnSetting.Name = "btnSetting";
        this.btnSetting.Size = new System.Drawing.Size(215, 28);
        this.btnSetting.TabIndex = 112;
        this.btnSetting.Text = "Set Module Configurations";
        this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
        // 
        // lbBit3
        // 
        this.lbBit3.BackColor = System.Drawing.Color.White;
        this.lbBit3.Location = new System.Drawing.Point(488, 150);
        this.lbBit3.Name = "lbBit3";
        this.lbBit3.Size = new System.Drawing.Size(120, 22);
        // 
        // lbBit2
        // 
        this.lbBit2.BackColor = System.Drawing.Color.White;
        this.lbBit2.Location = new System.Drawing.Point(488, 109);
        this.lbBit2.Name = "lbBit2";
        this.lbBit2.Size = new System.Drawing.Size(120, 22);
        // 
        // lbBit1
        // 
        this.lbBit1.BackColor = System.Drawing.Color.White;
        this.lbBit1.Location = new System.Drawing.Point(488, 70);
        this.lbBit1.Name = "lbBit1";
        this.lbBit1.Size = new System.Drawing.Size(120, 22);
        // 
        // lbBit0
        // 
        this.lbBit0.BackColor = System.Drawing.Color.White;
        this.lbBit0.Location = new System.Drawing.Point(488, 30);
        this.lbBit0.Name = "lbBit0";
        this.lbBit0.Size = new System.Drawing.Size(120, 22);
        // 
        // lbDelayLimit
        // 
        this.lbDelayLimit.Location = new System.Drawing.Point(210, 148);
        this.lbDelayLimit.Name = "lbDelayLimit";
        this.lbDelayLimit.Size = new System.Drawing.Size(93, 21);
        this.lbDelayLimit.Text = "0 ~ 3000 ms";
        this.lbDelayLimit.Visible = false;
        // 
        // txtOnDelay
        // 
        this.txtOnDelay.Location = new System.Drawing.Point(120, 146);
        this.txtOnDelay.Name = "txtOnDelay";
        this.txtOnDelay.Size = new System.Drawing.Size(84, 23);
        this.txtOnDelay.TabIndex = 109;
        this.txtOnDelay.Visible = false;
        // 
        // lbONDelay
        // 
        this.lbONDelay.Location = new System.Drawing.Point(7, 148);
        this.lbONDelay.Name = "lbONDelay";
        this.lbONDelay.Size = new System.Drawing.Size(107, 21);
        this.lbONDelay.Text = "ON Delay Time ";
        this.lbONDelay.Visible = false;
        // 
        // tbAbout
        // 
        this.tbAbout.Controls.Add(this.lstAbout);
        this.tbAbout.Location = new System.Drawing.Point(4, 25);
        this.tbAbout.Name = "tbAbout";
        this.tbAbout.Size = new System.Drawing.Size(699, 294);
        this.tbAbout.Text = "About";
        // 
        // lstAbout
        // 
        this.lstAbout.Location = new System.Drawing.Point(11, 8);
        this.lstAbout.Name = "lstAbout";
        this.lstAbout.Size = new System.Drawing.Size(622, 242);
        this.lstAbout.TabIndex = 0;
        // 
        // btnExit
        // 
        this.btnExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
        this.btnExit.Location = new System.Drawing.Point(3, 330);
        this.btnExit.Name = "btnExit";
        this.btnExit.Size = new System.Drawing.Size(126, 28);
        this.btnExit.TabIndex = 130;
        this.btnExit.Text = "Exit";
        this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
        // 
        // tabAI
        // 
        this.tabAI.Controls.Add(this.tbConfiguration);
        this.tabAI.Controls.Add(this.tbAI);
        this.tabAI.Controls.Add(this.tbDI);
        this.tabAI.Controls.Add(this.tbAO);
        this.tabAI.Controls.Add(this.tbDO);
        this.tabAI.Controls.Add(this.tbWDT);
        this.tabAI.Controls.Add(this.tbEvent);
        this.tabAI.Controls.Add(this.tbAbout);
        this.tabAI.Location = new System.Drawing.Point(3, 1);
        this.tabAI.Name = "tabAI";
        this.tabAI.SelectedIndex = 0;
        this.tabAI.Size = new System.Drawing.Size(707, 323);
        this.tabAI.TabIndex = 129;
        // 
        // tbAI
        // 
        this.tbAI.Location = new System.Drawing.Point(4, 25);
        this.tbAI.Name = "tbAI";
        this.tbAI.Size = new System.Drawing.Size(699, 294);
        this.tbAI.Text = "AI";
        // 
        // tbDI
        // 
        this.tbDI.Location = new System.Drawing.Point(4, 25);
        this.tbDI.Name = "tbDI";
        this.tbDI.Size = new System.Drawing.Size(699, 294);
        this.tbDI.Text = "DI";
        // 
        // tbAO
        // 
        this.tbAO.Location = new System.Drawing.Point(4, 25);
        this.tbAO.Name = "tbAO";
        this.tbAO.Size = new System.Drawing.Size(699, 294);
        this.tbAO.Text = "AO";
        // 
        // tbDO
        // 
        this.tbDO.Location = new System.Drawing.Point(4, 25);
        this.tbDO.Name = "tbDO";
        this.tbDO.Size = new System.Drawing.Size(699, 294);
        this.tbDO.Text = "DO";
        // 
        // tbWDT
        // 
        this.tbWDT.Location = new System.Drawing.Point(4, 25);
        this.tbWDT.Name = "tbWDT";
        this.tbWDT.Size = new System.Drawing.Size(699, 294);
        this.tbWDT.Text = "Host WDT";
        // 
        // tbEvent
        // 
        this.tbEvent.Controls.Add(this.ckLogOption);
        this.tbEvent.Controls.Add(this.btnSaveEvent);
        this.tbEvent.Controls.Add(this.lstEvent);
        this.tbEvent.Controls.Add(this.btnClear);
        this.tbEvent.Location = new System.Drawing.Point(4, 25);
        this.tbEvent.Name = "tbEvent";
        this.tbEvent.Size = new System.Drawing.Size(699, 294);
        this.tbEvent.Text = "Event Log";
        // 
        // ckLogOption
        // 
        this.ckLogOption.Location = new System.Drawing.Point(315, 236);
        this.ckLogOption.Name = "ckLogOption";
        this.ckLogOption.Size = new System.Drawing.Size(147, 15);
        this.ckLogOption.TabIndex = 114;
        this.ckLogOption.Text = "Log All Commands";
        // 
        // btnSaveEvent
        // 
        this.btnSaveEvent.Location = new System.Drawing.Point(3, 234);
        this.btnSaveEvent.Name = "btnSaveEvent";
        this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
        this.btnSaveEvent.TabIndex = 113;
        this.btnSaveEvent.Text = "Save to path\\log_report\\";
        this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
        // 
        // lstEvent
        // 
        this.lstEvent.Location = new System.Drawing.Point(3, 3);
        this.lstEvent.Name = "lstEvent";
        this.lstEvent.Size = new System.Drawing.Size(630, 226);
        this.lstEvent.TabIndex = 109;
        // 
        // btnClear
        // 
        this.btnClear.Location = new System.Drawing.Point(186, 233);
        this.btnClear.Name = "btnClear";
        this.btnClear.Size = new System.Drawing.Size(102, 23);
        this.btnClear.TabIndex = 107;
        this.btnClear.Text = "Clear";
        this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
        // 
        // statusBar
        // 
        this.statusBar.Location = new System.Drawing.Point(0, 364);
        this.statusBar.Name = "statusBar";
        this.statusBar.Size = new System.Drawing.Size(713, 24);
        // 
        // frm_LC
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(713, 388);
        this.Controls.Add(this.btnExit);
        this.Controls.Add(this.tabAI);
        this.Controls.Add(this.statusBar);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frm_LC";
        this.Text = "frm_LC";
        this.Load += new System.EventHandler(this.frm_LC_Load);
        this.Activated += new System.EventHandler(this.frm_LC_Activated);
        this.Closing += new System.ComponentModel.CancelEventHandler(this.frm_LC_Closing);
        this.tbConfiguration.ResumeLayout(false);
        this.tbAbout.ResumeLayout(false);
        this.tabAI.ResumeLayout(false);
        this.tbEvent.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
}
}
