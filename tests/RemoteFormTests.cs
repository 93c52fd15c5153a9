/*
 * Runs the 8K controller forms through Ui.Run or opens them with Ui.Open, then checks which device
 * fields Set and the front-panel controls write, and how model name and firmware change the
 * visible controls. Ui.Dismissing returns the texts of the message boxes closed during its action,
 * so an empty result means none appeared. Error events are counted through
 * EventCenter.ExceptionEvent and unsubscribed before asserting, so the counter does not leak into
 * later tests.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>The 8K controller forms, run as the host runs them.</summary>
    public class RemoteFormTests
    {
        [Fact]
        public void FrontPanelShowsTheTrackBarValueAndTheLedBack()
        {
            CIO io = Ui.IO("8841", "fw=B000", "debug=1");
            string shown = null;
            Color led = Color.Empty;
            Image key = null;
            Ui.Run(new DCON_8K(), io, (form, tick) =>
            {
                if (tick == 1)
                {
                    key = Ui.Get<PictureBox>(form, "pMode").Image;
                    // Track bar value 42 reaches userDisplay as the five-digit "00042".
                    Ui.Get<TrackBar>(form, "tkSg7").Value = 42;
                    // Clicking LED 2 sets ledMode and led2 to 1 and turns the button green on a
                    // later pass.
                    Ui.Click(form, "btnL2");
                    Ui.Get<ComboBox>(Ui.Get<ConfigCtrl>(form, "ioConfig"), "cboProtocol").SelectedIndex = 1;
                    Ui.Click(form, "btnSetting");
                }
                led = Ui.Get<Button>(form, "btnL2").BackColor;
                shown = io.device.Get<string>("userDisplay", null);
                return tick == 4;
            });
            Assert.Equal("00042", shown);
            Assert.Equal((short)1, io.device.Get<short>("protocol", 0));
            Assert.Equal((short)1, io.device.Get<short>("ledMode", 0));
            Assert.Equal((short)1, io.device.Get<short>("led2", 0));
            Assert.Equal(Color.Green, led);
            // Each pass draws the key anew and releases the image it replaces.
            Assert.Throws<ArgumentException>(() => key.Width);
        }

        static frmRemote_8K Open8K(CIO io)
        {
            return Ui.Open(new frmRemote_8K(io, false), "activated");
        }

        [Fact]
        public void ModelAndFirmwareDecideTheComPorts()
        {
            CIO io = Ui.IO("8831", "fw=A500");
            frmRemote_8K form = Open8K(io);
            // An 8831 on A500 shows the COM panel with COM4 but without COM2.
            Assert.True(Ui.Get<Panel>(form, "pnCOM").Visible);
            Assert.False(Ui.Get<ComboBox>(form, "cboCOM2").Visible);
            Assert.True(Ui.Get<ComboBox>(form, "cboCOM4").Visible);
            Ui.Get<ComboBox>(form, "cboCOM4").SelectedIndex = 1;
            // Changing COM4 and clicking btnVxComm gives exactly one message; reopening on the
            // same io shows index 1, so the choice was written to the device.
            Assert.Equal(new[] { "COM Port Configurations have been changed!" }, Ui.Dismissing(() => Ui.Click(form, "btnVxComm")));
            form.Close();
            form = Open8K(io);
            Assert.Equal(1, Ui.Get<ComboBox>(form, "cboCOM4").SelectedIndex);
            form.Close();

            // 8410 and 8KE4 hide the panel on A500, and an 8841 hides it on A400; the iP-8841
            // shows COM2 starting at index 0.
            foreach (string id in new[] { "8410", "8KE4" })
            {
                form = Open8K(Ui.IO(id, "fw=A500"));
                Assert.False(Ui.Get<Panel>(form, "pnCOM").Visible);
                form.Close();
            }
            form = Open8K(Ui.IO("8841", "fw=A400"));
            Assert.False(Ui.Get<Panel>(form, "pnCOM").Visible);
            form.Close();
            form = Open8K(Ui.IO("iP-8841", "fw=A500"));
            Assert.Equal(0, Ui.Get<ComboBox>(form, "cboCOM2").SelectedIndex);
            form.Close();
        }

        [Fact]
        public void AIFormSetWritesTheConfigurationAndAnInputPastItsLimitRaisesTheAlarm()
        {
            CIO io = Ui.IO("8017R", "ai=8", "fw=B202", "tt=0x08", "aiv=5,-4");
            string[] alarms = null;
            Ui.Run(new DCON_8KAI(), io, (form, tick) =>
            {
                if (tick == 1)
                {
                    ComboBox types = Ui.Get<ComboBox>(form, "cboTypeCode");
                    // Picks the entry whose text starts with [0A]; Set writes 0x0A to TT, and with
                    // the three combos below at index 1 FF becomes 0xA1.
                    types.SelectedIndex = types.Items.Cast<string>().ToList().FindIndex(t => t.StartsWith("[0A]"));
                    Ui.Get<ComboBox>(form, "cboDataFormat").SelectedIndex = 1;
                    Ui.Get<ComboBox>(form, "cboFastMode").SelectedIndex = 1;
                    Ui.Get<ComboBox>(form, "cboInputFilter").SelectedIndex = 1;
                    Ui.Click(form, "btnSetting");
                }
                alarms = Ui.Get<Label[]>(Ui.Get<alarm8KCtrl>(form, "alarm"), "lbStatus").Select(l => l.Text).ToArray();
                // Eight ticks give the alarm control passes to judge inputs 5 and -4 against the
                // new type.
                return tick == 8;
            });
            Assert.Equal((short)0x0A, io.device.Get<short>("TT", 0));
            Assert.Equal((short)0xA1, io.device.Get<short>("FF", 0));
            // Type 0A is +/-1 V: in % of span too, 5 V is past the high limit, -4 V past the low one.
            Assert.Equal(new[] { "High", "Low", "OK" }, alarms.Take(3));
        }

        [Fact]
        public void AIFormBranchesForThe8017ZAndPacModules()
        {
            CIO io = Ui.IO("8017Z", "ai=10", "se=1", "tt=0x08");
            frmRemote8KAI form = null;
            // Opening an 8017Z raises no message box, and with ai=10 and se=1 the module ends up
            // with aiCh 20.
            Assert.Empty(Ui.Dismissing(() => form = Ui.Open(new frmRemote8KAI(io, false), "activated")));
            Assert.Equal(20, io.module.aiCh);
            Assert.False(Ui.Get<ComboBox>(form, "cboTypeCode").Visible);
            Ui.Get<ComboBox>(form, "cboDataFormat").SelectedIndex = 1;
            Ui.Click(form, "btnSetting");
            // With the type combo hidden, data format index 1 alone gives FF 1.
            Assert.Equal((short)1, io.device.Get<short>("FF", 0));
            form.Close();

            // A PAC module without debugging: no event page to remove twice, and no filter.
            int errors = 0;
            EventCenter.ExceptionHandler count = (text, caption) => errors++;
            EventCenter.ExceptionEvent += count;
            form = Ui.Open(new frmRemote8KAI(Ui.IO("9017", "ai=8", "type=2", "tt=5"), false), "activated");
            EventCenter.ExceptionEvent -= count;
            // Zero exception events while opening the 9017 means its tabs were built without
            // error; its pages are only AI, DO/Alarm and About.
            Assert.Equal(0, errors);
            Assert.Equal(new[] { "AI", "DO/Alarm", "About" }, Ui.Get<TabControl>(form, "tabAI").TabPages.Cast<TabPage>().Select(p => p.Text));
            form.Close();
        }

        [Fact]
        public void AlarmLimitsFollowTheTypeAndDisabledChannelsStayGrey()
        {
            CIO io = Ui.IO("8017", "ai=2", "ff=1");
            alarm8KCtrl alarm = new alarm8KCtrl(io);
            Label[] lamps = Ui.Get<Label[]>(alarm, "lbStatus");
            TextBox[] high = Ui.Get<TextBox[]>(alarm, "txtHigh");
            // % of span: 0x7000 of the +/-10 V type 08 is 8.75 V, past a 5 V limit.
            alarm.UpdateAlarmStatus(new float[] { 87.5f, 0 }, new short[] { 0x7000, 0 }, new byte[] { 0x08 }, new byte[] { 1, 0 });
            // The high limit becomes 5 between two identical calls, so the second call judges 8.75
            // V against it and shows High.
            high[0].Text = "5";
            alarm.UpdateAlarmStatus(new float[] { 87.5f, 0 }, new short[] { 0x7000, 0 }, new byte[] { 0x08 }, new byte[] { 1, 0 });
            Assert.Equal("High", lamps[0].Text);
            // Channel 1's enable byte is 0, so its lamp stays grey.
            Assert.Equal(System.Drawing.Color.Gray, lamps[1].BackColor);
            // Giving channel 0 type 0A rewrites its high-limit text to "1".
            alarm.UpdateAlarmStatus(new float[] { 87.5f, 0 }, new short[] { 0x7000, 0 }, new byte[] { 0x0A, 0x0A }, new byte[] { 1, 0 });
            Assert.Equal("1", high[0].Text);
        }
    }
}
