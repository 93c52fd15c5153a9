using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// A column of the module's DIP switches, and what they set: the address from the rotary
    /// switch, and hardware or software configuration.
    /// </summary>
    public class dipSwCtrl : ModuleCtrl
    {
        private Color switchColor;
        private Label[] lbSwitch;
        private uint lastDip = 0;
        private byte lastRotary = 0;
        private bool readOnce = false;

        public dipSwCtrl(CIO io, bool ifOffline, int height, int switchCount, Color colour) : base(io, ifOffline)
        {
            InitializeComponent();
            switchColor = colour;
            lbSwitch = new Label[switchCount];
            int pitch = Math.Max(Math.Min(40, height / Math.Max(switchCount, 1)), 16);
            for (int i = 0; i < switchCount; i++)
            {
                lbSwitch[i] = new Label();
                lbSwitch[i].Name = "SW" + i.ToString();
                lbSwitch[i].Location = new Point(4, 4 + i * pitch);
                lbSwitch[i].Size = new Size(70, pitch - 4);
                lbSwitch[i].TextAlign = ContentAlignment.MiddleCenter;
                this.Controls.Add(lbSwitch[i]);
            }
            this.Size = new Size(78, Math.Max(height, 8 + switchCount * pitch));
            Draw(0);
        }

        /// <summary>The address base that the module's rotary switch is added to.</summary>
        private int AddressBase()
        {
            switch (gIO.module.ID)
            {
                case "LC101": return 32;
                case "LC131": return 96;
                case "LC221": return 64;
                case "LC104":
                case "SC4104":
                case "SC6104": return 128;
                case "PIR130": return 160;
            }
            return 0;
        }

        private void Draw(uint dip)
        {
            for (int i = 0; i < lbSwitch.Length; i++)
            {
                bool on = ((dip >> i) & 1) == 1;
                lbSwitch[i].BackColor = on ? switchColor : Color.White;
                lbSwitch[i].ForeColor = on ? Color.White : switchColor;
                lbSwitch[i].Text = i.ToString() + (on ? " ON" : " OFF");
            }
        }

        /// <summary>
        /// Fills dip from the module's switches and decodes them: address = rotary + the model's
        /// base (+16 with switch 2 on), hardware configuration while switch 1 is off. changed is
        /// true only when the switches differ from the last reading.
        /// </summary>
        public void UpdateDipSwich(byte[] dip, ref int address, ref bool hardwareConfig, ref int format, ref int typeCode, ref bool changed)
        {
            changed = false;
            if (OffLineFlag || gIO.isOffline)
                return;
            byte rotary = 0;
            uint bits = 0;
            CmdDebug cmd = new CmdDebug("GetDipSwitch");
            short ret = Protocol.GetDipSwitch(gIO, ref cmd, ref rotary, ref bits);
            if (ret != 0)
                return;
            Protocol.toBinary(bits, (short)Math.Min(dip.Length, lbSwitch.Length), dip);
            changed = readOnce && (bits != lastDip || rotary != lastRotary);
            readOnce = true;
            lastDip = bits;
            lastRotary = rotary;
            address = rotary + AddressBase() + (dip.Length > 2 && dip[2] == 1 ? 16 : 0);
            hardwareConfig = !(dip.Length > 1 && dip[1] == 1);
            format = gIO.FF & 0x03;
            typeCode = gIO.TT;
            Draw(bits);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "dipSwCtrl";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
