/*
 * A WinForms user control that builds one row of widgets for each analog-output channel of the
 * module held by the CIO object, then reads and writes channel values through AOProtocol,
 * CFProtocol and Protocol calls. The constructor lays out the rows with InitAO, fills the
 * type-code combo boxes, reads the current type and slew rate and the battery-backup flags, and
 * loads the text boxes through GetInitOutput. UpdateAO is the public refresh: each call re-reads
 * the data format from gIO.FF, refreshes the value and readback labels for the chosen radio mode
 * (AO, power-on or safe value), detects type-code changes and returns the current codes. Values
 * move between the text boxes, float and hex arrays kept for online and offline use, and
 * conversion helpers that map counts, percent and engineering units by type code modulo 48, with
 * many branches chosen by substrings of the module ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;  // Assembly, AssemblyName


namespace LANNOTRA
{
	/// <summary>
	/// Summary description for AOCtrl.
	/// </summary>
	public class AOCtrl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer	components;

		#region ( Assembly Version )

		/// <summary>
		/// Filled by the constructor with the executing assembly's name and version string.
		/// </summary>
		public String assemName = String.Empty;
		public String assemVer = String.Empty;
		public String protoVer = String.Empty;

		#endregion

		#region ( Members )
		private System.Windows.Forms.Label lbWireStatus;
		private System.Windows.Forms.Label lbReadBack;
		private System.Windows.Forms.Label lbAO;
        private System.Windows.Forms.RadioButton rdoSA;
        private System.Windows.Forms.RadioButton rdoPO;
        private System.Windows.Forms.RadioButton rdoAO;
        private System.Windows.Forms.Button btnSetSafeValue;
        private System.Windows.Forms.Button btnSetPowerOn;
        private System.Windows.Forms.CheckBox ckAsEngineer;

        /// <summary>
        /// Device handle shared by every method; each protocol call receives it, and the module ID,
        /// channel counts, type code (TT) and format byte (FF) are all read through it.
        /// </summary>
        private CIO gIO;
		/// <summary>
		/// When true, ReadAO and ReadLastAO answer from the offlineAO arrays instead of the device,
		/// and a type-code change in UpdateAO resets each affected output and rewrites its power-on
		/// and safe values.
		/// </summary>
		private bool OffLineFlag;
		/// <summary>
		/// True when every channel has its own type code in useChTypeCode[channel]; false when one
		/// code from gIO.TT applies to all channels and only index 0 of the code arrays is used.
		/// </summary>
		private bool ifMultiTypeCode;
		/// <summary>
		/// Current type codes; UpdateAO compares them with preChTypeCode and then copies them over,
		/// so each change is reported once. Length is AOCh in multi-type mode, otherwise 1.
		/// </summary>
		private byte[] useChTypeCode;
		private byte[] preChTypeCode;
		/// <summary>
		/// Gate for EnableBatteryBackup and OnCHTypeCodeChanged. It stays false until the end of
		/// the constructor and is cleared while GetBatteryBackup sets checkboxes, so selections
		/// made by the code itself are not sent back to the module.
		/// </summary>
		private bool activated;
		private byte[] supportChannelTypeCode;
		/// <summary>
		/// useDataFormat holds the low two bits of gIO.FF; the code treats 1 as percent, 2 as raw
		/// hex, and 0 as float or engineering counts. preDataFormat starts at 0, so the first
		/// UpdateAO with another format reloads the outputs.
		/// </summary>
		private byte useDataFormat, preDataFormat;
		/// <summary>
		/// Last seen state of the engineering checkbox; UpdateAO copies the displayed values into
		/// the text boxes when it differs.
		/// </summary>
		private bool showAsEngineer = false;

		/// <summary>
		/// Per-channel control arrays indexed by channel number. Depending on the module ID some
		/// entries (type and slew combos, Set buttons, value, unit and wire labels) are never
		/// created and stay null.
		/// </summary>
		private Label[] lbCH;
		private Label[] lbAOVal;
		private Label[] lbWire;
		private Label[] lbAOReadBack;
		private Label[] lbUnit;
		private Label[] lbRange;
		private TextBox[] txtOutput;
		private Button[] btnAO;
		/// <summary>
		/// realAO/realAOHex hold values that were written with success or read back by ReadLastAO;
		/// SetPowerOnValue and SetSafeValue store these. offlineAO/offlineAOHex hold the last
		/// requested or loaded values, written even when the device call fails.
		/// </summary>
		private float[] realAO;
		private short[] realAOHex;
		private float[] offlineAO;
		private short[] offlineAOHex;
		/// <summary>
		/// One 0/1 flag per channel for battery backup; the fixed size of 8 bounds the channels
		/// that EnableBatteryBackup can index.
		/// </summary>
		private byte[] BatteryBackup = new byte[8];

		private bool changeFlag = false;
		/// <summary>
		/// Action (0 AO, 1 power-on, 2 safe value) used by the last UpdateAO; a change makes
		/// UpdateAO copy labels into the text boxes.
		/// </summary>
		private int	selectUpdateIndex;

		private ComboBox[] cboChType;
		
		private ComboBox[] cboChSlew;
		private System.Windows.Forms.Button[] btnTypeSlew;
		private System.Windows.Forms.CheckBox[] ckBatterybackup;
		/// <summary>
		/// Set by UpdateZTDipswitchConfig; true when the channel type comes from hardware and the
		/// combos are locked.
		/// </summary>
		private bool hardWareConfig;
		#endregion

		/// <summary>
		/// Order matters here: InitializeComponent must run before InitAO, because InitAO moves and
		/// hides the designer's labels and buttons, and InitAO must run before InitChTypeCode and
		/// GetTypeSlew, which fill the combo boxes it creates. activated is set last so that
		/// selections made during setup do not trigger writes.
		/// </summary>
		public AOCtrl(CIO io, bool ifOffline, bool ifMulti, byte[] supportChTypeCode)
		{
			// Version
			Assembly assembly = Assembly.GetExecutingAssembly();
			AssemblyName name = assembly.GetName();
			assemName = name.Name;
			assemVer = name.Version.ToString();

			InitializeComponent();

			// set members
			this.gIO = io;
			// Keeps only the low two bits, e.g. FF = 0x06 gives format 2 (hex).
			this.useDataFormat = (byte)(gIO.FF & 3);
			this.OffLineFlag = ifOffline;
			this.ifMultiTypeCode = ifMulti;
			this.InitAO(gIO.module.aoCh);
			this.supportChannelTypeCode = supportChTypeCode;
			if (ifMulti)
			{
				// Both arrays are sized by the AOCh property, which reads the same gIO.module.aoCh
				// that InitAO just used.
				this.useChTypeCode = new byte[AOCh];
				this.preChTypeCode = new byte[AOCh];
				this.InitChTypeCode(supportChTypeCode);
				for (short i=0;i<gIO.module.aoCh;i++)
					GetTypeSlew(i);
			}
			else
			{
				this.useChTypeCode = new byte[1];
				this.preChTypeCode = new byte[1];
				// Seeding with TT means the first UpdateAO, which loads useChTypeCode[0] from TT,
				// reports no change unless TT has changed since construction.
				this.preChTypeCode[0] = (byte)gIO.TT;
			}

			// The battery-backup checkboxes exist only for these IDs, so the read is limited to
			// them as well.
			if (ID.IndexOf("24U") >= 0 || ID.IndexOf("28U") >= 0)
			{
				this.GetBatteryBackup();
			}
			if (OffLineFlag)
			{
				// Offline starts from the stored power-on values (action 1); online reads the
				// present outputs (action 0).
				this.GetInitOutput(1);
			}
			else
			{
				this.GetInitOutput(0);
			}

			activated = true;		
		}

		/// <summary>
		/// Each combo entry has the form "[hh] description", where hh is the type code in hex.
		/// GetTypeSlew, GetChTypeCode, OnCHTypeCodeChanged and UpdateZTDipswitchConfig parse those
		/// two characters back with Substring(1,2), so the bracket format must stay as it is.
		/// </summary>
		private void InitChTypeCode(byte[] supportTypeCode)
		{
			for (int i=0;i<gIO.module.aoCh;i++)
			{
				cboChType[i].Items.Clear();
				for (int j=0;j<supportTypeCode.Length;j++)
				{
					// Codes below 48 are shifted into the 48-and-up part of the range table, so
					// code 0x01 and code 0x31 both show gsRangeCode[49].
					if (supportTypeCode[j]<48) // for 8024, 8017, support FF codes
					{
						this.cboChType[i].Items.Add("["+Utility.Hex(supportTypeCode[j],2)+"] "+Var.gsRangeCode[supportTypeCode[j]+48]);
					}
					else
					{
						this.cboChType[i].Items.Add("["+Utility.Hex(supportTypeCode[j],2)+"] "+Var.gsRangeCode[supportTypeCode[j]]);
					}
				}
				
			}
		}

		private void InitAO(short aoCh)
		{
			// Vertical spacing between channel rows; row i is drawn at y = 30 + i * interval, e.g.
			// channel 3 with interval 25 sits at y = 105.
			int interval = 40;

			// Any exception is reported through EventCenter.Raise and not rethrown, so the control
			// can be left with only part of the rows built.
			try
			{
				this.lbCH = new Label[aoCh];
				this.txtOutput = new TextBox[aoCh];
				this.btnAO = new Button[aoCh];
				this.lbWire = new Label[aoCh];
				this.lbAOVal = new Label[aoCh];
				this.lbAOReadBack = new Label[aoCh];
				this.lbUnit = new Label[aoCh];
				this.lbRange = new Label[aoCh];
				this.cboChType = new ComboBox[aoCh];
				this.cboChSlew = new ComboBox[aoCh];
				this.btnTypeSlew = new Button[aoCh];
				if (ID.IndexOf("28U") >= 0 || ID.IndexOf("24U") >= 0)
				{
					// Only these IDs get the checkbox array; every use of ckBatterybackup in this
					// class is guarded by the same ID test or reached only through those
					// checkboxes.
					this.ckBatterybackup = new CheckBox[gIO.module.aoCh];
				}

				// IndexOf matches anywhere in the ID, so "28" also matches IDs such as "87028C".
				if (ID.IndexOf("28")>=0 || ID.IndexOf("22")>=0 || ID.IndexOf("26")>=0 || ID.IndexOf("24C")>=0 || ID.IndexOf("24U")>=0 || ID.IndexOf("XV")>=0)
					interval = 25;
				else
					interval = 40;

				this.realAO = new float[aoCh];
				this.realAOHex = new short[aoCh];
				this.offlineAO = new float[aoCh];
				this.offlineAOHex = new short[aoCh];

				for (int i = 0; i < aoCh; i++)
				{
					// xpos runs from left to right across the row and grows by each control's
					// width plus a gap, e.g. after the CH label it is 5 + 35 + 2 = 42.
					int xpos = 5;
					int ypos = 30;
					/********************/
					/*       CH         */
					/********************/
					lbCH[i] = new Label();
					lbCH[i].Width = 35;
					lbCH[i].Height = 18;
					lbCH[i].Name = "CH" + i.ToString();
					lbCH[i].Text = "CH:" + i.ToString();
					lbCH[i].Location = new Point(xpos, ypos + i * interval);
					this.Controls.Add(lbCH[i]);
					xpos += lbCH[i].Width + 2;

					#region ( Channel Type )
					// Only these modules get a type combo; for all other IDs cboChType[i] stays
					// null.
					if (ID.IndexOf("28")>=0 || ID.IndexOf("22")>=0 || ID.IndexOf("26")>=0 || ID.IndexOf("24C")>=0 ||
                        ID.IndexOf("24U") >= 0 || ID == "LC221" || ID == "tDA1P1R1" ||
						gIO.module.ID=="8024" || (gIO.module.ID=="8026" && gIO.module.moduleType==1) || (gIO.module.ID=="8022" && gIO.module.moduleType==1) ||
						ID.IndexOf("XV") >= 0 || ID.IndexOf("2024") >= 0)
					{
						cboChType[i] = new ComboBox();
						cboChType[i].Width = 100;
						cboChType[i].Height = 20;
						cboChType[i].Name	= "CT" + i.ToString();
						// The Tag carries the channel index that OnCHTypeCodeChanged reads back.
						cboChType[i].Tag = i;
						cboChType[i].Location = new Point(xpos, ypos + i * interval);
						this.Controls.Add(cboChType[i]);
						xpos = xpos + cboChType[i].Width + 2;

						// For these four exact IDs a new selection is written to the module at
						// once; other IDs get a slew combo and a Set button, and the type is sent
						// together with the slew when Set is clicked.
						if (ID=="8024" || ID=="8022" || ID=="8026" || ID=="8028C")
							cboChType[i].SelectedIndexChanged += new EventHandler(this.OnCHTypeCodeChanged);
						else
						{
							#region ( Slew Rate )
							cboChSlew[i] = new ComboBox();
							cboChSlew[i].Width = 95;
							cboChSlew[i].Height = 20;
							cboChSlew[i].Name = "CS" + i.ToString();
							cboChSlew[i].Location = new Point(xpos, ypos + i * interval);
							this.Controls.Add(cboChSlew[i]);
							xpos += cboChSlew[i].Width + 2;

							btnTypeSlew[i] = new Button();
							btnTypeSlew[i].Width = 40;
							btnTypeSlew[i].Height = 20;
							btnTypeSlew[i].Name	= "TS" + i.ToString();
							btnTypeSlew[i].Text = "Set";
							btnTypeSlew[i].Location = new Point(xpos, ypos + i * interval);
							this.Controls.Add(btnTypeSlew[i]);
							xpos += btnTypeSlew[i].Width+5;
							// The "TS" name prefix is what AOButtonHandler uses to route this
							// click to the type/slew branch.
							btnTypeSlew[i].Click += new EventHandler(this.AOButtonHandler);
							#endregion
						}
					}
					#endregion

					#region ( Write AO )
					/********************/
					/*  Write Data OUT  */
					/********************/
					btnAO[i] = new Button();
					btnAO[i].Width = 50;
					btnAO[i].Height = 20;
					// AOButtonHandler takes the channel from the last character of this name, so
					// it relies on channel numbers of one digit.
					btnAO[i].Name = "AO" + i.ToString();
					btnAO[i].Text = "Output";
					btnAO[i].Location = new Point(xpos, ypos + i * interval);
					this.Controls.Add(btnAO[i]);
					xpos += btnAO[i].Width;

					txtOutput[i] = new TextBox();
					txtOutput[i].Width = 50;
					txtOutput[i].Height = 20;
					txtOutput[i].Name = "txtAO" + i.ToString();
					txtOutput[i].Text = "0";
					txtOutput[i].Location = new Point(xpos, ypos + i * interval);
					this.Controls.Add(txtOutput[i]);
					xpos = xpos + txtOutput[i].Width + 5;

					#endregion

					#region ( AO Val )
					if (ID.IndexOf("28")>=0 || ID.IndexOf("24C")>=0 || ID.IndexOf("24U")>=0)
					{
						// The shared header labels are moved to this row's column positions; every
						// row computes the same x, so repeating this per row is harmless.
						lbWireStatus.Left = xpos - 5;
						lbWire[i] = new Label();
						lbWire[i].Width = 40;
						lbWire[i].Height = 18;
						lbWire[i].Name = "Wire" + i.ToString();
						lbWire[i].Text = "Open";
						lbWire[i].BackColor = Color.White;
						lbWire[i].Location = new Point(xpos, ypos + i * interval);
						this.Controls.Add(lbWire[i]);
						xpos = xpos + lbWire[i].Width + 5;
					}
					else
					{
						lbWireStatus.Visible = false;
					}

					lbAO.Left = xpos - 5;

					// The value and unit labels exist only outside the four exact IDs; for them
					// the AO Value header is hidden.
					if (ID!="8024" && ID!="8022" && ID!="8026" && ID!="8028C")
					{
						lbAOVal[i] = new Label();
						lbAOVal[i].Width = 60;
						lbAOVal[i].Height = 18;
						lbAOVal[i].Name = "AOVal" + i.ToString();
						lbAOVal[i].Text = "0";
						lbAOVal[i].BackColor = Color.White;
						lbAOVal[i].Location = new Point(xpos, ypos + i * interval);
						this.Controls.Add(lbAOVal[i]);
						xpos = xpos + lbAOVal[i].Width + 5;
					}
					else
					{
						lbAO.Visible = false;
					}
					#endregion

					#region ( AO ReadBack )
					// ReadBack Value
					lbReadBack.Left = xpos;
					lbReadBack.Width = 72;
					lbReadBack.Text = "ReadBack";

					lbAOReadBack[i] = new Label();
					lbAOReadBack[i].Width = 60;
					lbAOReadBack[i].Height = 18;
					lbAOReadBack[i].Name = "AOVal" + i.ToString();
					lbAOReadBack[i].Text = "0";
					// Yellow readback cell, filled by ShowData with type 1 from ReadAO or the
					// power-on and safe-value reads.
					lbAOReadBack[i].BackColor = Color.Yellow;
					lbAOReadBack[i].Location = new Point(xpos, ypos + i * interval);
					this.Controls.Add(lbAOReadBack[i]);
					if (ID!="8024" && ID!="8022" && ID!="8026" && ID!="8028C")
					{
						xpos = xpos + lbAOReadBack[i].Width + 5;
						lbUnit[i] = new Label();
						lbUnit[i].Width = 90;
						lbUnit[i].Height = 18;
						lbUnit[i].Name = "Unit" + i.ToString();
						lbUnit[i].Text = "**";
						lbUnit[i].Location = new Point(xpos, ypos + i * interval);
						this.Controls.Add(lbUnit[i]);
					}
					#endregion

					if (ID.IndexOf("28U") >= 0 || ID.IndexOf("24U") >= 0)
					{
						// lbUnit[i] exists at this point because IDs containing "28U" or "24U"
						// never equal the four IDs that skip the unit label.
						xpos = xpos + lbUnit[i].Width + 5;
                        ckBatterybackup[i] = new System.Windows.Forms.CheckBox();
                        ckBatterybackup[i].Width = 110;
                        ckBatterybackup[i].Height = 18;
                        ckBatterybackup[i].Name = "BatteryBackup" + i.ToString();
                        ckBatterybackup[i].Text = "Battery Backup";
						ckBatterybackup[i].Location = new Point(xpos, ypos + i * interval);
						ckBatterybackup[i].Tag = i;
                        this.Controls.Add(ckBatterybackup[i]);
						// EnableBatteryBackup reads the channel from the Tag set just above.
						ckBatterybackup[i].Click += new EventHandler(this.EnableBatteryBackup);
					}

					#region ( Event Handler )
					this.btnAO[i].Click += new System.EventHandler(this.AOButtonHandler);
					#endregion

					#region ( Data Setting Mode )
					// For modules whose ID contains "21" or "22", or equals "87026", and which are
					// not remote8K, the mode controls are rearranged, the power-on radio is hidden
					// and continue skips the XV and remote8K step below. For 7021A with protocol 1
					// the continue skips the rearranging as well.
					if (ID.IndexOf("21")>=0 || ID.IndexOf("22")>=0 || ID == "87026")
					{
						if (!gIO.module.remote8K)
						{
							if (ID=="7021A" && gIO.useProtocol==1) continue;
							rdoAO.Top = btnSetPowerOn.Top;
							btnSetSafeValue.Top = btnSetPowerOn.Top + btnSetPowerOn.Height;
							rdoPO.Visible = false;
							rdoSA.Top = btnSetSafeValue.Top;
							continue;
						}
					}
					// XV modules lose the safe-value controls; remote8K modules lose every mode
					// control and the engineering checkbox, leaving only the AO read.
					if (ID.IndexOf("XV")>=0)
					{
						btnSetSafeValue.Visible = false;
						rdoSA.Visible = false;
					}
					else if (gIO.module.remote8K)
					{
						btnSetSafeValue.Visible = false;
						rdoAO.Visible = false;
						rdoPO.Visible = false;
						rdoSA.Visible = false;
						ckAsEngineer.Visible = false;
					}
					#endregion

				}	// for( each channel )

				// Remote modules in auto-configuration, when online, cannot have power-on or safe
				// values set; UpdateAO applies the same rule on each refresh.
				if (gIO.module.ru87K && gIO.module.autoConfig && !gIO.isOffline)
				{
					btnSetPowerOn.Enabled = false;
					btnSetSafeValue.Enabled = false;	
				}			
				// Auto size
				if (this.ifMultiTypeCode)
				{
					// The control width is taken from the right edge of the last column plus a
					// margin; in multi-type mode the four exact IDs keep the designer width.
					if (ID!="8024" && ID!="8022" && ID!="8026" && ID!="8028C")
					{
						if (ID.IndexOf("24U") >= 0 || ID.IndexOf("28U") >= 0)
						{
							Width = this.ckBatterybackup[0].Left + this.ckBatterybackup[0].Width + 20;
						}
						else
						{
							Width = this.lbUnit[0].Left + this.lbUnit[0].Width + 20;
						}
					}
				}
				else
				{
					// In single-type mode the width follows the engineering checkbox, e.g. 304 +
					// 279 + 5 = 588.
					Width = this.ckAsEngineer.Left + this.ckAsEngineer.Width + 5;
				}
			}
			catch (Exception ex)
			{
				EventCenter.Raise(ex.Message, "InitAO failed ");
			}
		}

		/// <summary>
		/// Click handler for a battery-backup checkbox. It records the channel's flag, packs all
		/// flags into a bit mask with channel i in bit i, sends it with CFProtocol, and on success
		/// reads the mask back so the checkboxes match the module. On failure the local flag keeps
		/// the user's change.
		/// </summary>
		private void EnableBatteryBackup(object sender, System.EventArgs e)
		{
			if (this.activated)
			{
				short chIndex = short.Parse(((CheckBox)sender).Tag.ToString());
				CheckBox chk = (CheckBox)sender;
				if (chk.Checked==true)
				{
					this.BatteryBackup[chIndex] = 1;
				}
				else
				{
					this.BatteryBackup[chIndex] = 0;
				}
				short value=0;
				for (short i=0;i<this.AOCh;i++)
				{
					// Flags [1,0,1,0] give 1 + 4 = 5.
					value = (short)(value  + (BatteryBackup[i]<<i));
				}
				
				short ret=0;
				CmdDebug cmd = new CmdDebug("EnableBatteryBackup");
				ret = CFProtocol.EnableBatteryBackup_CF(gIO, ref cmd, value);
				if (ret == 0)
				{
					this.GetBatteryBackup();
				}
			}
		}

		/// <summary>
		/// Reads the mask from the module and spreads it into BatteryBackup, one entry per channel,
		/// which the loop then treats as 0 or 1. On a failed read the checkboxes are left
		/// unchanged.
		/// </summary>
		private void GetBatteryBackup()
		{
			short ret=0;
			int feature=0;
			CmdDebug cmd = new CmdDebug("GetBatteryBackup");
			ret = CFProtocol.GetBatteryBackup_CF(gIO, ref cmd, ref feature);
			if (ret == 0)
			{
 				Protocol.toBinary( (ushort)feature, this.AOCh, this.BatteryBackup );
				// Cleared while Checked is set, so EnableBatteryBackup ignores any event raised
				// meanwhile and the value is not written back.
				activated = false;
				for (int i=0;i<this.AOCh;i++)
				{
					if (this.BatteryBackup[i]==1)
					{
						this.ckBatterybackup[i].Checked = true;
					}
					else
					{
						this.ckBatterybackup[i].Checked = false;
					}
				}
				activated = true;
			}
		}

		#region ( AO )

		/// <summary>
		///		function to handle analog output read/write
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AOButtonHandler(object sender, System.EventArgs e)
		{
			// Shared Click handler for every Output ("AO" name prefix) and Set ("TS" prefix)
			// button. For Output it turns the channel's text into a float or a hex word according
			// to the data format and the engineering checkbox, then calls WriteAO. For Set it
			// turns the combo selections into a type code and slew index and calls SetChTypeSlew.
			float fAOData = 0F;
			short hexData = 0;
			short chIndex = 0;
			short ret = 0;


			try
			{
				// "AO3" gives channel 3; the last character of the name is the index.
				chIndex = Convert.ToInt16(((Button)sender).Name.Substring(((Button)sender).Name.Length - 1));
				if (((Button)sender).Name.Substring(0, 2) == "AO")
				{
					byte tt = 0;
					if (ifMultiTypeCode)
						tt = useChTypeCode[chIndex];
					else
						tt = (byte)gIO.TT;

					if ( useDataFormat == 0 )
					{
						// With protocol 0 the text is sent as a float. With a later protocol and
						// the engineering box checked, FloatToEngineering turns units into counts,
						// e.g. -2.5 on type 3 becomes -2500 + 65536 = 63036.
						if (gIO.useProtocol<1)
						{
							fAOData = Utility.Str2Float(txtOutput[chIndex].Text);
							hexData = 0;
						}
						else
						{
							if (ckAsEngineer.Checked)
							{
								fAOData = FloatToEngineering(tt,Utility.Str2Float(txtOutput[chIndex].Text));
							}
							else
							{
								fAOData = Utility.Str2Float(txtOutput[chIndex].Text);
							}

							hexData = 0;
						}
					}
					else if ( useDataFormat == 1 )
					{
						// Percent format: with the engineering box checked, the entry is in units
						// and is turned into percent, e.g. 12 on type 1 (4 to 20) gives (12 - 4) /
						// 16 * 100 = 50.
						if (ckAsEngineer.Checked)
						{
							fAOData = ToAOPercent(tt,Utility.Str2Float(txtOutput[chIndex].Text));
						}
						else
						{
							fAOData = Utility.Str2Float(txtOutput[chIndex].Text);
						}

						hexData = 0;
					}
					else // Hex
					{
						// Hex format: with the engineering box checked, ToAOHex turns units into
						// counts; otherwise the text is parsed as base-16, and "FFFF" gives -1 as
						// a short, which keeps the 16-bit pattern.
						if (ckAsEngineer.Checked)
						{
							hexData = (short)ToAOHex(tt,Utility.Str2Float(txtOutput[chIndex].Text));
						}
						else
						{
							hexData = System.Convert.ToInt16(txtOutput[chIndex].Text, 16);
						}
						fAOData = 0;
					}
					//Write_AO_value
					ret = WriteAO(chIndex, fAOData, hexData);
				}
				else if ( ((Button)sender).Name.Substring(0, 2) == "TS" )
				{
					// The type code is derived from the combo's selected index and depends on the
					// ID. 7022 index 3 sends 4, 87026P adds 48, tDA1P1R1/LC221 index 3 sends 4,
					// and ZT-2026/Z2026 add 2, e.g. index 1 sends 3.
					int typeCode=0;
					if (ID.IndexOf("22")>=0)
					{
						if (ID=="7022" && cboChType[chIndex].SelectedIndex==3)
						{
							ret = SetChTypeSlew(chIndex,4, (byte)cboChSlew[chIndex].SelectedIndex);
						}
						else
						{
							ret = SetChTypeSlew(chIndex,(byte)cboChType[chIndex].SelectedIndex, (byte)cboChSlew[chIndex].SelectedIndex);
						}
					}
					else if (ID=="87026P")
					{
						ret = SetChTypeSlew(chIndex, (byte)(cboChType[chIndex].SelectedIndex+48), (byte)cboChSlew[chIndex].SelectedIndex);
					}
					else							
					{
						if ((ID=="tDA1P1R1" || ID=="LC221") && cboChType[chIndex].SelectedIndex==3)
						{
							typeCode=4;
						}
						else if (ID=="ZT-2026" || ID=="Z2026")
						{
							typeCode = cboChType[chIndex].SelectedIndex + 2;
						}
						else
						{
							typeCode = cboChType[chIndex].SelectedIndex;
						}

						ret = SetChTypeSlew(chIndex,(byte)typeCode, (byte)cboChSlew[chIndex].SelectedIndex);
					}
					if (ret == 0)
					{
						// After a successful write the module is read back, so the combos, unit
						// label and slew list show what the module reports.
						GetTypeSlew(chIndex);
					}
				}
			}
			catch (Exception ex)
			{
				// Parse errors in the text box and failed protocol calls all end up here and are
				// reported rather than thrown.
				EventCenter.Raise(ex.Message, "Write Analog output error");
			}
		}

		/// <summary>
		///		Function to write analog output
		/// </summary>
		/// <param name="chIndex"></param>
		/// <param name="aoFVal"></param>
		/// <param name="aoHex"></param>
		/// <returns></returns>
		private short WriteAO(short chIndex, float aoFVal, short aoHex)
		{
			// Offline nothing is sent and ret stays 0, so the real arrays are updated as if the
			// write had succeeded. Online they change only when Write_AO returns 0. The offline
			// arrays always take the requested value.
			short ret = 0;
			CmdDebug cmd = new CmdDebug("WriteAO_" + chIndex.ToString());
			
			if (gIO.isOffline==false)
			{
				ret = AOProtocol.Write_AO(gIO, ref cmd, chIndex, this.useDataFormat, aoFVal, aoHex);
			}

			
			this.offlineAO[chIndex] = aoFVal;
			this.offlineAOHex[chIndex] = aoHex;
			if (ret == 0)
			{
				this.realAO[chIndex] = aoFVal;
				this.realAOHex[chIndex] = aoHex;
			}
			return ret;
		}

		/// <summary>
		/// Public refresh. Each call re-reads the data format, redraws the labels for the chosen
		/// mode, handles type-code changes and returns the useChTypeCode array itself, not a copy.
		/// </summary>
		public byte[] UpdateAO()
		{
			CmdDebug cmd;

			cmd = new CmdDebug("ReadAO");
			float aoFVal = 0F;
			float safeFVal = 0f;
			int aoHexVal = 0;
			int safeLVal = 0;
			int action = 0;
			this.useDataFormat = (byte)(gIO.FF & 3);
			// On a format change, offline or slotted modules (slotLocate >= 0) are asked for their
			// safe and power-on values with 10 ms pauses between commands, then the text boxes are
			// reloaded from the present outputs.
			if (preDataFormat != useDataFormat)
			{
				if (OffLineFlag || gIO.slotLocate>=0)
				{
					// SafeValue
					for (short i=0;i<AOCh;i++)
					{
						this.GetSafeValue(i, ref safeFVal, ref safeLVal);
						System.Threading.Thread.Sleep(10);
						this.GetPowerOnValue(i, ref safeFVal, ref safeLVal);
						System.Threading.Thread.Sleep(10);
					}
				}
				this.GetInitOutput(0);
				this.preDataFormat = useDataFormat;
			}
			// AO mode: each channel gets a readback read (yellow column) and, except on remote8K
			// modules, a last-value read that also refreshes realAO.
			if (rdoAO.Checked)
			{
				action = 0;
				if (gIO.module.ru87K && gIO.module.autoConfig && !gIO.isOffline)
				{
					btnSetPowerOn.Enabled = false;
					btnSetSafeValue.Enabled = false;	
				}
				else
				{
					btnSetPowerOn.Enabled = true;
					btnSetSafeValue.Enabled = true;	
				}

				cmd = new CmdDebug("ReadAO");
				for (short i = 0; i < AOCh; i++)
				{
					this.ReadAO(i, ref aoFVal, ref aoHexVal);
					if (!gIO.module.remote8K)
					{
						this.ReadLastAO(i, ref aoFVal, ref aoHexVal);
					}
				}
			}
			// Power-on and safe-value modes disable both Set buttons and show the stored values in
			// both the value and readback columns.
			if (rdoPO.Checked)
			{
				action = 1;
				btnSetPowerOn.Enabled = false;
				btnSetSafeValue.Enabled = false;
				ReadPowerON();
			}
			else if (rdoSA.Checked)
			{
				action = 2;
				btnSetSafeValue.Enabled = false;
				btnSetPowerOn.Enabled = false;
				ReadSafeValue();
			}
			bool change = false;
			
			if (ifMultiTypeCode)
			{
				for (short i=0;i<this.AOCh;i++)
				{
					// In offline mode a new type resets the output: type 1, whose scale starts at
					// 4 in the conversion helpers, gets 4 and other types get 0. The value is then
					// written and stored as both power-on and safe value.
					if (useChTypeCode[i]!=preChTypeCode[i])
					{
						change = true;
						if (OffLineFlag)
						{
							if ((useChTypeCode[i]%48) == 1)
							{
								realAO[i] = offlineAO[i] = 4;
								realAOHex[i] = offlineAOHex[i] = 4;
								WriteAO(i, 4, 4);
							}
							else
							{
								realAO[i] = offlineAO[i] = 0;
								realAOHex[i] = offlineAOHex[i] = 0;
								WriteAO(i,0,0);
							}
							SetPowerOnValue(i);
							SetSafeValue(i);
						}
						preChTypeCode[i] = useChTypeCode[i];
					}
				}
			}
			else
			{
				// In single-type mode the code is refreshed from TT on every call, so a change
				// made elsewhere to gIO.TT is picked up here.
				useChTypeCode[0] = (byte)gIO.TT;
				if (useChTypeCode[0] != preChTypeCode[0])
				{
					change = true;
					if (OffLineFlag)
					{
						for (short i=0;i<this.AOCh;i++)
						{
							if ((useChTypeCode[0] %48) == 1)
							{
								realAO[i] = offlineAO[i] = 4;
								realAOHex[i] = offlineAOHex[i] = 4;
								WriteAO(i, 4, 4);
							}
							else
							{
								realAO[i] = offlineAO[i] = 0;
								realAOHex[i] = offlineAOHex[i] = 0;
								WriteAO(i,0,0);
							}
							SetPowerOnValue(i);
							SetSafeValue(i);
						}
					}
					preChTypeCode[0] = useChTypeCode[0];
				}
			}
			// The text boxes are reloaded with the current mode's source (0 AO, 1 power-on, 2 safe
			// value) so they match the new type.
			if (change)
			{
				GetInitOutput(action);
			}
			// Switching the engineering box or the mode copies each value label into its text box,
			// so the next Output starts from the displayed representation.
			if (showAsEngineer!=ckAsEngineer.Checked || selectUpdateIndex!=action)
			{
				for (short i=0;i<AOCh ;i++)
				{
					txtOutput[i].Text = lbAOVal[i].Text;
				}
				showAsEngineer = ckAsEngineer.Checked;
				selectUpdateIndex = action;
			}
			// Only these module families have wire labels created in InitAO.
			if ( ID.IndexOf("28")>=0 || ID.IndexOf("24C")>=0 || ID.IndexOf("24U")>=0 )
			{
				GetWiring();
			}
			return useChTypeCode;
		}
		#endregion

		#region ( Hardware Operation )

		/// <summary>
		/// For the four exact IDs only the type code is read. For the other listed modules,
		/// GetAOTypeSlew returns type and slew; the unit label and slew list are chosen by whether
		/// type % 48 is below 2 (current), the type combo is set to the entry whose bracketed hex
		/// equals the type, and the slew combo to index sr. A slew outside the 16 items raises an
		/// exception, which is reported.
		/// </summary>
		private void GetTypeSlew(short chIndex)
		{
			short ret=0;
			byte tt=0;
			byte sr=0;
			string moduleID = gIO.module.ID;

			try
			{
				if (moduleID=="8024" || moduleID=="8022" || moduleID=="8026" || moduleID=="8028C")
				{
					this.GetChTypeCode(chIndex);
				}
				else
				{
					if (moduleID.IndexOf("28")>=0 || moduleID.IndexOf("22")>=0 || moduleID.IndexOf("26")>=0 || ID.IndexOf("24C")>=0 
                        || ID.IndexOf("24U") >= 0 || ID == "LC221" || ID == "tDA1P1R1"  || ID.IndexOf("XV")>=0 || ID.IndexOf("2024")>=0)
					{
						CmdDebug cmd = new CmdDebug("GetChTypeSlew_" + chIndex.ToString());
						ret = AOProtocol.GetAOTypeSlew(gIO, ref cmd, chIndex, ref tt, ref sr);
						if (ret == 0)
						{
							cboChSlew[chIndex].Items.Clear();
							// Types 0 and 1 (modulo 48) use the current slew table and mA; all
							// other types use the voltage table.
							if (tt%48<2)
							{
								if (useDataFormat==1)
									lbUnit[chIndex].Text = "%";
								else
									lbUnit[chIndex].Text = "mA";
								for (int i=0;i<16;i++)
								{
									cboChSlew[chIndex].Items.Add(Var.gsSlewRate_Current[i]);
								}
							}
							else
							{
								if ( useDataFormat==1)
									lbUnit[chIndex].Text = "%";
								else if ( (tt%48)<2 )
									lbUnit[chIndex].Text = "mA";
								else
									lbUnit[chIndex].Text = "V";
								for (int i=0;i<16;i++)
								{
									cboChSlew[chIndex].Items.Add(Var.gsSlewRate_Voltage[i]);
								}
							}
							useChTypeCode[chIndex] = tt;
							bool found=false;
							// The loop has no break, so if two entries carry the same code, the
							// last one is selected.
							for (int i=0; i<cboChType[chIndex].Items.Count;i++)
							{
								string typecode = (string)cboChType[chIndex].Items[i];
								if (System.Convert.ToByte(typecode.Substring(1,2),16)==tt)
								{
									cboChType[chIndex].SelectedIndex = i;
									found=true;
								}
							}
							if (!found)
							{
								MessageBox.Show(gIO.module.ID+"has not channel type "+String.Format("{0:X2}h",tt), "Error");
							}
							cboChSlew[chIndex].SelectedIndex = sr;
						}				
					}
				}	
			}
			catch (Exception ex)
			{
				EventCenter.Raise(ex.Message, "Exception at GetChTypeSlew");
			}
		}

		/// <summary>
		/// Public. The owner calls it with dip-switch state. For ZT modules with zbAA 0, or any
		/// module without hardware config, the combos are enabled and, if needUpdate, re-read from
		/// the module. With hardware config the combos are disabled and forced to hardType, e.g.
		/// 0x32 selects the "[32] ..." entry. ZT modules also lock or unlock the slew combos. The
		/// shown code always returns true.
		/// </summary>
		public bool UpdateZTDipswitchConfig(bool isZT, int zbAA, bool hardConfig, int hardType, bool needUpdate)
		{
			int i=0;

			this.hardWareConfig = hardConfig;
			this.useDataFormat = (byte)(gIO.FF & 3);
			if (isZT)
			{
				if (zbAA == 0)
				{
					// zbAA of 0 enables the type combos but leaves the slew combos as they were.
					for (i=0;i<gIO.module.aoCh;i++)
					{
						cboChType[i].Enabled = true;
					}
					if (needUpdate)
					{
						for (i=0;i<gIO.module.aoCh;i++)
						{
							GetTypeSlew((short)i);
						}
					}
				}
				else
				{
					if (hardWareConfig)
					{
						bool found=false;
						for (i=0;i<gIO.module.aoCh;i++)
						{
							cboChType[i].Enabled = false;
							cboChSlew[i].Enabled = false;
							useChTypeCode[i] = (byte)hardType;
							for (int j=0; j<cboChType[i].Items.Count;j++)
							{
								string typecode = (string)cboChType[i].Items[j];
								if (System.Convert.ToByte(typecode.Substring(1,2),16)==hardType)
								{
									cboChType[i].SelectedIndex = j;
									found=true;
								}
							}
							if (!found)
							{
								MessageBox.Show(gIO.module.ID+"has not channel type "+String.Format("{0:X2}h",hardType), "Error");
							}
						}
					}
					else
					{
						for (i=0;i<gIO.module.aoCh;i++)
						{
							cboChType[i].Enabled = true;
							cboChSlew[i].Enabled = true;
						}
						if (needUpdate)
						{
							for (i=0;i<gIO.module.aoCh;i++)
							{
								GetTypeSlew((short)i);
							}
						}
					}

				}
			}
			else
			{
				if (hardWareConfig)
				{
					bool found=false;
					for (i=0;i<gIO.module.aoCh;i++)
					{
						cboChType[i].Enabled = false;
						useChTypeCode[i] = (byte)hardType;
						for (int j=0; j<cboChType[i].Items.Count;j++)
						{
							string typecode = (string)cboChType[i].Items[j];
							if (System.Convert.ToByte(typecode.Substring(1,2),16)==hardType)
							{
								cboChType[i].SelectedIndex = j;
								found=true;
							}
						}
						if (!found)
						{
							MessageBox.Show(gIO.module.ID+"has not channel type "+String.Format("{0:X2}h",hardType), "Error");
						}
					}
				}
				else
				{
					for (i=0;i<gIO.module.aoCh;i++)
					{
						cboChType[i].Enabled = true;
					}
					if (needUpdate)
					{
						for (i=0;i<gIO.module.aoCh;i++)
						{
							GetTypeSlew((short)i);
						}
					}
				}

			}
			return true;
		}

		/// <summary>
		/// Runs for the four exact IDs when the type combo changes. It parses the code from the
		/// entry text, e.g. "[31] ..." gives 0x31 = 49, and sends it. On success 8024 re-reads
		/// every channel's code and the others re-read only this one. Nothing happens before
		/// construction completes.
		/// </summary>
		private void OnCHTypeCodeChanged(object sender, System.EventArgs e)
		{
			if (activated)
			{
				CmdDebug cmd=new CmdDebug("");
				short chIndex = short.Parse(((ComboBox)sender).Tag.ToString());
				short ret=0;
				byte typeCode = Convert.ToByte((cboChType[chIndex].Text).Substring(1,2),16);
				try
				{
					cmd = new CmdDebug("SetChTypeCode_" + chIndex.ToString());
					ret = Protocol.SetChTypeCode(gIO, ref cmd, chIndex, typeCode);
					if (ret==0)
					{
						if (gIO.module.ID=="8024")
						{
							// The loop reuses chIndex, so after it the variable no longer holds
							// the channel that raised the event.
							for (chIndex=0;chIndex<AOCh;chIndex++)
								this.GetChTypeCode(chIndex);
						}
						else
							this.GetChTypeCode(chIndex);
					}
				}
				catch (Exception ex)
				{
					EventCenter.Raise(ex.Message, "Exception at SetChTypeCode cmd="+cmd.cmd+"rec="+cmd.rec);
				}
			}
		}

		/// <summary>
		/// Public. Returns the protocol status, or -1 if an exception is thrown before the call
		/// returns. On success the code goes into useChTypeCode, so the next UpdateAO sees it, and
		/// the first combo entry with that hex code is selected.
		/// </summary>
		public short GetChTypeCode(short chIndex)
		{
			short ret = -1;
			bool found=false;
			
			CmdDebug cmd;
			byte typeCode=0;
			try
			{
				cmd = new CmdDebug("GetChTypeCode_" + chIndex.ToString());
				ret = Protocol.GetChTypeCode(gIO, ref cmd, chIndex, ref typeCode);
				if (ret==0)
				{
					useChTypeCode[chIndex]=typeCode; // for clear variable flag
					for (int j=0; j<cboChType[chIndex].Items.Count;j++)
					{
						string typecode = (string)cboChType[chIndex].Items[j];
						if (System.Convert.ToByte(typecode.Substring(1,2),16)==typeCode)
						{
							cboChType[chIndex].SelectedIndex = j;
							found=true;
							break;
						}
					}
					if (!found)
					{
						MessageBox.Show(gIO.module.ID+"has not channel type "+String.Format("{0:X2}h",typeCode), "Error");
					}
				}
			}
			catch (Exception ex)
			{
				EventCenter.Raise(ex.Message, "Exception at GetChTypeCode");
			}

			return ret;
		}
		#endregion

		#region ( Source )

		/// <summary>
		///		Function to read analog output
		/// </summary>
		/// <param name="chIndex"></param>
		/// <param name="aoFVal"></param>
		/// <param name="aoHVal"></param>
		/// <returns></returns>
		private short ReadAO(short chIndex, ref float aoFVal, ref int aoHVal)
		{
			// Reads the present output of one channel, from the offline cache when offline, and on
			// success shows it in the readback column (ShowData type 1). The raw values are also
			// returned through the ref parameters.
			short ret = 0;
			byte tt=0;
			if (ifMultiTypeCode)
				tt = useChTypeCode[chIndex];
			else
				tt = (byte)gIO.TT;

			CmdDebug cmd = new CmdDebug("ReadAO_" + chIndex.ToString());
			if (OffLineFlag)
			{
				aoFVal = offlineAO[chIndex];
				aoHVal = offlineAOHex[chIndex];
			}
			else
			{
				ret = AOProtocol.Read_AO(gIO, ref cmd, chIndex, this.useDataFormat, ref aoFVal, ref aoHVal);
			}
			if (ret == 0)
			{
				ShowData(chIndex, 1, tt, aoFVal, aoHVal);
			}
			return ret;
		}

		/// <summary>
		/// Like ReadAO but uses Read_LastAO and shows the result in the value and unit column (type
		/// 0). Online, the result goes into realAO/realAOHex whatever the status, which is what Set
		/// Power On and Set Safe Value then store.
		/// </summary>
		private short ReadLastAO(short chIndex, ref float aoFVal, ref int aoHVal)
		{
			short ret = 0;

			CmdDebug cmd = new CmdDebug("ReadLastAO_" + chIndex.ToString());
			byte tt=0;
			if (ifMultiTypeCode)
				tt = useChTypeCode[chIndex];
			else
				tt = (byte)gIO.TT;
			if (OffLineFlag)
			{
				aoFVal = offlineAO[chIndex];
				aoHVal = offlineAOHex[chIndex];
			}
			else
			{
				ret = AOProtocol.Read_LastAO(gIO, ref cmd, chIndex, this.useDataFormat, ref aoFVal, ref aoHVal);
				realAO[chIndex] = aoFVal;
				realAOHex[chIndex] = (short)aoHVal;
			}
			if (ret == 0)
			{
				ShowData(chIndex, 0, tt, aoFVal, aoHVal);
			}
			return ret;
		}

		/// <summary>
		/// type 0 writes the value and unit labels; any other type writes only the readback label.
		/// The branch follows the data format and the engineering checkbox.
		/// </summary>
		private void ShowData(short chIndex, int type, byte tt, float aoFVal, int aoHVal)
		{
			byte RangeCode;

			#region ( Range Code )
			// Normalizes the code into the 48-and-up part of the range table, e.g. 2 and 0x32 both
			// give 50.
			if (tt >= 48)
				RangeCode = tt;
			else
				RangeCode = (byte)(tt + 48);
			#endregion

			#region ( Last AO value )
			if (type == 0)	// Last AO value
			{
				if (this.useDataFormat == 2)
				{
					#region ( to Float )
					// IDs containing "26" read the word as unsigned, the rest as signed: 0x8000
					// becomes 32768 or -32768 before scaling.
					if (ID.IndexOf("26")>=0)
						aoFVal = this.ToAOFloat(tt, (ushort)aoHVal);
					else
						aoFVal = this.ToAOFloat(tt, (short)aoHVal);
					#endregion
					#region ( Show Unit )
					if (ckAsEngineer.Checked)
					{
						lbUnit[chIndex].Text = Var.gsRangeCode[RangeCode];
						lbAOVal[chIndex].Text = string.Format("{0}", Utility.Float2Str(aoFVal, 2, 3));
					}
					else
					{
						// 12-bit families show three hex digits masked to 0xFFF; the others show
						// four digits.
						if (ID.IndexOf("7022")>=0 || ID.IndexOf("7021")>=0 || ID=="87028C")
						{
							lbAOVal[chIndex].Text = string.Format("{0:X3}", (aoHVal & 0xFFF));
						}
						else
						{
							lbAOVal[chIndex].Text = string.Format("{0:X4}", (aoHVal & 0xFFFF));
						}
						// The unit label shows the raw count range for each family: 12-bit, 14-bit
						// (7024) or 16-bit, with a two's-complement range for the bipolar types 3
						// and 5.
						switch (ID)
						{
							case "7021":
							case "7021P":
							case "7021A":
							case "7022":
							case "87022":
							case "87028C":
								switch (tt%48)
								{
									case 0:case 1:case 2:case 4:
										lbUnit[chIndex].Text = "0~ FFF";
										break;
									case 3:case 5:
										lbUnit[chIndex].Text = "800~ 7FF";
										break;
								}
								break;
							case "7024":
								switch (tt%48)
								{
									case 0:case 1:case 2:case 4:
										lbUnit[chIndex].Text = "0~ 3FFF";
										break;
									case 3:case 5:
										lbUnit[chIndex].Text = "C000~ 3FFF";
										break;
								}
								break;
							default:
								switch (tt%48)
								{
									case 0:case 1:case 2:case 4:
										lbUnit[chIndex].Text = "0~ FFFF";
										break;
									case 3:case 5:
										lbUnit[chIndex].Text = "8000~ 7FFF";
										break;
								}
								break;
						}
					}
					#endregion
				}
				else if (this.useDataFormat == 1)
				{
					#region ( Show percentage value )
					if (ckAsEngineer.Checked)
					{
						// Percent format in engineering view turns percent into units, e.g. 50 on
						// type 0 gives 50 / 100 * 20 = 10.
						lbAOVal[chIndex].Text = Utility.Float2Str(PercentToAO(tt,aoFVal), 2, 3);
						lbUnit[chIndex].Text = Var.gsRangeCode[RangeCode];
					}
					else
					{
						lbAOVal[chIndex].Text = Utility.Float2Str(aoFVal, 2, 3);
						lbUnit[chIndex].Text = "(0~100)%";
					}
					#endregion
				}
				else
				{
					if (gIO.useProtocol < 1)
					{
						lbUnit[chIndex].Text = Var.gsRangeCode[RangeCode];
						lbAOVal[chIndex].Text = Utility.Float2Str(aoFVal, 2, 3);
					}
					else
					{
						if (ckAsEngineer.Checked)
						{	
							lbUnit[chIndex].Text = Var.gsRangeCode[RangeCode];
							lbAOVal[chIndex].Text = Utility.Float2Str(PercentToAO(tt,aoFVal), 2, 3);
						}
						else
						{
							// Counts are shown directly; the range text matches units times 1000,
							// e.g. 20 on type 0 appears as 20000 in "0~20000".
							switch (tt % 48)
							{
								case 0:
									lbAOVal[chIndex].Text = string.Format("{0}", aoFVal); // *N1066 item
									lbUnit[chIndex].Text = "0~20000";
									break;
								case 1:
									lbAOVal[chIndex].Text = string.Format("{0}", aoFVal); // *N1066 item
									lbUnit[chIndex].Text = "4000~20000";
									break;
								case 2:
									lbAOVal[chIndex].Text = string.Format("{0}", aoFVal); // *N1066 item
									lbUnit[chIndex].Text = "0~10000";
									break;
								case 3:
									// Bipolar counts above 36767 are shown as negative 16-bit
									// values, e.g. 55536 shows as 55536 - 65536 = -10000.
									if (aoFVal > 36767)
									{
										lbAOVal[chIndex].Text = string.Format("{0}", (short)(aoFVal - 65536)); // *N1066 item
									}
									else
									{
										lbAOVal[chIndex].Text = string.Format("{0}", aoFVal); // *N1066 item
									}
									lbUnit[chIndex].Text = "-10000~10000";
									break;
								case 4:
									lbAOVal[chIndex].Text = string.Format("{0}", aoFVal); // *N1066 item
									lbUnit[chIndex].Text = "0~5000";
									break;
								case 5:
									if (aoFVal > 36767)
									{
										lbAOVal[chIndex].Text = string.Format("{0}", (short)(aoFVal - 65536)); // *N1066 item
									}
									else
									{
										lbAOVal[chIndex].Text = string.Format("{0}", aoFVal); // *N1066 item
									}
									lbUnit[chIndex].Text = "-5000~5000";
									break;
							}
						}
					}
				}
			}
			#endregion
			#region ( Init Output value )
			else	// Init Output value
			{
				if (this.useDataFormat == 2)
				{
					#region ( to Float )
					if (ID.IndexOf("26")>=0)
						aoFVal = this.ToAOFloat(tt, (ushort)aoHVal);
					else
						aoFVal = this.ToAOFloat(tt, (short)aoHVal);
					#endregion
					#region ( Show Unit )
					if (ckAsEngineer.Checked)
					{
						lbAOReadBack[chIndex].Text = Utility.Float2Str(aoFVal, 2, 3);
					}
					else
					{
						if (ID.IndexOf("7022")>=0 || ID.IndexOf("7021")>=0 || ID=="87028C")
						{
							lbAOReadBack[chIndex].Text = string.Format("{0:X3}", (aoHVal & 0xFFF));
						}
						else
						{
							lbAOReadBack[chIndex].Text = string.Format("{0:X4}", (aoHVal & 0xFFFF));
						}
					}
					#endregion
				}
				else if (this.useDataFormat == 1)
				{
					#region ( Show percentage value )
					if (ckAsEngineer.Checked)
					{
						lbAOReadBack[chIndex].Text = Utility.Float2Str(PercentToAO(tt,aoFVal), 2, 3);
					}
					else
					{
						lbAOReadBack[chIndex].Text = Utility.Float2Str(aoFVal, 2, 3);
					}
					#endregion
				}
				else
				{
					if (gIO.useProtocol < 1)
					{
						lbAOReadBack[chIndex].Text = Utility.Float2Str(aoFVal, 2, 3);
					}
					else
					{
						if (ckAsEngineer.Checked)
						{
							// EngineeringToAOFloat divides by 1000 and maps unsigned bipolar
							// counts back to negative, e.g. 63036 on type 3 gives -2.5.
							lbAOReadBack[chIndex].Text = Utility.Float2Str(EngineeringToAOFloat(tt,aoFVal), 2, 3);
						}
						else
						{
						//*N1066 item : modify the unsigned integer to integer
							switch (tt % 48)
							{
								case 0:
								case 1:
								case 2:
								case 4:
									lbAOReadBack[chIndex].Text = string.Format("{0}", aoFVal);
									break;
								case 3:
								case 5:
									if (aoFVal > 36767)
									{
										lbAOReadBack[chIndex].Text = string.Format("{0}", (short)(aoFVal - 65536));
									}
									else
									{
										lbAOReadBack[chIndex].Text = string.Format("{0}", aoFVal);
									}
									break;
							}
						}
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Fills every channel's text box from the source chosen by action: 0 the present output
		/// (ReadLastAO when moduleType is -1, otherwise ReadAO; both also update labels), 1
		/// power-on, 2 safe value. The results are cached in the offline arrays before formatting,
		/// even when the read fails.
		/// </summary>
		private void GetInitOutput(int action)
		{
			float aoFVal = 0;
			short ret = -1;
			int aoHVal = 0;
			byte tt=0;

			for (short i = 0; i < AOCh; i++)
			{
				aoFVal = 0;
				aoHVal = 0;
				if (ifMultiTypeCode)
					tt = useChTypeCode[i];
				else
					tt = (byte)gIO.TT;
				if (action == 0)
				{
					if (gIO.module.moduleType == -1)
					{
						ret = this.ReadLastAO(i, ref aoFVal, ref aoHVal);
					}
					else
					{
						ret = this.ReadAO(i, ref aoFVal, ref aoHVal);
					}
				}
				else if (action == 1)
				{
					ret = this.GetPowerOnValue(i, ref aoFVal, ref aoHVal);
				}
				else if (action == 2)
				{
					ret = this.GetSafeValue(i, ref aoFVal, ref aoHVal);
				}
				// The cache is written even when ret is non-zero, so offline reads later return
				// whatever the failed call left in the variables.
				offlineAO[i] = aoFVal;
				offlineAOHex[i] = (short)aoHVal;
				if (ret == 0)
				{
				#region ( Show )
					switch (this.useDataFormat)
					{
						case 0:
							if (gIO.useProtocol < 1)
							{
								txtOutput[i].Text = Utility.Float2Str(aoFVal, 1, 3);
							}
							else
							{
								if (ckAsEngineer.Checked)
								{	
									txtOutput[i].Text = Utility.Float2Str(this.EngineeringToAOFloat(tt,aoFVal), 1, 3);;
								}
								else
								{
									switch (tt % 48)
									{
										case 0:
										case 1:
										case 2:
										case 4:
											txtOutput[i].Text = string.Format("{0}", aoFVal);
											break;
										case 3:
										case 5:
											// Same two's-complement display as ShowData: counts
											// above 36767 become negative shorts.
											if (aoFVal > 36767)
											{
												txtOutput[i].Text = string.Format("{0}", (short)(aoFVal - 65536));
											}
											else
											{
												txtOutput[i].Text = string.Format("{0}", aoFVal);
											}
											break;
									}
								}
							}
							break;
						case 1:
							if (ckAsEngineer.Checked)
							{	
								txtOutput[i].Text = Utility.Float2Str(this.PercentToAO(tt,aoFVal), 1, 3);;
							}
							else
							{
								txtOutput[i].Text = Utility.Float2Str(aoFVal, 1, 3);
							}
							break;
						case 2:
							if (ckAsEngineer.Checked)	// *N1124 item
							{
								// The hex word goes back through ToAOFloat so the text box holds
								// units; IDs with "26" treat it as unsigned.
								if (ID.IndexOf("26")>=0)
									txtOutput[i].Text = Utility.Float2Str(this.ToAOFloat(tt, (ushort)aoHVal), 1, 3);
								else
									txtOutput[i].Text = Utility.Float2Str(this.ToAOFloat(tt, (short)aoHVal), 1, 3);
							}
							else
							{
								if (ID.IndexOf("7022")>=0 || ID.IndexOf("7021")>=0)
									txtOutput[i].Text = string.Format("{0:X3}", (short)aoHVal);
								else
									txtOutput[i].Text = string.Format("{0:X4}", (short)aoHVal);
							}
							break;
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// Shows each channel's power-on value in both the value and readback columns. 7021 and
		/// 7021P are queried with channel -1 for every row. An exception on one channel is reported
		/// and the loop moves on to the next.
		/// </summary>
		private void ReadPowerON()
		{
			//get power on
			float powerOnFVal = 0;
			int powerOnLVal = 0;
			short i;

			for (i = 0; i < AOCh; i++)
			{
				try
				{
					if (ID!="7021" && ID!="7021P")
						GetPowerOnValue(i, ref powerOnFVal, ref powerOnLVal);
					else
						GetPowerOnValue(-1, ref powerOnFVal, ref powerOnLVal);
					byte tt=0;
					if (ifMultiTypeCode)
						tt = useChTypeCode[i];
					else
						tt = (byte)gIO.TT;

					ShowData(i, 0, tt, powerOnFVal, powerOnLVal);	//Last AO
					ShowData(i, 1, tt, powerOnFVal, powerOnLVal);	//Init AO
				}
				catch (Exception ex)
				{
					EventCenter.Raise(ex.Message, " Exception at Read Power ON Value");
				}
			}
		}

		/// <summary>
		/// Same as ReadPowerON for safe values, but any ID containing "7021" uses channel -1, and a
		/// row is drawn only when the read succeeds. Exceptions are not caught here.
		/// </summary>
		private void ReadSafeValue()
		{
			short ret;
			float safeFVal = 0;
			int safeLVal = 0;
			short i;

			for (i = 0; i < AOCh; i++)
			{
				if (ID.IndexOf("7021")<0)
				{
					ret = GetSafeValue(i, ref safeFVal, ref safeLVal);
				}
				else
				{
					ret = GetSafeValue(-1, ref safeFVal, ref safeLVal);
				}
				if (ret == 0)
				{
					byte tt=0;
					if (ifMultiTypeCode)
						tt = useChTypeCode[i];
					else
						tt = (byte)gIO.TT;

					ShowData(i, 0, tt, safeFVal, safeLVal);	//Last AO
					ShowData(i, 1, tt, safeFVal, safeLVal);	//Init AO
				}
			}
		}

		/// <summary>
		/// Stores realAO/realAOHex, the last value written with success or read back, as the
		/// power-on value, so the value the user typed must be output first to be saved.
		/// </summary>
		private short SetPowerOnValue(short chIndex)
		{
			short ret = 0;
			CmdDebug cmd = new CmdDebug("SetAOPowerOnValue_" + chIndex.ToString());
			ret = AOProtocol.SetPowerOn_AO(gIO, ref cmd, this.useDataFormat, chIndex, this.realAOHex[chIndex], this.realAO[chIndex]);
			return ret;
		}

		private short GetPowerOnValue(short chIndex, ref float powerOnFVal, ref int powerOnLVal)
		{
			short ret = 0;
			// The long value is cleared before the call so a failed read does not leave the
			// caller's earlier value; the float is not cleared.
			powerOnLVal = 0;

			CmdDebug cmd = new CmdDebug("GetAOPowerOnValue_" + chIndex.ToString());
			try
			{
				ret = AOProtocol.GetPowerOn_AO(gIO, ref cmd, this.useDataFormat, chIndex, ref powerOnFVal, ref powerOnLVal);
			}
			catch (Exception ex)
			{
				EventCenter.Raise(ex.Message, " Exception at Get Power ON Value");
				// Exceptions become status -1 after being reported, so callers such as
				// GetInitOutput skip the display for that channel.
				ret = -1;
			}
			return ret;
		}

		private short SetSafeValue(short chIndex)
		{
			short ret = 0;
			CmdDebug cmd = new CmdDebug("SetAOSafeValue_" + chIndex.ToString());
			// Like SetPowerOnValue, the safe value comes from the real arrays, not from the text
			// box.
			ret = AOProtocol.SetSafeValue_AO(gIO, ref cmd, this.useDataFormat, chIndex, this.realAOHex[chIndex], this.realAO[chIndex]);
			return ret;
		}

		private short GetSafeValue(short chIndex, ref float safeFVal, ref int safeLVal)
		{
			short ret = 0;
			safeLVal = 0;
			CmdDebug cmd = new CmdDebug("GetAOSafeValue_" + chIndex.ToString());
			// Unlike GetPowerOnValue, an exception from the protocol call passes to the caller.
			ret = AOProtocol.GetSafeValue_AO(gIO, ref cmd, this.useDataFormat, chIndex, ref safeFVal, ref safeLVal);
			return ret;
		}

        /// <summary>
        /// Returns -1 without sending anything for modules outside the listed families. On success
        /// the new code is stored in useChTypeCode, so UpdateAO notices the change on its next
        /// call.
        /// </summary>
        private short SetChTypeSlew(short chIndex, byte typeCode, byte slewRate)
		{
            short ret = -1;

            string moduleID = gIO.module.ID;
            if (moduleID.IndexOf("28") >= 0 || moduleID.IndexOf("22") >= 0 || moduleID.IndexOf("26") >= 0 || ID.IndexOf("24C") >= 0
                || ID.IndexOf("24U") >= 0 || moduleID == "LC221" || moduleID == "tDA1P1R1" || moduleID.IndexOf("XV") >= 0 || moduleID.IndexOf("2024") >= 0)
            {
                CmdDebug cmd = new CmdDebug("SetChTypeSlew_" + chIndex.ToString());
                ret = AOProtocol.SetAOTypeSlew(gIO, ref cmd, chIndex, typeCode, slewRate);
                if (ret == 0)
                {
					useChTypeCode[chIndex] = typeCode;
                }
            }

			return ret;
		}

		/// <summary>
		/// Chooses unit text for every channel: mA for types 0 and 1 (modulo 48) and V otherwise,
		/// or % in percent format unless the engineering box is checked. In single-type mode it
		/// also sets the range label from the shared code.
		/// </summary>
		private void UpdateUnit()
		{
			// Update Unit
			byte tt = 0;
			for (int i=0; i<this.AOCh; i++)
			{
				if (ifMultiTypeCode)
					tt = useChTypeCode[i];
				else
					tt = useChTypeCode[0];

				if (!ifMultiTypeCode)
				{
					if (tt < 48)
					{
						lbRange[i].Text = Var.gsRangeCode[tt + 48];
					}
					else
					{
						lbRange[i].Text = Var.gsRangeCode[tt];
					}
				}
				if ((tt % 48) < 2)
				{
					if (useDataFormat==1)
					{
						if (ckAsEngineer.Checked)
						{
							lbUnit[i].Text = "mA";
						}
						else
						{
							lbUnit[i].Text = "%";
						}
					}
					else
					{
						this.lbUnit[i].Text = "mA";
					}
				}
				else
				{
					if (useDataFormat==1)
					{
						if (ckAsEngineer.Checked)
						{
							lbUnit[i].Text = "V";
						}
						else
						{
							lbUnit[i].Text = "%";
						}
					}
					else
					{
						this.lbUnit[i].Text = "V";
					}
				}
			}
		}
		#endregion

		#region ( property )
		private int Firmware
		{
			// Module firmware string turned into a number by Utility.ToFirmware.
			get { return Utility.ToFirmware(this.gIO.module.Firmware); }
		}
		/// <summary>
		/// Module ID string; most layout and conversion branches test it, often by substring.
		/// </summary>
		private string ID
		{
			get { return this.gIO.module.ID; }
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
		/// Channel count that bounds every per-channel loop and array in this control.
		/// </summary>
		private short AOCh
		{
			get { return gIO.module.aoCh; }
		}
		#endregion

		#region ( Convert )
		/// <summary>
		/// Maps a raw count to units by type % 48: 0 is 0 to 20, 1 is 4 to 20, 2 is 0 to 10, 3 is
		/// -10 to 10, 4 is 0 to 5 and 5 is -5 to 5. The count width is 12-bit for 7021/7022/87028C,
		/// 14-bit for 7024 other than 24C/24U, and 16-bit otherwise. E.g. type 1 with 12-bit 0x800:
		/// 20 - 16 * (4095 - 2048) / 4095, about 12.0.
		/// </summary>
		private float ToAOFloat(short typeCode, int rawData)
		{
			float ResultData = 0;

			switch (typeCode % 48)
			{
				case 0:
					if (ID.IndexOf("7021")>=0 || ID.IndexOf("7022")>=0 || ID=="87028C")
					{
						aoHexToFloat((ushort)rawData, 0, 0xFFF, 0, 20, ref ResultData);
					}
					else if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						aoHexToFloat((ushort)rawData, 0, 0x3FFF, 0, 20, ref ResultData);
					}
					else
					{
						aoHexToFloat((ushort)rawData, 0, 0xFFFF, 0, 20, ref ResultData);
					}
					break;
				case 1:
					if (ID.IndexOf("7021")>=0 || ID.IndexOf("7022")>=0 || ID=="87028C")
					{
						aoHexToFloat((ushort)rawData, 0, 0xFFF, 4, 20, ref ResultData);
					}
					else if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						aoHexToFloat((ushort)rawData, 0, 0x3FFF, 4, 20, ref ResultData);
					}
					else
					{
						aoHexToFloat((ushort)rawData, 0, 0xFFFF, 4, 20, ref ResultData);
					}
					break;
				case 2:
					if (ID.IndexOf("7021")>=0 || ID.IndexOf("7022")>=0 || ID=="87028C")
					{
						aoHexToFloat((ushort)rawData, 0, 0xFFF, 0, 10, ref ResultData);
					}
					else if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						aoHexToFloat((ushort)rawData, 0, 0x3FFF, 0, 10, ref ResultData);
					}
					else
					{
						aoHexToFloat((ushort)rawData, 0, 0xFFFF, 0, 10, ref ResultData);
					}
					break;
				case 3:
					if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						aoHexToFloat(rawData, -16384, 0x3FFF, -10, 10, ref ResultData);
					}
					else if (ID=="87028C" || ID=="7021A")
					{
						// 12-bit two's complement: 3072 becomes -(4096 - 3072) = -1024 before
						// scaling.
						if (rawData > 2047)
							rawData = -1 * (4096 - rawData);
						aoHexToFloat(rawData, -2048, 0x7FF, -10, 10, ref ResultData);
					}
					else
					{
						// 16-bit two's complement: 49152 becomes -16384, which scales to about -5
						// on the -10 to 10 range.
						if (rawData > 32767)
							rawData = -1 * (65536 - rawData);
						aoHexToFloat(rawData, -32768, 0x7FFF, -10, 10, ref ResultData);
					}
					break;
				case 4:
					if (ID.IndexOf("7022")>=0 || ID=="87028C" || ID=="7021A")
					{
						aoHexToFloat((ushort)rawData, 0, 0xFFF, 0, 5, ref ResultData);
					}
					else if (ID.IndexOf("7024")>=0  && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						aoHexToFloat((ushort)rawData, 0, 0x3FFF, 0, 5, ref ResultData);
					}
					else
					{
						aoHexToFloat((ushort)rawData, 0, 0xFFFF, 0, 5, ref ResultData);
					}
					break;
				case 5:
					if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						aoHexToFloat(rawData, -16384, 0x3FFF, -5, 5, ref ResultData);
					}
					else if (ID=="87028C" || ID=="7021A")
					{
						if (rawData > 2047)
							rawData = -1 * (4096 - rawData);
						aoHexToFloat(rawData, -2048, 0x7FF, -5, 5, ref ResultData);
					}
					else
					{
						if (rawData > 32767)
							rawData = -1 * (65536 - rawData);
						aoHexToFloat(rawData, -32768, 0x7FFF, -5, 5, ref ResultData);
					}
					break;
			}
			return ResultData;
		}

		/// <summary>
		/// Linear map from [refBegin, refEnd] to [targetBegin, targetEnd], measured back from the
		/// top end: result = targetEnd - span * (refEnd - raw) / refSpan.
		/// </summary>
		private void aoHexToFloat(int rawData, int refBegin, int refEnd,float targetBegin, float targetEnd, ref float ResultData)
		{
			ResultData = targetEnd-(targetEnd-targetBegin)*(((refEnd-rawData)/(float)(refEnd-refBegin)));
		}

		/// <summary>
		/// Inverse of ToAOFloat, turning units into counts with the same type and ID families. E.g.
		/// -5 on type 3 with 16 bits gives 32767 - 65535 * 15 / 20, which truncates to -16384.
		/// </summary>
		private int ToAOHex(short typeCode, float rawData)
		{
			int ResultData = 0;

			switch (typeCode % 48)
			{
				case 0:
					if (ID.IndexOf("7022")>=0 || ID.IndexOf("7021")>=0 || ID=="87028C")
					{
						this.aoFloatToHex(rawData, 0, 20, 0, 0xFFF, ref ResultData);
					}
					else if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						this.aoFloatToHex(rawData, 0, 20, 0, 0x3FFF, ref ResultData);
					}
					else
					{
						this.aoFloatToHex(rawData, 0, 20, 0, 0xFFFF, ref ResultData);
					}
					break;
				case 1:
					if (ID.IndexOf("7022")>=0 || ID.IndexOf("7021")>=0 || ID=="87028C")
					{
						this.aoFloatToHex(rawData, 4, 20, 0, 0xFFF, ref ResultData);
					}
					else if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						this.aoFloatToHex(rawData, 4, 20, 0, 0x3FFF, ref ResultData);
					}
					else
					{
						this.aoFloatToHex(rawData, 4, 20, 0, 0xFFFF, ref ResultData);
					}
					break;
				case 2:
					if (ID.IndexOf("7022")>=0 || ID.IndexOf("7021")>=0 || ID=="87028C")
					{
						this.aoFloatToHex(rawData, 0, 10, 0, 0xFFF, ref ResultData);
					}
					else if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						this.aoFloatToHex(rawData, 0, 10, 0, 0x3FFF, ref ResultData);
					}
					else
					{
						this.aoFloatToHex(rawData, 0, 10, 0, 0xFFFF, ref ResultData);
					}
					break;
				case 3:
					if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						this.aoFloatToHex(rawData, -10, 10, -16384, 0x3FFF, ref ResultData);
					}
					else if (ID=="87028C" || ID=="7021A")
					{
						this.aoFloatToHex(rawData, -10, 10, -2048, 0x7FF, ref ResultData);
						// A negative 12-bit result is turned into its 12-bit unsigned form, e.g.
						// -1024 becomes 4096 - 1024 = 3072.
						if (ResultData < 0)
							ResultData = 4096 + (short)ResultData;
					}
					else
					{
						this.aoFloatToHex(rawData, -10, 10, -32768, 0x7FFF, ref ResultData);
					}
					break;
				case 4:
					if (ID.IndexOf("7022")>=0 || ID=="87028C" || ID=="7021A") 
					{
						this.aoFloatToHex(rawData, 0, 5, 0, 0xFFF, ref ResultData);
					}
					else if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0)
					{
						this.aoFloatToHex(rawData, 0, 5, 0, 0x3FFF, ref ResultData);
					}
					else
					{
						this.aoFloatToHex(rawData, 0, 5, 0, 0xFFFF, ref ResultData);
					}
					break;
				case 5:
					if (ID.IndexOf("7024")>=0 && ID.IndexOf("24C")<0 && ID.IndexOf("24U")<0) 
					{
						this.aoFloatToHex(rawData, -5, 5, -16384, 0x3FFF, ref ResultData);
					}
					else if (ID=="87028C" || ID=="7021A")
					{
						this.aoFloatToHex(rawData, -5, 5, -2048, 0x7FF, ref ResultData);
						if (ResultData < 0)
							ResultData = 4096 + (short)ResultData;
					}
					else
					{
						this.aoFloatToHex(rawData, -5, 5, -32768, 0x7FFF, ref ResultData);
					}
					break;
			}
			return ResultData;
		}

		/// <summary>
		/// The cast to short truncates toward zero and wraps values beyond the short range: 20 on a
		/// 0 to 0xFFFF scale gives 65535, stored as -1, which AOButtonHandler's short cast keeps as
		/// the 0xFFFF bit pattern.
		/// </summary>
		private void aoFloatToHex(float rawData, float refBegin, float refEnd,int targetBegin, int targetEnd, ref int ResultData)
		{
			ResultData = (short)(targetEnd-(targetEnd-targetBegin)*(((refEnd-rawData)/(refEnd-refBegin))));
		}

		/// <summary>
		/// Units to percent of the range top; 4 to 20 is offset first: 12 gives 50. Bipolar types
		/// keep their sign, so -5 on type 3 gives -50. Other types give 0.
		/// </summary>
		private float ToAOPercent(short typeCode, float rawData)
		{
			float ResultData = 0;

			switch ((typeCode % 48))
			{
				case 0:
					ResultData = (rawData / 20f) * 100f;
					break;
				case 1:
					ResultData = ((rawData-4)/16) * 100;
					break;
				case 2:
					ResultData = (rawData / 10f) * 100f;
					break;
				case 3:
					ResultData = (rawData / 10f ) * 100f;
					break;
				case 4:
					ResultData = (rawData / 5f ) * 100f;
					break;
				case 5:
					ResultData = (rawData / 5f ) * 100f;
					break;
			}

			return ResultData;
		}

		/// <summary>
		/// Percent to units, the inverse of ToAOPercent, with type 6 treated like type 0, e.g. 50
		/// on type 1 gives 0.5 * 16 + 4 = 12.
		/// </summary>
		private float PercentToAO(short typeCode, float rawData)
		{
			float ResultData = 0;

			switch ((typeCode % 48))
			{
				case 0:
					ResultData = (rawData / 100f) * 20f;
					break;
				case 1:
					ResultData = (rawData / 100f) * 16 + 4 ;
					break;
				case 2:
					ResultData = (rawData / 100f) * 10f;
					break;
				case 3:
					ResultData = (rawData / 100f ) * 10f;
					break;
				case 4:
					ResultData = (rawData / 100f ) * 5f;
					break;
				case 5:
					ResultData = (rawData /100f ) * 5f;
					break;
				case 6:
					ResultData = (rawData /100f ) * 20f;
					break;
			}

			return ResultData;
		}

		/// <summary>
		/// Units to integer counts at 1000 per unit. Negative bipolar values are offset into
		/// unsigned 16-bit, e.g. -2.5 gives 63036, and the result is truncated by the int cast.
		/// </summary>
		private int FloatToEngineering(short typeCode, float rawData)
		{
			float ResultData = 0;

			switch ((typeCode % 48))
			{
				case 0:
				case 1:
				case 2:
				case 4:
				case 6:
					ResultData = (rawData * 1000f);
					break;
				case 3:
				case 5:
					if (rawData < 0)
					{
						ResultData = (rawData * 1000 + 65536 );
					}
					else
					{
						ResultData = ( rawData * 1000 );
					}
					break;
			}

			return (int)ResultData;
		}

		/// <summary>
		/// Counts back to units: divides by 1000, and bipolar counts above 32767 are read as
		/// negative, e.g. 63036 gives -2.5.
		/// </summary>
		private float EngineeringToAOFloat(short typeCode, float rawData)
		{
			float ResultData = 0;

			switch ((typeCode % 48))
			{
				case 0:
				case 1:
				case 2:
				case 4:
				case 6:
					ResultData = rawData / 1000;
					break;
				case 3:
				case 5:
					if (rawData > 32767)
					{
						ResultData = -1 * (65536 - rawData) / 1000;
					}
					else
					{
						ResultData = rawData / 1000;
					}
					break;
			}

			return ResultData;
		}

		#endregion

		/// <summary>
		/// Online, reads the wiring status into one byte per channel; offline, all bytes are zero,
		/// so every row shows "Normal". A flagged channel shows "Open" for types 0, 1 and 6 and
		/// "Short" for any other type. The returned status is not checked by UpdateAO.
		/// </summary>
		private short GetWiring()
		{
			short ret = 0;
			UInt32 value=0;
			byte[] wire = new byte[gIO.module.aoCh];
			CmdDebug cmd = new CmdDebug("GetWiring");
			if (!OffLineFlag)
			{
				ret = AOProtocol.GetChWiringStatus(gIO, ref cmd, ref value, wire);
			}
			else
			{
				value = 0;
				Protocol.toBinary( value, gIO.module.aoCh, wire );
			}

			for (int i=0;i<AOCh ;i++)
			{
				if (wire[i]==1)
				{
					if ((useChTypeCode[i]%48)==1 || (useChTypeCode[i]%48)==0 || (useChTypeCode[i]%48)==6)
					{
						lbWire[i].Text = "Open";
					}
					else
					{
						lbWire[i].Text = "Short";
					}
				}
				else
				{
					lbWire[i].Text = "Normal";
				}
			}
			return ret;
		}

		#region ( Event Handler )
		private void btnSetPowerOn_Click(object sender, System.EventArgs e)
		{
			ConfigPowerOn();
		}

		/// <summary>
		/// Stores each channel's real value as its power-on value; individual failures are not
		/// reported.
		/// </summary>
		private void ConfigPowerOn()
		{
			for (short i = 0; i < AOCh; i++)
			{
				SetPowerOnValue(i);
			}
		}

		private void btnSetSafeValue_Click(object sender, System.EventArgs e)
		{
			ConfigSafeValue();
		}

		/// <summary>
		/// Stores each channel's real value as its safe value; individual failures are not
		/// reported.
		/// </summary>
		private void ConfigSafeValue()
		{
			for (short i = 0; i < AOCh; i++)
			{
				SetSafeValue(i);
			}
		}
		#endregion

		#region ( Component Designer generated code )
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard dispose pattern: the component container is released only when disposing
			// managed resources.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbWireStatus = new System.Windows.Forms.Label();
			this.lbReadBack = new System.Windows.Forms.Label();
			this.lbAO = new System.Windows.Forms.Label();
			this.rdoSA = new System.Windows.Forms.RadioButton();
			this.rdoPO = new System.Windows.Forms.RadioButton();
			this.rdoAO = new System.Windows.Forms.RadioButton();
			this.btnSetSafeValue = new System.Windows.Forms.Button();
			this.btnSetPowerOn = new System.Windows.Forms.Button();
			this.ckAsEngineer = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lbWireStatus
			// 
			this.lbWireStatus.Location = new System.Drawing.Point(247, 2);
			this.lbWireStatus.Name = "lbWireStatus";
			this.lbWireStatus.Size = new System.Drawing.Size(45, 19);
			this.lbWireStatus.Text = "Wiring";
			// 
			// lbReadBack
			// 
			this.lbReadBack.Location = new System.Drawing.Point(375, 3);
			this.lbReadBack.Name = "lbReadBack";
			this.lbReadBack.Size = new System.Drawing.Size(69, 18);
			this.lbReadBack.Text = "Readback";
			// 
			// lbAO
			// 
			this.lbAO.Location = new System.Drawing.Point(304, 3);
			this.lbAO.Name = "lbAO";
			this.lbAO.Size = new System.Drawing.Size(65, 18);
			this.lbAO.Text = "AO Value";
			// 
			// rdoSA
			// 
			this.rdoSA.Location = new System.Drawing.Point(133, 277);
			this.rdoSA.Name = "rdoSA";
			this.rdoSA.Size = new System.Drawing.Size(165, 23);
			this.rdoSA.TabIndex = 52;
			this.rdoSA.Text = "Read Safe Value";
			// 
			// rdoPO
			// 
			this.rdoPO.Location = new System.Drawing.Point(135, 259);
			this.rdoPO.Name = "rdoPO";
			this.rdoPO.Size = new System.Drawing.Size(165, 19);
			this.rdoPO.TabIndex = 51;
			this.rdoPO.Text = "Read Power ON Value";
			// 
			// rdoAO
			// 
			this.rdoAO.Checked = true;
			this.rdoAO.Location = new System.Drawing.Point(135, 238);
			this.rdoAO.Name = "rdoAO";
			this.rdoAO.Size = new System.Drawing.Size(84, 20);
			this.rdoAO.TabIndex = 50;
			this.rdoAO.Text = "Read AO";
			// 
			// btnSetSafeValue
			// 
			this.btnSetSafeValue.Location = new System.Drawing.Point(18, 275);
			this.btnSetSafeValue.Name = "btnSetSafeValue";
			this.btnSetSafeValue.Size = new System.Drawing.Size(102, 26);
			this.btnSetSafeValue.TabIndex = 49;
			this.btnSetSafeValue.Text = "Set Safe Value";
			this.btnSetSafeValue.Click += new System.EventHandler(this.btnSetSafeValue_Click);
			// 
			// btnSetPowerOn
			// 
			this.btnSetPowerOn.Location = new System.Drawing.Point(17, 243);
			this.btnSetPowerOn.Name = "btnSetPowerOn";
			this.btnSetPowerOn.Size = new System.Drawing.Size(103, 26);
			this.btnSetPowerOn.TabIndex = 48;
			this.btnSetPowerOn.Text = "Set Power On";
			this.btnSetPowerOn.Click += new System.EventHandler(this.btnSetPowerOn_Click);
			// 
			// ckAsEngineer
			// 
			this.ckAsEngineer.Location = new System.Drawing.Point(304, 277);
			this.ckAsEngineer.Name = "ckAsEngineer";
            this.ckAsEngineer.Size = new System.Drawing.Size(279, 21);
			this.ckAsEngineer.TabIndex = 53;
			this.ckAsEngineer.Text = "Operate AO Data as engineering format";
			// 
			// AOCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.ckAsEngineer);
			this.Controls.Add(this.lbWireStatus);
			this.Controls.Add(this.lbReadBack);
			this.Controls.Add(this.lbAO);
			this.Controls.Add(this.rdoSA);
			this.Controls.Add(this.rdoPO);
			this.Controls.Add(this.rdoAO);
			this.Controls.Add(this.btnSetSafeValue);
			this.Controls.Add(this.btnSetPowerOn);
			this.Name = "AOCtrl";
			this.Size = new System.Drawing.Size(589, 310);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
