/*
 * Drives the shared configuration controls (ConfigCtrl, dipSwCtrl, iniComment) and the forms that
 * host them against simulated modules built by Ui.IO. Each test checks that what a control writes
 * is what the module or a reopened form gives back. A test builds its own CIO, then sets control
 * values or clicks buttons through the Ui helpers. It then asserts on the CIO, on its SimModule
 * settings or on the controls of a second instance opened on the same CIO. Ui.Run hands each
 * callback a form and a tick, and every callback here returns true.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>The shared configuration controls' rules.</summary>
    public class ConfigControlTests
    {
        [Fact]
        public void WrittenSettingsComeBackWithThePendingFormatBits()
        {
            // A 7018 with 8 inputs, type 0x0E (Type J Thermocouple in Var) and format 0.
            CIO io = Ui.IO("7018", "ai=8", "tt=0x0E", "ff=0");
            ConfigCtrl config = new ConfigCtrl(io, false, true, true, false, true);
            Ui.Get<ComboBox>(config, "cboBaud").SelectedIndex = 4;
            Ui.Get<ComboBox>(config, "cboParity").SelectedIndex = 1;
            Ui.Type(config, "txtDelay", "5");
            // Bits 1 and 7 of the format byte are set: 0x02 | 0x80 = 0x82, the value expected on
            // the CIO after the write.
            config.SetFFBit(1, 1);
            config.SetFFBit(7, 1);
            // UpdateModuleConfig gets the new type 0x0F (Type K). It is expected to return 0 and
            // to leave both that type and the pending format bits on the CIO.
            Assert.Equal(0, config.UpdateModuleConfig(0x0F));
            Assert.Equal(0x0F, io.TT);
            Assert.Equal(0x82, io.FF);

            // The CIO's copies are cleared, so the asserts below show that a new ConfigCtrl
            // restores type, format, baud, parity and delay by itself instead of finding them
            // still in memory.
            io.TT = io.FF = 0;
            ConfigCtrl again = new ConfigCtrl(io, false, true, true, false, true);
            Assert.Equal(0x0F, io.TT);
            Assert.Equal(0x82, io.FF);
            // Baud index 4 and parity index 1, chosen above, are expected to read back as 19200
            // and E81.
            Assert.Equal("19200", Ui.Get<ComboBox>(again, "cboBaud").Text);
            Assert.Equal("E81", Ui.Get<ComboBox>(again, "cboParity").Text);
            Assert.Equal("5", Ui.Get<TextBox>(again, "txtDelay").Text);
        }

        [Fact]
        public void WhatTheRemotePanelStoresComesBackWhenTheFormOpensAgain()
        {
            // A remote LC101 in slot 5. The first run changes address, delay, protocol and baud
            // and sets them. The second run opens a new LC_IO on the same CIO and only reads the
            // controls.
            CIO io = Ui.IO("LC101", "di=1", "do=1", "div=1", "dip=2", "slot=5", "remote=1");
            Ui.Run(new LC_IO(), io, (form, tick) =>
            {
                ConfigCtrl config = Ui.Get<ConfigCtrl>(form, "ioConfig");
                Ui.Type(config, "txtAddress", "05");
                Ui.Type(config, "txtDelay", "12");
                Ui.Get<ComboBox>(config, "cboProtocol").SelectedIndex = 1;
                Ui.Get<ComboBox>(config, "cboBaud").SelectedIndex = 5;
                Ui.Click(form, "btnSetting");
                return true;
            });
            string[] shown = null;
            Ui.Run(new LC_IO(), io, (form, tick) =>
            {
                ConfigCtrl config = Ui.Get<ConfigCtrl>(form, "ioConfig");
                // Reads the text of each control in the same order as the expected array.
                shown = new[] { "txtAddress", "txtDelay", "cboProtocol", "cboBaud" }.Select(c => Ui.Get<Control>(config, c).Text).ToArray();
                return true;
            });
            Assert.Equal(new[] { "05", "12", "Modbus RTU", "38400" }, shown);
        }

        [Fact]
        public void AfterAProtocolChangeTheFormatShownAndWrittenIsTheModules()
        {
            // A 7018P with firmware B305 (Utility.ToFirmware gives 0xB305) and Type K inputs
            // reading 100.
            CIO io = Ui.IO("7018P", "ai=8", "fw=B305", "tt=0x0F", "aiv=100");
            string format = null;
            Ui.Run(new Thermo(), io, (form, tick) =>
            {
                // The first click sets protocol index 1. The format combo is read right after it,
                // before the format itself is changed.
                Ui.Get<ComboBox>(Ui.Get<ConfigCtrl>(form, "ioConfig"), "cboProtocol").SelectedIndex = 1;
                Ui.Click(form, "btnSetting");
                format = Ui.Get<ComboBox>(form, "cboDataFormat").Text;
                Ui.Get<ComboBox>(form, "cboDataFormat").SelectedIndex = 2;
                Ui.Click(form, "btnSetting");
                return true;
            });
            // After the protocol switch the combo shows Engineering Unit. Format index 2, set with
            // the second click, is expected to be stored as FF 2, beside protocol 1.
            Assert.Equal("Engineering Unit", format);
            Assert.Equal((short)1, io.device.Get<short>("protocol", 0));
            Assert.Equal((short)2, io.device.Get<short>("FF", 0));

            // A remote module's list follows its new remote protocol, as the format handler does.
            io = Ui.IO("7018P", "ai=8", "fw=B305", "tt=0x0F", "slot=9", "remote=1");
            string[] formats = null;
            Ui.Run(new Thermo(), io, (form, tick) =>
            {
                Ui.Get<ComboBox>(Ui.Get<ConfigCtrl>(form, "ioConfig"), "cboProtocol").SelectedIndex = 1;
                // Only the item list is read here and no set is clicked, so any change in the list
                // comes from the protocol selection alone.
                formats = Ui.Get<ComboBox>(form, "cboDataFormat").Items.Cast<string>().ToArray();
                return true;
            });
            Assert.Equal(new[] { "2's Complement HEX", "Engineering Unit" }, formats);
        }

        [Fact]
        public void RemoteRu87KModulesLoadAndSetWithoutACommentControl()
        {
            int errors = 0;
            // Counts every exception the host reports while both remote ru87K forms load and set.
            EventCenter.ExceptionHandler count = (text, caption) => errors++;
            EventCenter.ExceptionEvent += count;
            frm_LC lc = Ui.Open(new frm_LC(Ui.IO("LC101", "di=1", "do=1", "dip=2", "slot=7", "remote=1", "ru87K=1"), false), "frmActivated");
            Ui.Click(lc, "btnSetting");
            lc.Close();
            CIO io = Ui.IO("7018P", "ai=8", "fw=B305", "tt=0x0F", "slot=8", "remote=1", "ru87K=1");
            UI_Thermo thermo = Ui.Open(new UI_Thermo(io, false), "frmActivated");
            string type = (string)Ui.Get<ComboBox>(thermo, "cboTypeCode").SelectedItem;
            Ui.Click(thermo, "btnSetting");
            thermo.Close();
            // The handler is removed before the asserts, so it is gone even when an assert fails.
            EventCenter.ExceptionEvent -= count;
            Assert.Equal(0, errors);
            // The selected type item is expected to begin with the module's type code 0x0F in
            // brackets.
            Assert.StartsWith("[0F]", type);
        }

        [Fact]
        public void SwitchesDecideConfigurationAndReportOnlyChanges()
        {
            // An LC104 with rotary switch 3 and DIP switches 1 and 2 on (0x6).
            CIO io = Ui.IO("LC104", "di=4", "do=4", "rotary=3", "dip=0x6");
            dipSwCtrl dip = new dipSwCtrl(io, false, 294, 4, System.Drawing.Color.Red);
            ConfigCtrl config = new ConfigCtrl(io, false, false, false, true, false);
            byte[] bits = new byte[16];
            int address = 0, format = 0, type = 0;
            bool hardware = true, changed = true;
            // First read: the expected address is 147 (3 + 128 + 16), with software configuration
            // (hardware false) and no change reported.
            dip.UpdateDipSwich(bits, ref address, ref hardware, ref format, ref type, ref changed);
            Assert.Equal(3 + 128 + 16, address);
            Assert.False(hardware);
            Assert.False(changed);
            // With hardware false, UpdateZTSoftwareConfig is expected to return true and to leave
            // the baud combo enabled.
            Assert.True(config.UpdateZTSoftwareConfig(bits));
            Assert.True(Ui.Get<ComboBox>(config, "cboBaud").Enabled);

            // Reading the same switches again reports no change.
            dip.UpdateDipSwich(bits, ref address, ref hardware, ref format, ref type, ref changed);
            Assert.False(changed);
            // Turning DIP switch 1 off (0x6 to 0x4) is expected to report a change and to switch
            // to hardware configuration. UpdateZTSoftwareConfig then returns false and the baud
            // combo is disabled.
            io.device.dip = 0x4;
            dip.UpdateDipSwich(bits, ref address, ref hardware, ref format, ref type, ref changed);
            Assert.True(changed);
            Assert.True(hardware);
            Assert.False(config.UpdateZTSoftwareConfig(bits));
            Assert.False(Ui.Get<ComboBox>(config, "cboBaud").Enabled);
        }

        [Fact]
        public void CommentIsKeptForTheSlot()
        {
            // A remote 7018 in slot 6. A second iniComment on the same CIO is expected to show the
            // text saved by ToRemote.
            CIO io = Ui.IO("7018", "slot=6", "remote=1");
            iniComment comment = new iniComment(io);
            Ui.Type(comment, "txtComment", "boiler room");
            comment.ToRemote();
            Assert.Equal("boiler room", Ui.Get<TextBox>(new iniComment(io), "txtComment").Text);
        }
    }
}
