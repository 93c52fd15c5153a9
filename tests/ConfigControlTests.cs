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
            CIO io = Ui.IO("7018", "ai=8", "tt=0x0E", "ff=0");
            ConfigCtrl config = new ConfigCtrl(io, false, true, true, false, true);
            Ui.Get<ComboBox>(config, "cboBaud").SelectedIndex = 4;
            Ui.Get<ComboBox>(config, "cboParity").SelectedIndex = 1;
            Ui.Type(config, "txtDelay", "5");
            config.SetFFBit(1, 1);
            config.SetFFBit(7, 1);
            Assert.Equal(0, config.UpdateModuleConfig(0x0F));
            Assert.Equal(0x0F, io.TT);
            Assert.Equal(0x82, io.FF);

            io.TT = io.FF = 0;
            byte tt = 0, ff = 0;
            ConfigCtrl again = new ConfigCtrl(io, false, true, true, false, true);
            again.GetConfig(ref tt, ref ff);
            Assert.Equal(0x0F, tt);
            Assert.Equal(0x82, ff);
            Assert.Equal(0x82, io.FF);
            Assert.Equal("19200", Ui.Get<ComboBox>(again, "cboBaud").Text);
            Assert.Equal("E81", Ui.Get<ComboBox>(again, "cboParity").Text);
            Assert.Equal("5", Ui.Get<TextBox>(again, "txtDelay").Text);

            // A bad address is refused and the module keeps its settings.
            Ui.Type(again, "txtAddress", "1FF");
            Assert.NotEqual(0, again.UpdateModuleConfig(0x10));
            Assert.Equal(0x0F, io.device.Get<short>("TT", 0));
        }

        [Fact]
        public void SwitchesDecideConfigurationAndReportOnlyChanges()
        {
            CIO io = Ui.IO("LC104", "di=4", "do=4", "rotary=3", "dip=0x6");
            dipSwCtrl dip = new dipSwCtrl(io, false, 294, 4, System.Drawing.Color.Red);
            ConfigCtrl config = new ConfigCtrl(io, false, false, false, true, false);
            byte[] bits = new byte[16];
            int address = 0, format = 0, type = 0;
            bool hardware = true, changed = true;
            dip.UpdateDipSwich(bits, ref address, ref hardware, ref format, ref type, ref changed);
            Assert.Equal(3 + 128 + 16, address);
            Assert.False(hardware);
            Assert.False(changed);
            Assert.True(config.UpdateZTSoftwareConfig(bits));
            Assert.True(Ui.Get<ComboBox>(config, "cboBaud").Enabled);

            dip.UpdateDipSwich(bits, ref address, ref hardware, ref format, ref type, ref changed);
            Assert.False(changed);
            io.device.dip = 0x4;
            dip.UpdateDipSwich(bits, ref address, ref hardware, ref format, ref type, ref changed);
            Assert.True(changed);
            Assert.True(hardware);
            Assert.False(config.UpdateZTSoftwareConfig(bits));
            Assert.False(Ui.Get<ComboBox>(config, "cboBaud").Enabled);
        }

        [Fact]
        public void WatchdogTimesOutWithoutHostOK()
        {
            CIO io = Ui.IO("LC131", "di=1", "do=1");
            WDTCtrl wdt = new WDTCtrl(io, false);
            Ui.Get<CheckBox>(wdt, "ckEnWDT").Checked = true;
            Ui.Type(wdt, "txtTimeout", "2");
            Ui.Click(wdt, "btnSet");
            Ui.Get<CheckBox>(wdt, "ckHostOK").Checked = true;
            for (int i = 0; i < 4; i++)
            {
                System.Threading.Thread.Sleep(100);
                wdt.UpdateWDT();
            }
            Assert.Equal("Status: Normal", Ui.Get<Label>(wdt, "lbStatus").Text);
            Ui.Get<CheckBox>(wdt, "ckHostOK").Checked = false;
            System.Threading.Thread.Sleep(300);
            wdt.UpdateWDT();
            Assert.Equal("Status: Host WDT Timeout", Ui.Get<Label>(wdt, "lbStatus").Text);
        }

        [Fact]
        public void CommentIsKeptForTheSlot()
        {
            CIO io = Ui.IO("7018", "slot=6", "remote=1");
            iniComment comment = new iniComment(io);
            Ui.Type(comment, "txtComment", "boiler room");
            comment.ToRemote();
            Assert.Equal("boiler room", Ui.Get<TextBox>(new iniComment(io), "txtComment").Text);
        }
    }
}
