/*
 * Shows and edits a module's address, baud rate, parity, checksum, response delay and protocol.
 * Values come from the module when it is online and local, or from the stored MODULE_CONFIG and
 * RESPONSE_DELAY commands when it is remote. GetConfig fills the editors and records the type code
 * and format byte in gIO.TT, gIO.FF and pendingFF. SetFFBit edits pendingFF, and
 * UpdateModuleConfig packs the editors back into address, type code, CC and format bytes and
 * writes them. The activated flag keeps protocol selections made while loading from being
 * announced through EventCenter.ProtocolChanged.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The module's communication settings: address, baud rate, checksum, protocol, and parity
    /// and response delay where the module has them.
    /// </summary>
    public class ConfigCtrl : ModuleCtrl
    {
        /// <summary>
        /// Stays false until the constructor's first GetConfig is done, and is cleared while
        /// GetConfig refills the editors, so only a user's protocol choice is announced.
        /// </summary>
        private bool activated = false;
        private bool supportParity;
        private bool supportDelay;
        private bool supportModbusEngineer;
        private bool supportModuleTypeCode;
        private byte pendingFF = 0;

        private Label lbAddress;
        private Label lbBaud;
        private Label lbProtocol;
        private Label lbParity;
        private Label lbDelay;
        private TextBox txtAddress;
        private TextBox txtDelay;
        private ComboBox cboBaud;
        private ComboBox cboProtocol;
        private ComboBox cboParity;
        private CheckBox ckChecksum;

        public ConfigCtrl(CIO io, bool ifOffline, bool supportParity, bool supportDelay, bool supportModbusEngineer, bool supportModuleTypeCode) : base(io, ifOffline)
        {
            InitializeComponent();
            this.supportParity = supportParity;
            this.supportDelay = supportDelay;
            this.supportModbusEngineer = supportModbusEngineer;
            this.supportModuleTypeCode = supportModuleTypeCode;
            lbParity.Visible = cboParity.Visible = supportParity;
            lbDelay.Visible = txtDelay.Visible = supportDelay;
            // A third entry, so protocol number 2 read from the module has its own item; without
            // it GetConfig shows 2 as index 1.
            if (supportModbusEngineer)
                cboProtocol.Items.Add("Modbus Engineer");
            byte tt = 0, ff = 0;
            GetConfig(ref tt, ref ff);
            activated = true;
        }

        /// <summary>
        /// Reads the settings into the panel and returns the type code and format byte, which are
        /// also kept in gIO.TT and gIO.FF. A remote module's come from what the panel stored, and
        /// its protocol from gIO.remoteProtocol.
        /// </summary>
        public short GetConfig(ref byte TT, ref byte FF)
        {
            short ret = 0;
            byte cc = 0x06;
            short delay = 0;
            short protocol = gIO.isRemote ? gIO.remoteProtocol : gIO.useProtocol;
            int address = gIO.netAddress;
            int addressListIndex = -1;
            string stored = gIO.isRemote ? OffLineIO.GetCmd(gIO.slotLocate, "MODULE_CONFIG", ref addressListIndex) : string.Empty;
            TT = (byte)gIO.TT;
            FF = (byte)gIO.FF;
            try
            {
                // A remote module with no stored MODULE_CONFIG takes neither branch and shows
                // gIO's address, type code and format with cc 0x06 and delay 0.
                if (addressListIndex != -1)
                {
                    // The stored body is AANNTTCCFF, and the delay's AARDVV.
                    address = Convert.ToInt32(stored.Substring(2, 2), 16);
                    TT = Convert.ToByte(stored.Substring(4, 2), 16);
                    cc = Convert.ToByte(stored.Substring(6, 2), 16);
                    FF = Convert.ToByte(stored.Substring(8, 2), 16);
                    stored = OffLineIO.GetCmd(gIO.slotLocate, "RESPONSE_DELAY", ref addressListIndex);
                    if (addressListIndex != -1)
                        delay = Convert.ToInt16(stored.Substring(4, 2), 16);
                }
                else if (!OffLineFlag && !gIO.isOffline && !gIO.isRemote)
                {
                    CmdDebug cmd = new CmdDebug("GetModuleConfig");
                    // ret carries only this call's result; the delay and protocol reads do not
                    // change it.
                    ret = Protocol.GetModuleConfig(gIO, ref cmd, ref TT, ref cc, ref FF);
                    if (supportDelay)
                    {
                        cmd = new CmdDebug("GetResponseDelay");
                        Protocol.GetResponseDelay(gIO, ref cmd, ref delay);
                    }
                    cmd = new CmdDebug("GetProtocolMode");
                    Protocol.GetProtocolMode(gIO, ref cmd, ref protocol);
                }
                activated = false;
                txtAddress.Text = Utility.Hex(address, 2);
                // The low six bits of cc are the baud code, which is the item index plus 3,
                // clamped to the list. cc 0x48 gives 8 - 3 = 5 (38400), and the default 0x06 gives
                // 3 (9600). A code under 3 shows 1200 and one over 10 shows 115200.
                cboBaud.SelectedIndex = Math.Min(Math.Max((cc & 0x3F) - 3, 0), cboBaud.Items.Count - 1);
                // The top two bits are the parity index 0 to 3, so 0x48 gives 1 (E81).
                cboParity.SelectedIndex = cc >> 6;
                // Bit 6 of the format byte is the checksum flag, the same bit UpdateModuleConfig
                // sets through SetFFBit(6, ...).
                ckChecksum.Checked = (FF & 0x40) != 0;
                txtDelay.Text = delay.ToString();
                cboProtocol.SelectedIndex = Math.Min(protocol, cboProtocol.Items.Count - 1);
                activated = true;
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetConfig");
            }
            gIO.TT = TT;
            gIO.FF = FF;
            // Starts the pending format from what was just read, so SetFFBit calls made afterwards
            // edit the current bits.
            pendingFF = FF;
            return ret;
        }

        /// <summary>Sets or clears one bit of the format byte that UpdateModuleConfig writes.</summary>
        public void SetFFBit(int bit, byte value)
        {
            // Bits count from 0: pendingFF 0x02 with SetFFBit(6, 1) becomes 0x42, and SetFFBit(6,
            // 0) turns it back into 0x02.
            if (value != 0)
                pendingFF = (byte)(pendingFF | (1 << bit));
            else
                pendingFF = (byte)(pendingFF & ~(1 << bit));
        }

        /// <summary>Writes the panel's settings with the type code tt (for a module without a module
        /// type code, the bits set in its own); 0 on success.</summary>
        public short UpdateModuleConfig(byte tt)
        {
            short ret = 0;
            try
            {
                // A module without a module type code keeps its own, with the caller's bits set.
                if (!supportModuleTypeCode)
                    tt |= (byte)gIO.TT;
                int address = Convert.ToInt32(txtAddress.Text, 16);
                // Inverse of GetConfig: baud index 3 (9600) with parity index 1 (E81) gives 3 + 3
                // + (1 << 6) = 0x46. Without parity support the top bits are 0, and an unselected
                // parity counts as 0.
                byte cc = (byte)(cboBaud.SelectedIndex + 3 + (supportParity ? Math.Max(cboParity.SelectedIndex, 0) << 6 : 0));
                SetFFBit(6, (byte)(ckChecksum.Checked ? 1 : 0));
                string data = Utility.Hex(address, 2) + Utility.Hex(tt, 2) + Utility.Hex(cc, 2) + Utility.Hex(pendingFF, 2);
                // A remote module's settings go only to the stored commands; its protocol choice
                // is not written and ret stays 0.
                if (gIO.isRemote)
                {
                    int addressListIndex = -1;
                    OffLineIO.GetCmd(gIO.slotLocate, "MODULE_CONFIG", ref addressListIndex);
                    OffLineIO.SetCmd(gIO, gIO.netAddress, gIO.slotLocate, ref addressListIndex, "25", "MODULE_CONFIG", data);
                    if (supportDelay)
                    {
                        OffLineIO.GetCmd(gIO.slotLocate, "RESPONSE_DELAY", ref addressListIndex);
                        // For example, a delay of 10 is stored as RD0A.
                        OffLineIO.SetCmd(gIO, gIO.netAddress, gIO.slotLocate, ref addressListIndex, "7E", "RESPONSE_DELAY", "RD" + Utility.Hex(Convert.ToInt16(txtDelay.Text), 2));
                    }
                }
                else if (!OffLineFlag && !gIO.isOffline)
                {
                    CmdDebug cmd = new CmdDebug("SetModuleConfig");
                    ret = Protocol.SetModuleConfig(gIO, ref cmd, address, tt, cc, pendingFF);
                    // Each later write runs only if the one before succeeded, so ret is the first
                    // failure's code.
                    if (ret == 0 && supportDelay)
                    {
                        cmd = new CmdDebug("SetResponseDelay");
                        ret = Protocol.SetResponseDelay(gIO, ref cmd, Convert.ToInt16(txtDelay.Text));
                    }
                    // gIO.useProtocol stays as the form opened, so the form's format lists stay
                    // right; the module takes the new protocol when it is opened again.
                    if (ret == 0 && cboProtocol.SelectedIndex != gIO.useProtocol)
                    {
                        cmd = new CmdDebug("SetProtocolMode");
                        ret = Protocol.SetProtocolMode(gIO, ref cmd, (short)cboProtocol.SelectedIndex);
                    }
                }
                // Also true when nothing was written, as for an offline local module, so gIO then
                // holds the edited type code and format anyway.
                if (ret == 0)
                {
                    gIO.TT = tt;
                    gIO.FF = pendingFF;
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at UpdateModuleConfig");
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// True when the DIP switches select software configuration (switch 1 on); the editors
        /// are locked while hardware configuration is in force.
        /// </summary>
        public bool UpdateZTSoftwareConfig(byte[] dip)
        {
            // Fewer than two entries, or dip[1] other than 1, count as hardware configuration.
            // Every child control, labels included, is enabled or disabled together.
            bool software = dip.Length > 1 && dip[1] == 1;
            foreach (Control c in this.Controls)
                c.Enabled = software;
            return software;
        }

        public void SaveUILanguage(Control.ControlCollection controls)
        {
            ArrayList names = new ArrayList();
            ArrayList texts = new ArrayList();
            foreach (Control c in this.Controls)
            {
                if (c is Label || c is CheckBox)
                {
                    names.Add(c.Name);
                    texts.Add(c.Text);
                }
            }
            // Kept under the module's ID plus "_Config" as the English set; LoadUILanguage reads
            // the same key in the language Utility.UseLanguage names and matches texts back by
            // control name.
            Document.SaveUILanguage(gIO.module.ID + "_Config", "English", names, texts, false);
        }

        public void LoadUILanguage(Control.ControlCollection controls)
        {
            ArrayList names = new ArrayList();
            ArrayList texts = new ArrayList();
            if (!Document.LoadLanguage(gIO.module.ID + "_Config", Utility.UseLanguage, ref names, ref texts))
                return;
            for (int i = 0; i < names.Count; i++)
                if (this.Controls.ContainsKey((string)names[i]))
                    this.Controls[(string)names[i]].Text = (string)texts[i];
        }

        private void cboProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (activated)
                EventCenter.ProtocolChanged(cboProtocol.SelectedIndex);
        }

        /// <summary>
        /// Places the label at x 4, 3 pixels below the row top, so it lines up with the editor at x
        /// 108 on the same row; it joins Controls at once.
        /// </summary>
        private Label NewLabel(string name, string text, int top)
        {
            Label lb = new Label();
            lb.Name = name;
            lb.Text = text;
            lb.Location = new System.Drawing.Point(4, top + 3);
            lb.Size = new System.Drawing.Size(100, 18);
            this.Controls.Add(lb);
            return lb;
        }

        #region Component Designer generated code
        /// <summary>
        /// Labels join Controls inside NewLabel, the editors in the AddRange at the end. Item order
        /// carries meaning: a baud item's index plus 3 is its baud code, a parity item's index is
        /// CC's top two bits, and a protocol item's index is the protocol number.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbAddress = NewLabel("lbAddress", "Address (hex)", 4);
            this.txtAddress = new TextBox();
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Location = new System.Drawing.Point(108, 4);
            this.txtAddress.Size = new System.Drawing.Size(50, 20);
            this.lbBaud = NewLabel("lbBaud", "Baud Rate", 28);
            this.cboBaud = new ComboBox();
            this.cboBaud.Name = "cboBaud";
            this.cboBaud.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBaud.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            this.cboBaud.Location = new System.Drawing.Point(108, 28);
            this.cboBaud.Size = new System.Drawing.Size(100, 21);
            this.ckChecksum = new CheckBox();
            this.ckChecksum.Name = "ckChecksum";
            this.ckChecksum.Text = "Checksum";
            this.ckChecksum.Location = new System.Drawing.Point(4, 52);
            this.ckChecksum.Size = new System.Drawing.Size(120, 20);
            this.lbProtocol = NewLabel("lbProtocol", "Protocol", 76);
            this.cboProtocol = new ComboBox();
            this.cboProtocol.Name = "cboProtocol";
            this.cboProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboProtocol.Items.AddRange(new object[] { "DCON", "Modbus RTU" });
            this.cboProtocol.Location = new System.Drawing.Point(108, 76);
            this.cboProtocol.Size = new System.Drawing.Size(130, 21);
            this.cboProtocol.SelectedIndexChanged += new EventHandler(this.cboProtocol_SelectedIndexChanged);
            this.lbParity = NewLabel("lbParity", "Parity", 100);
            this.cboParity = new ComboBox();
            this.cboParity.Name = "cboParity";
            this.cboParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboParity.Items.AddRange(new object[] { "N81", "E81", "O81", "N82" });
            this.cboParity.Location = new System.Drawing.Point(108, 100);
            this.cboParity.Size = new System.Drawing.Size(80, 21);
            this.lbDelay = NewLabel("lbDelay", "Response Delay (ms)", 124);
            this.txtDelay = new TextBox();
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.Location = new System.Drawing.Point(108, 124);
            this.txtDelay.Size = new System.Drawing.Size(50, 20);
            this.Controls.AddRange(new Control[] { this.txtAddress, this.cboBaud, this.ckChecksum, this.cboProtocol, this.cboParity, this.txtDelay });
            this.Name = "ConfigCtrl";
            this.Size = new System.Drawing.Size(250, 148);
        }
        #endregion
    }
}
