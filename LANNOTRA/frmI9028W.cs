/*
 * Provides a test and configuration form for an eight-channel analog output card in one slot,
 * driven through the static pac9028W calls. The constructor builds the controls and initialises
 * the card. Load then fills the form from the card: init status, power-on enable, each channel's
 * safe, power-on and output values, the watchdog settings, and the first FRAM block. After that a
 * 10 ms timer shows the watchdog status in the title bar. Buttons parse the hex text boxes and
 * write values back, then read most of them again. Every call uses the shared slotIndex, and
 * per-channel controls sit in parallel eight-element arrays indexed by channel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using pac9028WNet;
namespace LANNOTRA
{
	/// <summary>
	/// frmI9028W 的摘要描述。
	/// </summary>
	public class frmI9028W : System.Windows.Forms.Form
	{

        /// <summary>
        /// Holds the CIO passed to the constructor; only its slotLocate is read here.
        /// </summary>
        private CIO gIO;

        private static bool runFlag = false;
        private System.Windows.Forms.Label lb3;
        private System.Windows.Forms.Label lb2;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.Label lb0;
        private System.Windows.Forms.ComboBox cboType0;
		private System.Windows.Forms.ComboBox cboType1;
		private System.Windows.Forms.ComboBox cboType2;
		private System.Windows.Forms.ComboBox cboType3;
		private System.Windows.Forms.ComboBox cboType4;
		private System.Windows.Forms.ComboBox cboType5;
		private System.Windows.Forms.ComboBox cboType6;
		private System.Windows.Forms.ComboBox cboType7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnAO0;
        private System.Windows.Forms.TextBox txtAO0;
        private System.Windows.Forms.TextBox txtPW0;
        private System.Windows.Forms.TextBox txtSA0;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSA1;
        private System.Windows.Forms.TextBox txtPW1;
        private System.Windows.Forms.TextBox txtAO1;
        private System.Windows.Forms.Button btnAO1;
        private System.Windows.Forms.TextBox txtSA2;
        private System.Windows.Forms.TextBox txtPW2;
        private System.Windows.Forms.TextBox txtAO2;
        private System.Windows.Forms.Button btnAO2;
        private System.Windows.Forms.TextBox txtSA3;
        private System.Windows.Forms.TextBox txtPW3;
        private System.Windows.Forms.TextBox txtAO3;
        private System.Windows.Forms.Button btnAO3;
        private System.Windows.Forms.TextBox txtSA4;
        private System.Windows.Forms.TextBox txtPW4;
        private System.Windows.Forms.TextBox txtAO4;
        private System.Windows.Forms.Button btnAO4;
        private System.Windows.Forms.TextBox txtSA5;
        private System.Windows.Forms.TextBox txtPW5;
        private System.Windows.Forms.TextBox txtAO5;
        private System.Windows.Forms.Button btnAO5;
        private System.Windows.Forms.TextBox txtSA6;
        private System.Windows.Forms.TextBox txtPW6;
        private System.Windows.Forms.TextBox txtAO6;
        private System.Windows.Forms.Button btnAO6;
        private System.Windows.Forms.TextBox txtSA7;
        private System.Windows.Forms.TextBox txtPW7;
        private System.Windows.Forms.TextBox txtAO7;
        private System.Windows.Forms.Button btnAO7;
        private System.Windows.Forms.CheckBox ckEnPowerON;
        private System.Windows.Forms.Button btnPWRON;
        private System.Windows.Forms.Button btnSafe;
        private System.Windows.Forms.CheckBox ckEnWDT;
        private System.Windows.Forms.TextBox txtwDTTimeout;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox ckRetentive;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboInitStatus;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ComboBox cboBlock;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ListBox lstFRAM;
        private System.Windows.Forms.CheckBox ckOverWrite;
        private System.Windows.Forms.TextBox txtAddr;
        private System.Windows.Forms.Button btnInp;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtInpVal;
        private System.Windows.Forms.TextBox txtOutpVal;
        private System.Windows.Forms.Button btnOutp;
        private System.Windows.Forms.CheckBox ckHostOK;


        /// <summary>
        /// Stays -1 until Initfrm28W stores the slot, so every pac9028W call depends on the
        /// constructor having run it.
        /// </summary>
        private short slotIndex = -1;
        /// <summary>
        /// Static, so one value is shared by every open instance of this form.
        /// </summary>
        private static bool activated = false;
        private string libVer = string.Empty;
        private string firVer = string.Empty;
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The card is initialised here, before Load, because Load's reads all go to slotIndex.
		/// </summary>
		public frmI9028W(CIO io)
		{
            gIO = io;
			//
			// Windows窗體設計工具支援的必要項
			//
			InitializeComponent();
            Initfrm28W(io.slotLocate);
		}

        void Initfrm28W(short slot)
        {
            try{
                
                // Each form keeps the slot of its own card.
                slotIndex = slot;
                short ret = -1;
                // Init must return 0 before the card is used; on failure the form still opens, says
                // so, and later calls go to an uninitialised slot. 2, inited before, is no failure.
                ret = pac9028W.Init( slotIndex );
                if (ret == 0)
                {
                    
                    activated = true;
                    
                }
                else if (ret != 2)
                    EventCenter.Raise("Slot[" + slotIndex + "] I-9028W init error " + ret, "IO Init failed");
                
            }catch(Exception ex)
            {
                Console.WriteLine("Init "+ex.Message);
            }

        }
		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds timer1, so disposing it also disposes the 10 ms timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each channel's type combo is set three times: by the safe read, the power-on read and
        /// the AO read. The one shown afterwards is therefore the type ReadAO returns. Any
        /// exception, such as a type index outside the combo's six items, skips the rest of Load,
        /// so the timer is never started. Setting cboBlock to 0 also fires
        /// cboBlock_SelectedIndexChanged, which lists FRAM block 0.
        /// </summary>
        private void frmI9028W_Load(object sender, System.EventArgs e)
        {
            int i = 0;
            try{
                
                Console.WriteLine("load 0");
                
                LoadInitStatus();
                Console.WriteLine("load 1");
                
                GetPowerOnStatus();
                Console.WriteLine("load 2");
                Console.WriteLine("load 3");
                
                for( i=0;i<8;i++)
                {
                    GetSafeValue(i);
                    GetChannelGain(i);
                    ReadAO(i);
                }
                GetWDTConfig();
                // Ticks are requested every 10 ms; the message loop can deliver them less often.
                timer1.Interval = 10;
                timer1.Enabled = true;
                cboBlock.SelectedIndex = 0;
            }catch(Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            activated = true;
        }
        /// <summary>
        /// The card's status is used directly as an index into cboInitStatus's four items, and
        /// setting it fires cboInitStatus_SelectedIndexChanged.
        /// </summary>
        void LoadInitStatus()
        {
            int initStatus = 0;
            initStatus = pac9028W.GetInitStatus(slotIndex);
            cboInitStatus.SelectedIndex = initStatus;
        }
        /// <summary>
        /// Any positive status checks the box; a failed read leaves the box as it was and only
        /// logs.
        /// </summary>
        void GetPowerOnStatus()
        {
            short status=0;
            short ret = 0;
            
            ret=pac9028W.GetModulePowerOnEnStatus(slotIndex,ref status);
            if (ret == 0)
            {
                if (status>0)
                    ckEnPowerON.Checked = true;
                else
                    ckEnPowerON.Checked = false;
            }
            else
            {
                Console.WriteLine("Get Power On Status Failed {0}", ret);
            }

        }
        /// <summary>
        /// ch must be 0 to 7 to index the arrays. The value is shown as four hex digits, so a short
        /// of -1 appears as "FFFF". The write buttons parse that back with Convert.ToInt16(text,
        /// 16), which gives -1 again.
        /// </summary>
        void GetPowerOnValue(int ch)
        {
            TextBox [] txtPW ={txtPW0,txtPW1,txtPW2,txtPW3,txtPW4,txtPW5,txtPW6,txtPW7};
            ComboBox [] cboType={cboType0,cboType1,cboType2,cboType3,cboType4,cboType5,cboType6,cboType7};
            short DAI =0, Value=0, ret=0;
            ret = pac9028W.ReadPowerOnHex( slotIndex, ch, ref DAI, ref Value );
            if (ret == 0)
            {
                txtPW[ch].Text = String.Format("{0:X4}", Value );
                cboType[ch].SelectedIndex = DAI;
            }
            else
            {
                Console.WriteLine("Get Power On Value Failed {0} ret {1}", ch, ret );
            }
        }
        /// <summary>
        /// Works like GetPowerOnValue but for the safe value and the txtSA boxes; it is also called
        /// after each safe write to show what the card kept.
        /// </summary>
        void GetSafeValue(int ch)
        {
            TextBox [] txtSA ={txtSA0,txtSA1,txtSA2,txtSA3,txtSA4,txtSA5,txtSA6,txtSA7};
            ComboBox [] cboType={cboType0,cboType1,cboType2,cboType3,cboType4,cboType5,cboType6,cboType7};
            short DAI =0, Value=0, ret=0;
            Console.WriteLine("read Ch {0} Safe Value");
            ret = pac9028W.ReadSafeHex( slotIndex, ch, ref DAI, ref Value );
            if (ret == 0)
            {
                txtSA[ch].Text = String.Format("{0:X4}", Value );
                cboType[ch].SelectedIndex = DAI;
            }
            else
            {
                Console.WriteLine("Get Power On Value Failed {0}", ret );
            }
        }
        /// <summary>
        /// The timeout is shown in decimal, which is how btnSafe_Click parses it back. Nonzero
        /// active and overwrite flags check their boxes. A failed read leaves the controls
        /// unchanged.
        /// </summary>
        void GetWDTConfig()
        {
            short ret=0;
            short wDTActive=0;
            short overWrite=0;
            UInt32 wDTTimeout=0;
            activated = true;
            ret=pac9028W.GetModuleWDTConfig(slotIndex,ref wDTActive,ref wDTTimeout, ref overWrite);
            if (ret == 0)
            {
                
                if (wDTActive>0)
                    ckEnWDT.Checked = true;
                else
                    ckEnWDT.Checked = false;
                txtwDTTimeout.Text = wDTTimeout.ToString();
                if (overWrite >0)
                    ckOverWrite.Checked = true;
                else
                    ckOverWrite.Checked = false;

            }
            else
            {
                Console.WriteLine("GetModuleWDTConfig Failed {0}", ret);
            }
            activated = false;
        }
        /// <summary>
        /// Only delegates to GetPowerOnValue, so Load's per-channel loop reads the power-on value
        /// through this call.
        /// </summary>
        void GetChannelGain(int ch)
        {
            Console.WriteLine("Get Ch {0} Gain");
            GetPowerOnValue(ch);
        }

        /// <summary>
        /// Reads offsets 0 to 255 of the given block one byte at a time, with block equal to
        /// cboBlock's index 0 to 2. A byte is listed only when the call returns the block number or
        /// 0, so the list can hold fewer than 256 rows. Once a row is skipped, row position no
        /// longer equals offset. Each row shows hex then decimal, for example 0x1F gives "1F
        /// ==&gt;[31]".
        /// </summary>
        void ReadFRAM(int block )
        {
            byte val = 0;
            int blk = 0;
            lstFRAM.Items.Clear();
            for(int i=0;i<256;i++)
            {
                blk = pac9028W.FRAM_ReadByte(slotIndex,block ,i, ref val );
                if (blk == block || blk ==0) 
                {
                    lstFRAM.Items.Add(String.Format("{0:X2}  ==>[{1}]",val,val)); 
                }
            }
        }
        /// <summary>
        /// Unlike the other reads, the result code is not checked. The combo and box take whatever
        /// type and value hold after the call, both starting at 0.
        /// </summary>
        void ReadAO(int ch )
        {
            ComboBox [] cboType={cboType0,cboType1,cboType2,cboType3,cboType4,cboType5,cboType6,cboType7};
            TextBox [] txtAO ={txtAO0,txtAO1,txtAO2,txtAO3,txtAO4,txtAO5,txtAO6,txtAO7};
            short type =0, value=0;
            Console.WriteLine("Read  Ch {0} AO");
             pac9028W.ReadAOHex(slotIndex,ch,ref type, ref value);
             cboType[ch].SelectedIndex = type;
             txtAO[ch].Text = String.Format("{0:X4}",value);
         }

        /// <summary>
        /// Also fires from Load when it selects block 0.
        /// </summary>
        private void cboBlock_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ReadFRAM(cboBlock.SelectedIndex);
        }

        /// <summary>
        /// Handles SelectedIndexChanged for all eight type combos but does nothing. A type change
        /// reaches the card only when a write button reads the combo's index.
        /// </summary>
        private void SetChannelGain(object sender, System.EventArgs e)
        {
               
             
        }

        /// <summary>
        /// The selection is not sent to the card here; only the shared static flag is touched.
        /// </summary>
        private void cboInitStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            activated = false;
            activated = true;

        }

        /// <summary>
        /// Sends 0 or 1 to the card on every state change, and the result is not checked. The box's
        /// initial state is never read from the card.
        /// </summary>
        private void ckRetentive_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (ckRetentive.Checked == false)
                pac9028W.SetRetentiveStatus(slotIndex,0);
            else
                pac9028W.SetRetentiveStatus(slotIndex,1);
                        
        }
      

        /// <summary>
        /// The timeout box is parsed as a decimal UInt32, so empty, negative or non-numeric text
        /// throws before anything is written. Nothing in this handler catches exceptions.
        /// </summary>
        private void btnSafe_Click(object sender, System.EventArgs e)
        {
            ComboBox [] cboType={cboType0,cboType1,cboType2,cboType3,cboType4,cboType5,cboType6,cboType7};
            TextBox [] txtSA ={txtSA0,txtSA1,txtSA2,txtSA3,txtSA4,txtSA5,txtSA6,txtSA7};
            short wDTAct=0;
            UInt32 wDTVal=0; 
            short overWr=0;
            short ret = 0;
            int i = 0;
            
            if( ckEnWDT.Checked == true)
                wDTAct = 1;
            else
                wDTAct = 0;
            wDTVal = Convert.ToUInt32(txtwDTTimeout.Text);
            
            overWr = 0;
            if (ckOverWrite.Checked ==true)
                overWr=1;
            else
                overWr=0;
            // Each safe value is parsed as 16-bit hex, so "FFFF" becomes -1 and anything over four
            // hex digits throws; an empty box throws too. Like an unparsable timeout above, that
            // happens before anything reaches the card.
            short[] safe = new short[8];
            for(i=0;i<8;i++)
                safe[i] = Convert.ToInt16(txtSA[i].Text,16);
            // The watchdog config is written before the safe values.
            pac9028W.SetModuleWDTConfig(slotIndex,wDTAct,wDTVal,overWr);
            for(i=0;i<8;i++)
            {
                // If a combo has no selection, its index -1 is sent as type -1.
                pac9028W.WriteSafeHex(slotIndex,i, (short)(cboType[i].SelectedIndex), safe[i]);
                // Each channel is read back at once, so the box shows the value the card stored
                // rather than the typed text.
                GetSafeValue(i);
            }

            // Re-reading the watchdog settings shows what the card accepted after the write above.
            GetWDTConfig();
        }

        /// <summary>
        /// Unlike btnSafe_Click, each hex value is parsed inside the write loop. An unparsable box
        /// at channel 3 throws after channels 0 to 2 have already been written, and the enable flag
        /// is then not written at all.
        /// </summary>
        private void btnPWRON_Click(object sender, System.EventArgs e)
        {
            ComboBox [] cboType={cboType0,cboType1,cboType2,cboType3,cboType4,cboType5,cboType6,cboType7};
            TextBox [] txtPW ={txtPW0,txtPW1,txtPW2,txtPW3,txtPW4,txtPW5,txtPW6,txtPW7};
            short enStatus=0;
            int i = 0;

            for(i=0;i<8;i++)
            {
                pac9028W.WritePowerOnHex(slotIndex,i, (short)(cboType[i].SelectedIndex), Convert.ToInt16(txtPW[i].Text,16));
                GetPowerOnValue(i);
            }
            if (ckEnPowerON.Checked == true)
                enStatus = 1;
            else
                enStatus = 0;
            // The enable flag is written after all eight values and then read back into
            // ckEnPowerON.
            pac9028W.SetModulePowerOnEnStatus(slotIndex,enStatus);
            GetPowerOnStatus();
        }

        /// <summary>
        /// Shared by all eight Output buttons; the channel comes from the button's Tag. For
        /// example, Tag "3" with text "7FFF" writes 32767 to channel 3, using channel 3's combo
        /// index as the type. Only a nonzero result is raised as an error.
        /// </summary>
        private void WriteDA(object sender, System.EventArgs e)
        {
            TextBox [] txtVal ={txtAO0,txtAO1,txtAO2,txtAO3,txtAO4,txtAO5,txtAO6,txtAO7};
            ComboBox [] cboType={cboType0,cboType1,cboType2,cboType3,cboType4,cboType5,cboType6,cboType7};
            short ch = 0;
            short val = 0;
            short type=0;
            ch =short.Parse(((Button)sender).Tag.ToString());
            val = Convert.ToInt16(txtVal[ch].Text,16);
            type = (short)cboType[ch].SelectedIndex;
            short ret = pac9028W.WriteAOHex(slotIndex,ch,type,val);
            if (ret != 0)
                EventCenter.Raise("Ch " + ch + " error " + ret, "Write AO failed");

        }

        private void btnInp_Click(object sender, System.EventArgs e)
        {
            
            // The address is parsed as 16-bit unsigned hex, so "1A" gives 26 and anything above
            // "FFFF" throws.
            UInt16 addr = Convert.ToUInt16(txtAddr.Text,16);
            
            short  val  = pac9028W.In(slotIndex,addr);

            // X2 is a minimum width, so a negative result prints four digits, for example -1 as
            // "FFFF".
            txtInpVal.Text = String.Format("{0:X2}",val);
        }

        private void btnOutp_Click(object sender, System.EventArgs e)
        {
            UInt16 addr = Convert.ToUInt16(txtAddr.Text,16);
            // Parsed as 16-bit signed hex, so "FFFF" is sent as -1 and more than four digits
            // throws.
            short  val  = Convert.ToInt16(txtOutpVal.Text,16);
            pac9028W.Ou(slotIndex, addr, val);
        }

        /// <summary>
        /// The watchdog is refreshed only while ckHostOK is checked; clearing the box stops the
        /// refresh calls. The status is read on every tick either way and replaces the form's
        /// title.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (ckHostOK.Checked == true)
            {
                pac9028W.RefreshWDT(slotIndex);
            }
            short  val=pac9028W.GetModuleWDTStatus(slotIndex);
            this.Text = "WDT STATUS = " + val.ToString();
        }



        /// <summary>
        /// 設計工具產生的程式碼
        /// </summary>
        #region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.lb3 = new System.Windows.Forms.Label();
            this.lb2 = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.lb0 = new System.Windows.Forms.Label();
            this.cboType0 = new System.Windows.Forms.ComboBox();
            this.cboType1 = new System.Windows.Forms.ComboBox();
            this.cboType2 = new System.Windows.Forms.ComboBox();
            this.cboType3 = new System.Windows.Forms.ComboBox();
            this.cboType4 = new System.Windows.Forms.ComboBox();
            this.cboType5 = new System.Windows.Forms.ComboBox();
            this.cboType6 = new System.Windows.Forms.ComboBox();
            this.cboType7 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnAO0 = new System.Windows.Forms.Button();
            this.txtAO0 = new System.Windows.Forms.TextBox();
            this.txtPW0 = new System.Windows.Forms.TextBox();
            this.txtSA0 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSA1 = new System.Windows.Forms.TextBox();
            this.txtPW1 = new System.Windows.Forms.TextBox();
            this.txtAO1 = new System.Windows.Forms.TextBox();
            this.btnAO1 = new System.Windows.Forms.Button();
            this.txtSA2 = new System.Windows.Forms.TextBox();
            this.txtPW2 = new System.Windows.Forms.TextBox();
            this.txtAO2 = new System.Windows.Forms.TextBox();
            this.btnAO2 = new System.Windows.Forms.Button();
            this.txtSA3 = new System.Windows.Forms.TextBox();
            this.txtPW3 = new System.Windows.Forms.TextBox();
            this.txtAO3 = new System.Windows.Forms.TextBox();
            this.btnAO3 = new System.Windows.Forms.Button();
            this.txtSA4 = new System.Windows.Forms.TextBox();
            this.txtPW4 = new System.Windows.Forms.TextBox();
            this.txtAO4 = new System.Windows.Forms.TextBox();
            this.btnAO4 = new System.Windows.Forms.Button();
            this.txtSA5 = new System.Windows.Forms.TextBox();
            this.txtPW5 = new System.Windows.Forms.TextBox();
            this.txtAO5 = new System.Windows.Forms.TextBox();
            this.btnAO5 = new System.Windows.Forms.Button();
            this.txtSA6 = new System.Windows.Forms.TextBox();
            this.txtPW6 = new System.Windows.Forms.TextBox();
            this.txtAO6 = new System.Windows.Forms.TextBox();
            this.btnAO6 = new System.Windows.Forms.Button();
            this.txtSA7 = new System.Windows.Forms.TextBox();
            this.txtPW7 = new System.Windows.Forms.TextBox();
            this.txtAO7 = new System.Windows.Forms.TextBox();
            this.btnAO7 = new System.Windows.Forms.Button();
            this.ckEnPowerON = new System.Windows.Forms.CheckBox();
            this.btnPWRON = new System.Windows.Forms.Button();
            this.btnSafe = new System.Windows.Forms.Button();
            this.ckEnWDT = new System.Windows.Forms.CheckBox();
            this.txtwDTTimeout = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ckRetentive = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cboInitStatus = new System.Windows.Forms.ComboBox();
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cboBlock = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lstFRAM = new System.Windows.Forms.ListBox();
            this.ckOverWrite = new System.Windows.Forms.CheckBox();
            this.txtAddr = new System.Windows.Forms.TextBox();
            this.btnInp = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtInpVal = new System.Windows.Forms.TextBox();
            this.txtOutpVal = new System.Windows.Forms.TextBox();
            this.btnOutp = new System.Windows.Forms.Button();
            this.ckHostOK = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lb3
            // 
            this.lb3.Location = new System.Drawing.Point(3, 112);
            this.lb3.Name = "lb3";
            this.lb3.Size = new System.Drawing.Size(40, 19);
            this.lb3.Text = "CH: 3";
            // 
            // lb2
            // 
            this.lb2.Location = new System.Drawing.Point(3, 83);
            this.lb2.Name = "lb2";
            this.lb2.Size = new System.Drawing.Size(40, 19);
            this.lb2.Text = "CH: 2";
            // 
            // lb1
            // 
            this.lb1.Location = new System.Drawing.Point(3, 54);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(40, 19);
            this.lb1.Text = "CH: 1";
            // 
            // lb0
            // 
            this.lb0.Location = new System.Drawing.Point(3, 25);
            this.lb0.Name = "lb0";
            this.lb0.Size = new System.Drawing.Size(40, 19);
            this.lb0.Text = "CH: 0";
            // 
            // cboType0
            // 
            this.cboType0.Items.Add("[0] 0~5 V");
            this.cboType0.Items.Add("[1] 0~10 V");
            this.cboType0.Items.Add("[2] +/- 5 V");
            this.cboType0.Items.Add("[3] +/- 10 V");
            this.cboType0.Items.Add("[4] 4 ~ 20 mA");
            this.cboType0.Items.Add("[5] 0 ~ 20 mA");
            this.cboType0.Location = new System.Drawing.Point(49, 21);
            this.cboType0.Name = "cboType0";
            this.cboType0.Size = new System.Drawing.Size(124, 23);
            this.cboType0.TabIndex = 544;
            this.cboType0.Tag = "0";
            this.cboType0.SelectedIndexChanged += new System.EventHandler(this.SetChannelGain);
            // 
            // cboType1
            // 
            this.cboType1.Items.Add("[0] 0~5 V");
            this.cboType1.Items.Add("[1] 0~10 V");
            this.cboType1.Items.Add("[2] +/- 5 V");
            this.cboType1.Items.Add("[3] +/- 10 V");
            this.cboType1.Items.Add("[4] 4 ~ 20 mA");
            this.cboType1.Items.Add("[5] 0 ~ 20 mA");
            this.cboType1.Location = new System.Drawing.Point(49, 50);
            this.cboType1.Name = "cboType1";
            this.cboType1.Size = new System.Drawing.Size(124, 23);
            this.cboType1.TabIndex = 564;
            this.cboType1.Tag = "1";
            this.cboType1.SelectedIndexChanged += new System.EventHandler(this.SetChannelGain);
            // 
            // cboType2
            // 
            this.cboType2.Items.Add("[0] 0~5 V");
            this.cboType2.Items.Add("[1] 0~10 V");
            this.cboType2.Items.Add("[2] +/- 5 V");
            this.cboType2.Items.Add("[3] +/- 10 V");
            this.cboType2.Items.Add("[4] 4 ~ 20 mA");
            this.cboType2.Items.Add("[5] 0 ~ 20 mA");
            this.cboType2.Location = new System.Drawing.Point(49, 79);
            this.cboType2.Name = "cboType2";
            this.cboType2.Size = new System.Drawing.Size(124, 23);
            this.cboType2.TabIndex = 565;
            this.cboType2.Tag = "2";
            this.cboType2.SelectedIndexChanged += new System.EventHandler(this.SetChannelGain);
            // 
            // cboType3
            // 
            this.cboType3.Items.Add("[0] 0~5 V");
            this.cboType3.Items.Add("[1] 0~10 V");
            this.cboType3.Items.Add("[2] +/- 5 V");
            this.cboType3.Items.Add("[3] +/- 10 V");
            this.cboType3.Items.Add("[4] 4 ~ 20 mA");
            this.cboType3.Items.Add("[5] 0 ~ 20 mA");
            this.cboType3.Location = new System.Drawing.Point(49, 108);
            this.cboType3.Name = "cboType3";
            this.cboType3.Size = new System.Drawing.Size(124, 23);
            this.cboType3.TabIndex = 566;
            this.cboType3.Tag = "3";
            this.cboType3.SelectedIndexChanged += new System.EventHandler(this.SetChannelGain);
            // 
            // cboType4
            // 
            this.cboType4.Items.Add("[0] 0~5 V");
            this.cboType4.Items.Add("[1] 0~10 V");
            this.cboType4.Items.Add("[2] +/- 5 V");
            this.cboType4.Items.Add("[3] +/- 10 V");
            this.cboType4.Items.Add("[4] 4 ~ 20 mA");
            this.cboType4.Items.Add("[5] 0 ~ 20 mA");
            this.cboType4.Location = new System.Drawing.Point(49, 137);
            this.cboType4.Name = "cboType4";
            this.cboType4.Size = new System.Drawing.Size(124, 23);
            this.cboType4.TabIndex = 567;
            this.cboType4.Tag = "4";
            this.cboType4.SelectedIndexChanged += new System.EventHandler(this.SetChannelGain);
            // 
            // cboType5
            // 
            this.cboType5.Items.Add("[0] 0~5 V");
            this.cboType5.Items.Add("[1] 0~10 V");
            this.cboType5.Items.Add("[2] +/- 5 V");
            this.cboType5.Items.Add("[3] +/- 10 V");
            this.cboType5.Items.Add("[4] 4 ~ 20 mA");
            this.cboType5.Items.Add("[5] 0 ~ 20 mA");
            this.cboType5.Location = new System.Drawing.Point(49, 166);
            this.cboType5.Name = "cboType5";
            this.cboType5.Size = new System.Drawing.Size(124, 23);
            this.cboType5.TabIndex = 568;
            this.cboType5.Tag = "5";
            this.cboType5.SelectedIndexChanged += new System.EventHandler(this.SetChannelGain);
            // 
            // cboType6
            // 
            this.cboType6.Items.Add("[0] 0~5 V");
            this.cboType6.Items.Add("[1] 0~10 V");
            this.cboType6.Items.Add("[2] +/- 5 V");
            this.cboType6.Items.Add("[3] +/- 10 V");
            this.cboType6.Items.Add("[4] 4 ~ 20 mA");
            this.cboType6.Items.Add("[5] 0 ~ 20 mA");
            this.cboType6.Location = new System.Drawing.Point(49, 195);
            this.cboType6.Name = "cboType6";
            this.cboType6.Size = new System.Drawing.Size(124, 23);
            this.cboType6.TabIndex = 569;
            this.cboType6.Tag = "6";
            this.cboType6.SelectedIndexChanged += new System.EventHandler(this.SetChannelGain);
            // 
            // cboType7
            // 
            this.cboType7.Items.Add("[0] 0~5 V");
            this.cboType7.Items.Add("[1] 0~10 V");
            this.cboType7.Items.Add("[2] +/- 5 V");
            this.cboType7.Items.Add("[3] +/- 10 V");
            this.cboType7.Items.Add("[4] 4 ~ 20 mA");
            this.cboType7.Items.Add("[5] 0 ~ 20 mA");
            this.cboType7.Location = new System.Drawing.Point(49, 224);
            this.cboType7.Name = "cboType7";
            this.cboType7.Size = new System.Drawing.Size(124, 23);
            this.cboType7.TabIndex = 570;
            this.cboType7.Tag = "7";
            this.cboType7.SelectedIndexChanged += new System.EventHandler(this.SetChannelGain);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 224);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 19);
            this.label1.Text = "CH: 7";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 19);
            this.label2.Text = "CH: 6";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 166);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 19);
            this.label3.Text = "CH: 5";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 137);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 19);
            this.label4.Text = "CH: 4";
            // 
            // btnAO0
            // 
            this.btnAO0.Location = new System.Drawing.Point(273, 28);
            this.btnAO0.Name = "btnAO0";
            this.btnAO0.Size = new System.Drawing.Size(64, 20);
            this.btnAO0.TabIndex = 575;
            this.btnAO0.Tag = "0";
            this.btnAO0.Text = "Output";
            this.btnAO0.Click += new System.EventHandler(this.WriteDA);
            // 
            // txtAO0
            // 
            this.txtAO0.Location = new System.Drawing.Point(179, 25);
            this.txtAO0.Name = "txtAO0";
            this.txtAO0.Size = new System.Drawing.Size(88, 23);
            this.txtAO0.TabIndex = 576;
            this.txtAO0.Tag = "0";
            // 
            // txtPW0
            // 
            this.txtPW0.Location = new System.Drawing.Point(354, 25);
            this.txtPW0.Name = "txtPW0";
            this.txtPW0.Size = new System.Drawing.Size(104, 23);
            this.txtPW0.TabIndex = 577;
            // 
            // txtSA0
            // 
            this.txtSA0.Location = new System.Drawing.Point(464, 25);
            this.txtSA0.Name = "txtSA0";
            this.txtSA0.Size = new System.Drawing.Size(102, 23);
            this.txtSA0.TabIndex = 578;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(194, 2);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 20);
            this.label5.Text = "AO Value";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(354, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(106, 20);
            this.label6.Text = "Power On Value";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(464, 2);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 20);
            this.label7.Text = "Safe Value";
            // 
            // txtSA1
            // 
            this.txtSA1.Location = new System.Drawing.Point(464, 51);
            this.txtSA1.Name = "txtSA1";
            this.txtSA1.Size = new System.Drawing.Size(102, 23);
            this.txtSA1.TabIndex = 587;
            // 
            // txtPW1
            // 
            this.txtPW1.Location = new System.Drawing.Point(354, 51);
            this.txtPW1.Name = "txtPW1";
            this.txtPW1.Size = new System.Drawing.Size(104, 23);
            this.txtPW1.TabIndex = 586;
            // 
            // txtAO1
            // 
            this.txtAO1.Location = new System.Drawing.Point(179, 51);
            this.txtAO1.Name = "txtAO1";
            this.txtAO1.Size = new System.Drawing.Size(88, 23);
            this.txtAO1.TabIndex = 585;
            this.txtAO1.Tag = "1";
            // 
            // btnAO1
            // 
            this.btnAO1.Location = new System.Drawing.Point(273, 54);
            this.btnAO1.Name = "btnAO1";
            this.btnAO1.Size = new System.Drawing.Size(64, 20);
            this.btnAO1.TabIndex = 584;
            this.btnAO1.Tag = "1";
            this.btnAO1.Text = "Output";
            this.btnAO1.Click += new System.EventHandler(this.WriteDA);
            // 
            // txtSA2
            // 
            this.txtSA2.Location = new System.Drawing.Point(464, 80);
            this.txtSA2.Name = "txtSA2";
            this.txtSA2.Size = new System.Drawing.Size(102, 23);
            this.txtSA2.TabIndex = 591;
            // 
            // txtPW2
            // 
            this.txtPW2.Location = new System.Drawing.Point(354, 80);
            this.txtPW2.Name = "txtPW2";
            this.txtPW2.Size = new System.Drawing.Size(104, 23);
            this.txtPW2.TabIndex = 590;
            // 
            // txtAO2
            // 
            this.txtAO2.Location = new System.Drawing.Point(179, 80);
            this.txtAO2.Name = "txtAO2";
            this.txtAO2.Size = new System.Drawing.Size(88, 23);
            this.txtAO2.TabIndex = 589;
            this.txtAO2.Tag = "2";
            // 
            // btnAO2
            // 
            this.btnAO2.Location = new System.Drawing.Point(273, 83);
            this.btnAO2.Name = "btnAO2";
            this.btnAO2.Size = new System.Drawing.Size(64, 20);
            this.btnAO2.TabIndex = 588;
            this.btnAO2.Tag = "2";
            this.btnAO2.Text = "Output";
            this.btnAO2.Click += new System.EventHandler(this.WriteDA);
            // 
            // txtSA3
            // 
            this.txtSA3.Location = new System.Drawing.Point(464, 109);
            this.txtSA3.Name = "txtSA3";
            this.txtSA3.Size = new System.Drawing.Size(102, 23);
            this.txtSA3.TabIndex = 595;
            // 
            // txtPW3
            // 
            this.txtPW3.Location = new System.Drawing.Point(354, 109);
            this.txtPW3.Name = "txtPW3";
            this.txtPW3.Size = new System.Drawing.Size(104, 23);
            this.txtPW3.TabIndex = 594;
            // 
            // txtAO3
            // 
            this.txtAO3.Location = new System.Drawing.Point(179, 109);
            this.txtAO3.Name = "txtAO3";
            this.txtAO3.Size = new System.Drawing.Size(88, 23);
            this.txtAO3.TabIndex = 593;
            this.txtAO3.Tag = "3";
            // 
            // btnAO3
            // 
            this.btnAO3.Location = new System.Drawing.Point(273, 112);
            this.btnAO3.Name = "btnAO3";
            this.btnAO3.Size = new System.Drawing.Size(64, 20);
            this.btnAO3.TabIndex = 592;
            this.btnAO3.Tag = "3";
            this.btnAO3.Text = "Output";
            this.btnAO3.Click += new System.EventHandler(this.WriteDA);
            // 
            // txtSA4
            // 
            this.txtSA4.Location = new System.Drawing.Point(464, 137);
            this.txtSA4.Name = "txtSA4";
            this.txtSA4.Size = new System.Drawing.Size(102, 23);
            this.txtSA4.TabIndex = 599;
            // 
            // txtPW4
            // 
            this.txtPW4.Location = new System.Drawing.Point(354, 137);
            this.txtPW4.Name = "txtPW4";
            this.txtPW4.Size = new System.Drawing.Size(104, 23);
            this.txtPW4.TabIndex = 598;
            // 
            // txtAO4
            // 
            this.txtAO4.Location = new System.Drawing.Point(179, 137);
            this.txtAO4.Name = "txtAO4";
            this.txtAO4.Size = new System.Drawing.Size(88, 23);
            this.txtAO4.TabIndex = 597;
            this.txtAO4.Tag = "4";
            // 
            // btnAO4
            // 
            this.btnAO4.Location = new System.Drawing.Point(273, 140);
            this.btnAO4.Name = "btnAO4";
            this.btnAO4.Size = new System.Drawing.Size(64, 20);
            this.btnAO4.TabIndex = 596;
            this.btnAO4.Tag = "4";
            this.btnAO4.Text = "Output";
            this.btnAO4.Click += new System.EventHandler(this.WriteDA);
            // 
            // txtSA5
            // 
            this.txtSA5.Location = new System.Drawing.Point(464, 166);
            this.txtSA5.Name = "txtSA5";
            this.txtSA5.Size = new System.Drawing.Size(102, 23);
            this.txtSA5.TabIndex = 603;
            // 
            // txtPW5
            // 
            this.txtPW5.Location = new System.Drawing.Point(354, 166);
            this.txtPW5.Name = "txtPW5";
            this.txtPW5.Size = new System.Drawing.Size(104, 23);
            this.txtPW5.TabIndex = 602;
            // 
            // txtAO5
            // 
            this.txtAO5.Location = new System.Drawing.Point(179, 166);
            this.txtAO5.Name = "txtAO5";
            this.txtAO5.Size = new System.Drawing.Size(88, 23);
            this.txtAO5.TabIndex = 601;
            this.txtAO5.Tag = "5";
            // 
            // btnAO5
            // 
            this.btnAO5.Location = new System.Drawing.Point(273, 169);
            this.btnAO5.Name = "btnAO5";
            this.btnAO5.Size = new System.Drawing.Size(64, 20);
            this.btnAO5.TabIndex = 600;
            this.btnAO5.Tag = "5";
            this.btnAO5.Text = "Output";
            this.btnAO5.Click += new System.EventHandler(this.WriteDA);
            // 
            // txtSA6
            // 
            this.txtSA6.Location = new System.Drawing.Point(464, 195);
            this.txtSA6.Name = "txtSA6";
            this.txtSA6.Size = new System.Drawing.Size(102, 23);
            this.txtSA6.TabIndex = 607;
            // 
            // txtPW6
            // 
            this.txtPW6.Location = new System.Drawing.Point(354, 195);
            this.txtPW6.Name = "txtPW6";
            this.txtPW6.Size = new System.Drawing.Size(104, 23);
            this.txtPW6.TabIndex = 606;
            // 
            // txtAO6
            // 
            this.txtAO6.Location = new System.Drawing.Point(179, 195);
            this.txtAO6.Name = "txtAO6";
            this.txtAO6.Size = new System.Drawing.Size(88, 23);
            this.txtAO6.TabIndex = 605;
            this.txtAO6.Tag = "6";
            // 
            // btnAO6
            // 
            this.btnAO6.Location = new System.Drawing.Point(273, 198);
            this.btnAO6.Name = "btnAO6";
            this.btnAO6.Size = new System.Drawing.Size(64, 20);
            this.btnAO6.TabIndex = 604;
            this.btnAO6.Tag = "6";
            this.btnAO6.Text = "Output";
            this.btnAO6.Click += new System.EventHandler(this.WriteDA);
            // 
            // txtSA7
            // 
            this.txtSA7.Location = new System.Drawing.Point(464, 224);
            this.txtSA7.Name = "txtSA7";
            this.txtSA7.Size = new System.Drawing.Size(102, 23);
            this.txtSA7.TabIndex = 611;
            // 
            // txtPW7
            // 
            this.txtPW7.Location = new System.Drawing.Point(354, 224);
            this.txtPW7.Name = "txtPW7";
            this.txtPW7.Size = new System.Drawing.Size(104, 23);
            this.txtPW7.TabIndex = 610;
            // 
            // txtAO7
            // 
            this.txtAO7.Location = new System.Drawing.Point(179, 224);
            this.txtAO7.Name = "txtAO7";
            this.txtAO7.Size = new System.Drawing.Size(88, 23);
            this.txtAO7.TabIndex = 609;
            this.txtAO7.Tag = "7";
            // 
            // btnAO7
            // 
            this.btnAO7.Location = new System.Drawing.Point(273, 227);
            this.btnAO7.Name = "btnAO7";
            this.btnAO7.Size = new System.Drawing.Size(64, 20);
            this.btnAO7.TabIndex = 608;
            this.btnAO7.Tag = "7";
            this.btnAO7.Text = "Output";
            this.btnAO7.Click += new System.EventHandler(this.WriteDA);
            // 
            // ckEnPowerON
            // 
            this.ckEnPowerON.Location = new System.Drawing.Point(12, 288);
            this.ckEnPowerON.Name = "ckEnPowerON";
            this.ckEnPowerON.Size = new System.Drawing.Size(171, 22);
            this.ckEnPowerON.TabIndex = 612;
            this.ckEnPowerON.Text = "Enable Power ON Value";
            // 
            // btnPWRON
            // 
            this.btnPWRON.Location = new System.Drawing.Point(12, 315);
            this.btnPWRON.Name = "btnPWRON";
            this.btnPWRON.Size = new System.Drawing.Size(171, 20);
            this.btnPWRON.TabIndex = 613;
            this.btnPWRON.Text = "Set Power On Value";
            this.btnPWRON.Click += new System.EventHandler(this.btnPWRON_Click);
            // 
            // btnSafe
            // 
            this.btnSafe.Location = new System.Drawing.Point(214, 341);
            this.btnSafe.Name = "btnSafe";
            this.btnSafe.Size = new System.Drawing.Size(171, 23);
            this.btnSafe.TabIndex = 614;
            this.btnSafe.Text = "Set Safe Value";
            this.btnSafe.Click += new System.EventHandler(this.btnSafe_Click);
            // 
            // ckEnWDT
            // 
            this.ckEnWDT.Location = new System.Drawing.Point(214, 289);
            this.ckEnWDT.Name = "ckEnWDT";
            this.ckEnWDT.Size = new System.Drawing.Size(138, 22);
            this.ckEnWDT.TabIndex = 615;
            this.ckEnWDT.Text = "Enable Watchdog";
            // 
            // txtwDTTimeout
            // 
            this.txtwDTTimeout.Location = new System.Drawing.Point(347, 313);
            this.txtwDTTimeout.Name = "txtwDTTimeout";
            this.txtwDTTimeout.Size = new System.Drawing.Size(127, 23);
            this.txtwDTTimeout.TabIndex = 616;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(480, 318);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(33, 18);
            this.label8.Text = "ms";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(214, 314);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(127, 20);
            this.label9.Text = "Watchdog Timeout";
            // 
            // ckRetentive
            // 
            this.ckRetentive.Location = new System.Drawing.Point(12, 342);
            this.ckRetentive.Name = "ckRetentive";
            this.ckRetentive.Size = new System.Drawing.Size(185, 22);
            this.ckRetentive.TabIndex = 620;
            this.ckRetentive.Text = "Enable Retentive Output";
            this.ckRetentive.CheckStateChanged += new System.EventHandler(this.ckRetentive_CheckStateChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(12, 259);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(105, 22);
            this.label10.Text = "Module Status ";
            // 
            // cboInitStatus
            // 
            this.cboInitStatus.Items.Add("No Power On and No DA output, ");
            this.cboInitStatus.Items.Add("Power On Value , No DA output");
            this.cboInitStatus.Items.Add("Safe Value, No DA output");
            this.cboInitStatus.Items.Add("DA output");
            this.cboInitStatus.Location = new System.Drawing.Point(123, 259);
            this.cboInitStatus.Name = "cboInitStatus";
            this.cboInitStatus.Size = new System.Drawing.Size(212, 23);
            this.cboInitStatus.TabIndex = 622;
            this.cboInitStatus.SelectedIndexChanged += new System.EventHandler(this.cboInitStatus_SelectedIndexChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // cboBlock
            // 
            this.cboBlock.Items.Add("Config Block");
            this.cboBlock.Items.Add("Power On Block");
            this.cboBlock.Items.Add("Safe Value Block");
            this.cboBlock.Location = new System.Drawing.Point(585, 28);
            this.cboBlock.Name = "cboBlock";
            this.cboBlock.Size = new System.Drawing.Size(212, 23);
            this.cboBlock.TabIndex = 638;
            this.cboBlock.SelectedIndexChanged += new System.EventHandler(this.cboBlock_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(585, 3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(122, 22);
            this.label11.Text = "Select FRAM Block";
            // 
            // lstFRAM
            // 
            this.lstFRAM.Location = new System.Drawing.Point(587, 54);
            this.lstFRAM.Name = "lstFRAM";
            this.lstFRAM.Size = new System.Drawing.Size(206, 466);
            this.lstFRAM.TabIndex = 640;
            // 
            // ckOverWrite
            // 
            this.ckOverWrite.Location = new System.Drawing.Point(347, 289);
            this.ckOverWrite.Name = "ckOverWrite";
            this.ckOverWrite.Size = new System.Drawing.Size(234, 22);
            this.ckOverWrite.TabIndex = 641;
            this.ckOverWrite.Text = "WDT Timeout Can OverWrite AO";
            // 
            // txtAddr
            // 
            this.txtAddr.Location = new System.Drawing.Point(112, 401);
            this.txtAddr.Name = "txtAddr";
            this.txtAddr.Size = new System.Drawing.Size(127, 23);
            this.txtAddr.TabIndex = 658;
            // 
            // btnInp
            // 
            this.btnInp.Location = new System.Drawing.Point(29, 430);
            this.btnInp.Name = "btnInp";
            this.btnInp.Size = new System.Drawing.Size(77, 23);
            this.btnInp.TabIndex = 657;
            this.btnInp.Text = "Inp";
            this.btnInp.Click += new System.EventHandler(this.btnInp_Click);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(41, 400);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 24);
            this.label12.Text = "Address";
            // 
            // txtInpVal
            // 
            this.txtInpVal.Location = new System.Drawing.Point(112, 430);
            this.txtInpVal.Name = "txtInpVal";
            this.txtInpVal.Size = new System.Drawing.Size(127, 23);
            this.txtInpVal.TabIndex = 660;
            // 
            // txtOutpVal
            // 
            this.txtOutpVal.Location = new System.Drawing.Point(112, 459);
            this.txtOutpVal.Name = "txtOutpVal";
            this.txtOutpVal.Size = new System.Drawing.Size(127, 23);
            this.txtOutpVal.TabIndex = 662;
            // 
            // btnOutp
            // 
            this.btnOutp.Location = new System.Drawing.Point(29, 459);
            this.btnOutp.Name = "btnOutp";
            this.btnOutp.Size = new System.Drawing.Size(77, 23);
            this.btnOutp.TabIndex = 661;
            this.btnOutp.Text = "Outp";
            this.btnOutp.Click += new System.EventHandler(this.btnOutp_Click);
            // 
            // ckHostOK
            // 
            this.ckHostOK.Location = new System.Drawing.Point(383, 257);
            this.ckHostOK.Name = "ckHostOK";
            this.ckHostOK.Size = new System.Drawing.Size(130, 24);
            this.ckHostOK.TabIndex = 663;
            this.ckHostOK.Text = "RefreshWDT";
            // 
            // frmI9028W
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(804, 530);
            this.Controls.Add(this.ckHostOK);
            this.Controls.Add(this.txtOutpVal);
            this.Controls.Add(this.btnOutp);
            this.Controls.Add(this.txtInpVal);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtAddr);
            this.Controls.Add(this.btnInp);
            this.Controls.Add(this.ckOverWrite);
            this.Controls.Add(this.lstFRAM);
            this.Controls.Add(this.cboBlock);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cboInitStatus);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.ckRetentive);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtwDTTimeout);
            this.Controls.Add(this.ckEnWDT);
            this.Controls.Add(this.btnSafe);
            this.Controls.Add(this.btnPWRON);
            this.Controls.Add(this.ckEnPowerON);
            this.Controls.Add(this.txtSA7);
            this.Controls.Add(this.txtPW7);
            this.Controls.Add(this.txtAO7);
            this.Controls.Add(this.btnAO7);
            this.Controls.Add(this.txtSA6);
            this.Controls.Add(this.txtPW6);
            this.Controls.Add(this.txtAO6);
            this.Controls.Add(this.btnAO6);
            this.Controls.Add(this.txtSA5);
            this.Controls.Add(this.txtPW5);
            this.Controls.Add(this.txtAO5);
            this.Controls.Add(this.btnAO5);
            this.Controls.Add(this.txtSA4);
            this.Controls.Add(this.txtPW4);
            this.Controls.Add(this.txtAO4);
            this.Controls.Add(this.btnAO4);
            this.Controls.Add(this.txtSA3);
            this.Controls.Add(this.txtPW3);
            this.Controls.Add(this.txtAO3);
            this.Controls.Add(this.btnAO3);
            this.Controls.Add(this.txtSA2);
            this.Controls.Add(this.txtPW2);
            this.Controls.Add(this.txtAO2);
            this.Controls.Add(this.btnAO2);
            this.Controls.Add(this.txtSA1);
            this.Controls.Add(this.txtPW1);
            this.Controls.Add(this.txtAO1);
            this.Controls.Add(this.btnAO1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtSA0);
            this.Controls.Add(this.txtPW0);
            this.Controls.Add(this.txtAO0);
            this.Controls.Add(this.btnAO0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboType7);
            this.Controls.Add(this.cboType6);
            this.Controls.Add(this.cboType5);
            this.Controls.Add(this.cboType4);
            this.Controls.Add(this.cboType3);
            this.Controls.Add(this.cboType2);
            this.Controls.Add(this.cboType1);
            this.Controls.Add(this.lb3);
            this.Controls.Add(this.lb2);
            this.Controls.Add(this.lb1);
            this.Controls.Add(this.lb0);
            this.Controls.Add(this.cboType0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmI9028W";
            this.Text = "UI_9028W";
            this.Load += new System.EventHandler(this.frmI9028W_Load);
            this.ResumeLayout(false);

        }
		#endregion

    }
}
