/*
 * Drives the lighting-module form through Ui.Run against simulated modules built by Ui.IO. Each
 * callback acts on tick 1, reads controls back on the following ticks and returns true to end the
 * run, after which the test checks what reached the simulated device. Cases set controls, click
 * Set, and compare device fields, tab captions and label texts per model. The last case builds the
 * counter, latch and alarm controls directly with no form and calls their update methods by hand.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>The lighting-control modules' form, run as the host runs it.</summary>
    public class LightingTests
    {
        /// <summary>
        /// Reads the captions of the tabAI pages in display order; the page set differs per model,
        /// as the LC104, LC101 and LC131 cases show.
        /// </summary>
        static string[] Pages(Form form)
        {
            return Ui.Get<TabControl>(form, "tabAI").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
        }

        [Fact]
        public void LC104SetWritesItsSettingsAndShowsThemBack()
        {
            CIO io = Ui.IO("LC104", "ai=1", "di=4", "do=4", "tt=0x20", "aiv=23.5", "dip=2");
            string[] pages = null, bits = null;
            string delay = null;
            int connection = -1;
            bool fahrenheit = false;
            // All input happens on tick 1; later ticks only read controls, so the values captured
            // on tick 3 are what the form shows after it has polled the device.
            Ui.Run(new LC_IO(), io, (form, tick) =>
            {
                if (tick == 1)
                {
                    pages = Pages(form);
                    Ui.Type(form, "txtOnDelay", "500");
                    Ui.Get<ComboBox>(form, "cboDIConnect").SelectedIndex = 3;
                    Ui.Get<RadioButton>(form, "rdoF").Checked = true;
                    Ui.Click(form, "btnSetting");
                    // The device's onDelay is changed behind the form; the assert on delay below
                    // expects the text box to keep the typed 500, not to show this 300.
                    io.device.Set("onDelay", (short)300);
                    TemperOffsetCtrl temper = Ui.Get<TemperOffsetCtrl>(form, "temper");
                    // Calls the private step handler with the first step button as sender, which
                    // the test expects to write 0.1 to temperOffset0.
                    Ui.Call(temper, "btnStep_Click", Ui.Get<Button[][]>(temper, "btnStep")[0][0], System.EventArgs.Empty);
                }
                bits = Enumerable.Range(0, 4).Select(i => Ui.Get<Label>(form, "lbBit" + i).Text).ToArray();
                delay = Ui.Get<TextBox>(form, "txtOnDelay").Text;
                connection = Ui.Get<ComboBox>(form, "cboDIConnect").SelectedIndex;
                fahrenheit = Ui.Get<RadioButton>(form, "rdoF").Checked;
                return tick == 3;
            });
            Assert.Equal(new[] { "Configuration", "I/O Status", "Host WDT", "About" }, pages);
            // ComboBox index 3 arrives as diConnection 3, and the Fahrenheit radio button as
            // displayFormat 1.
            Assert.Equal((short)3, io.device.Get<short>("diConnection", 0));
            Assert.Equal((short)1, io.device.Get<short>("displayFormat", 0));
            Assert.Equal("500", delay);
            Assert.Equal(3, connection);
            Assert.True(fahrenheit);
            Assert.Equal(0.1f, io.device.Get<float>("temperOffset0", 0));
            // Switch bit i shows on label 3-i: bit 1 (software configuration) on lbBit2.
            Assert.Equal(new[] { "INIT False", "AA = Base", "Software Configure", "Modbus RTU" }, bits);
        }

        [Fact]
        public void LC101SetWritesTheDIConnectionAndDelay()
        {
            CIO io = Ui.IO("LC101", "di=1", "do=1", "dip=2", "debug=1");
            string[] pages = null;
            // logPath is static, so this redirects logging for later forms in the process; the old
            // log is deleted so the Contains check below sees only this run's lines.
            Document.logPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lannotra_log");
            string log = System.IO.Path.Combine(Document.logPath, "LC101.log");
            System.IO.File.Delete(log);
            Ui.Run(new LC_IO(), io, (form, tick) =>
            {
                // Tick 1 enables logging and sends the settings; tick 2 saves the event log, which
                // the check on LC101.log relies on.
                if (tick == 1)
                {
                    pages = Pages(form);
                    Ui.Get<CheckBox>(form, "ckLogOption").Checked = true;
                    Ui.Get<CheckBox>(form, "ckDIConnection").Checked = true;
                    Ui.Type(form, "txtOnDelay", "200");
                    Ui.Click(form, "btnSetting");
                }
                else
                    Ui.Call(form, "btnSaveEvent_Click", null, System.EventArgs.Empty);
                return tick == 2;
            });
            // The log line pairs the command sent for a 200 delay with the module's reply.
            Assert.Contains(System.IO.File.ReadAllLines(log), line => line.EndsWith("SetONDelayTime==>$01OD200 -> !01"));
            Assert.Equal(new[] { "Configuration", "DI", "DO", "Event Log", "About" }, pages);
            Assert.Equal((short)1, io.device.Get<short>("diConnection", 0));
            Assert.Equal((short)200, io.device.Get<short>("onDelay", 0));
        }

        [Fact]
        public void LC131CountsLatchesAndLocksItsOutputOnAlarm()
        {
            CIO io = Ui.IO("LC131", "di=3", "do=1", "dip=2");
            string[] pages = null;
            string count = null;
            bool locked = false, latchedHigh = false, latchedLow = false;
            Ui.Run(new LC_IO(), io, (form, tick) =>
            {
                if (tick == 1)
                {
                    pages = Pages(form);
                    // Bit 1 goes 0 to 1, 1 to 0, 0 to 1: two rising edges give the count "2" on
                    // channel 1, and having been both low and high lights both of its latch lamps
                    // (latch[0] low, latch[1] high).
                    io.device.di = 2;
                    io.device.di = 0;
                    io.device.di = 2;
                    // Arming channel 1's alarm while its input is high is expected to disable the
                    // first DO button, which the test reads as locked.
                    Ui.Get<CheckBox[]>(Ui.Get<DIAlarmCtrl>(form, "diAlm"), "ckAlarm")[1].Checked = true;
                    Ui.Click(form, "btnSetting");
                }
                count = Ui.Get<Label[]>(Ui.Get<DICntCtrl>(form, "diCnt"), "lbCnt")[1].Text;
                Label[][] latch = Ui.Get<Label[][]>(Ui.Get<DILatchCtrl>(form, "diLatch"), "lbLatched");
                latchedLow = latch[0][1].BackColor == System.Drawing.Color.Lime;
                latchedHigh = latch[1][1].BackColor == System.Drawing.Color.Lime;
                locked = !Ui.Get<CheckBox[]>(Ui.Get<DOCtrl>(form, "doCtl"), "btnDO")[0].Enabled;
                return tick == 6;
            });
            Assert.Equal(new[] { "Configuration", "DI", "DO", "Host WDT", "About" }, pages);
            Assert.Equal("2", count);
            Assert.True(latchedHigh && latchedLow);
            Assert.True(locked);
            Assert.Equal(0x40, io.device.Get<short>("TT", 0));
        }

        [Fact]
        public void PIR130PlacesItsOutputsBelowItsInput()
        {
            CIO io = Ui.IO("PIR130", "ai=1", "do=1", "tt=0x20", "aiv=21");
            bool below = false;
            Ui.Run(new LC_IO(), io, (form, tick) =>
            {
                below = Ui.Get<DOCtrl>(form, "doCtl").Top >= Ui.Get<AICtrl>(form, "ai").Bottom;
                return true;
            });
            Assert.True(below);
        }

        [Fact]
        public void CountersAndLatchesClearAndAnAlarmLocksNothingWhileItsInputIsOff()
        {
            CIO io = Ui.IO("LC131", "di=2", "do=2");
            DICntCtrl counter = new DICntCtrl(io, false, false);
            DILatchCtrl latch = new DILatchCtrl(io, false);
            DIAlarmCtrl alarm = new DIAlarmCtrl(io, false);
            // di 3 then 1: bit 0 rises once and stays high, bit 1 rises once and falls, so both
            // channels count 1; clearing channel 0 leaves {"0", "1"}.
            io.device.di = 3;
            io.device.di = 1;
            counter.UpdateCnt();
            Label[] counts = Ui.Get<Label[]>(counter, "lbCnt");
            Ui.Call(counter, "btnClear_Click", Ui.Get<Button[]>(counter, "btnClear")[0], System.EventArgs.Empty);
            Assert.Equal(new[] { "0", "1" }, counts.Select(l => l.Text));

            latch.UpdateDILatch();
            Label[][] lamps = Ui.Get<Label[][]>(latch, "lbLatched");
            // lamps[1][0] is channel 0's high latch, lit by di=3 and expected dark after the
            // clear.
            Ui.Call(latch, "btnClearLatch_Click", null, System.EventArgs.Empty);
            Assert.NotEqual(System.Drawing.Color.Lime, lamps[1][0].BackColor);

            Assert.Equal(new byte[] { 0, 0 }, alarm.UpdateAlarmStatus());
            Ui.Get<CheckBox[]>(alarm, "ckAlarm")[1].Checked = true;
            // Checking channel 1's box sets bit 1 of diAlarm, 1 << 1 = 2; with di now 1, bit 1 is
            // off, so the status stays {0, 0}.
            Assert.Equal(2u, io.device.Get<uint>("diAlarm", 0));
            Assert.Equal(new byte[] { 0, 0 }, alarm.UpdateAlarmStatus());

            // Offline nothing is read and nothing is locked.
            Assert.Equal(new byte[] { 0, 0 }, new DIAlarmCtrl(io, true).UpdateAlarmStatus());
        }
    }
}
