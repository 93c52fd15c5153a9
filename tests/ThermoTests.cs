/*
 * Runs the thermocouple form through Ui.Run or opens it with Ui.Open, then checks that Set writes
 * the chosen type code to TT and that inputs, per-channel types, LED mode, counter and alarm
 * limits show back. SetType selects the type-list entry starting with a code and clicks Set. Later
 * cases check how model and firmware decide the type list length, the filter combo and the [FF]
 * per-channel entry, and that closed forms leave no handler on EventCenter's doConfigEvent.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>The thermocouple modules' form, run as the host runs it.</summary>
    public class ThermoTests
    {
        static string Channel0(Form form)
        {
            return Ui.Get<Label[]>(Ui.Get<AICtrl>(form, "ai"), "lbAI")[0].Text;
        }

        static void SetType(Form form, string code)
        {
            ComboBox types = Ui.Get<ComboBox>(form, "cboTypeCode");
            // FindIndex returns -1 when no entry starts with the code, and SelectedIndex -1 clears
            // the selection instead of choosing a type.
            types.SelectedIndex = types.Items.Cast<string>().ToList().FindIndex(t => t.StartsWith(code));
            Ui.Click(form, "btnSetting");
        }

        [Fact]
        public void SetWritesTheChosenTypeAndTheInputShowsInIt()
        {
            // 1000 degrees is past type J (0E) and within type K (0F).
            CIO io = Ui.IO("7018P", "ai=8", "fw=B305", "tt=0x0E", "aiv=1000");
            string shown = null;
            Ui.Run(new Thermo(), io, (form, tick) =>
            {
                if (tick == 1)
                    SetType(form, "[0F]");
                shown = Channel0(form);
                return tick == 5;
            });
            // After the change to type 0F, the 1000 input shows in full as +1000.000.
            Assert.Equal((short)0x0F, io.device.Get<short>("TT", 0));
            Assert.Equal("+1000.000", shown);
        }

        [Fact]
        public void A7018RModuleTypeReachesEveryChannel()
        {
            CIO io = Ui.IO("7018R", "ai=8", "fw=B402", "tt=0x0F", "aiv=100,2,3,4,5,6,7,500");
            string[] channels = null;
            Ui.Run(new Thermo(), io, (form, tick) =>
            {
                if (tick == 1)
                    SetType(form, "[10]");
                // The first four characters of each channel's type combo are its code; a single
                // distinct value means the module-wide [10] reached all eight channels.
                channels = Ui.Get<AICtrl>(form, "ai").cboChType.Select(c => c.Text.Substring(0, 4)).Distinct().ToArray();
                return tick == 4;
            });
            Assert.Equal(new[] { "[10]" }, channels);
        }

        [Fact]
        public void On7011DTheLedAndCounterWorkAndTheAlarmLimitsStayOnReopen()
        {
            CIO io = Ui.IO("7011D", "ai=1", "di=1", "do=2", "fw=B107", "tt=0x0F", "aiv=100");
            string[] pages = null, limits = null;
            string count = null;
            // The same io is opened twice; the second run only reads the counter and limits, so
            // the asserts show what the device kept.
            for (int open = 0; open < 2; open++)
                Ui.Run(new Thermo(), io, (form, tick) =>
                {
                    aiAlarmCtrl alarm = Ui.Get<aiAlarmCtrl>(form, "aiAlarm");
                    if (open == 0 && tick == 1)
                    {
                        pages = Ui.Get<TabControl>(form, "tabAIThermo").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                        // Host control is expected to write ledControl 2, and di=1 gives one
                        // count.
                        Ui.Get<RadioButton>(Ui.Get<LEDCtrl>(form, "led"), "rdoHost").Checked = true;
                        io.device.di = 1;
                        Ui.Get<TabControl>(form, "tabAIThermo").SelectedIndex = 1;
                        Ui.Get<TextBox[]>(alarm, "txtHLimit")[0].Text = "150";
                        Ui.Get<TextBox[]>(alarm, "txtLLimit")[0].Text = "50";
                        // The alarm tab, index 1, is selected before the limits 150 and 50 are
                        // set.
                        Ui.Click(alarm, "btnSetAlarm");
                    }
                    count = Ui.Get<Label[]>(Ui.Get<DICntCtrl>(form, "diCnt"), "lbCnt")[0].Text;
                    limits = new[] { Ui.Get<TextBox[]>(alarm, "txtHLimit")[0].Text, Ui.Get<TextBox[]>(alarm, "txtLLimit")[0].Text };
                    return tick == 5;
                });
            Assert.Equal(new[] { "Configuration", "AI", "Host WDT", "About" }, pages);
            Assert.Equal((short)2, io.device.Get<short>("ledControl", 0));
            Assert.Equal("1", count);
            Assert.Equal(new[] { "150", "50" }, limits);
        }

        static UI_Thermo Open(CIO io)
        {
            return Ui.Open(new UI_Thermo(io, false), "frmActivated");
        }

        [Fact]
        public void TwoFormsEachSetTheirOwnModuleAndLetGoOfTheEventsWhenClosed()
        {
            CIO first = Ui.IO("7018P", "ai=8", "fw=B305", "tt=0x0F");
            CIO second = Ui.IO("7018P", "ai=8", "fw=B305", "tt=0x0F");
            UI_Thermo form = Open(first);
            UI_Thermo other = Open(second);
            ComboBox types = Ui.Get<ComboBox>(form, "cboTypeCode");
            types.SelectedIndex = types.Items.Cast<string>().ToList().FindIndex(t => t.StartsWith("[0E]"));
            Ui.Click(form, "btnSetting");
            Assert.Equal((short)0x0E, first.device.Get<short>("TT", 0));
            Assert.StartsWith("[0E]", (string)types.SelectedItem);
            other.Close();
            form.Close();
            // Reads the private static doConfigEvent delegate by reflection; a null field means no
            // handler is attached at all.
            System.Delegate handlers = (System.Delegate)typeof(EventCenter).GetField("doConfigEvent", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            Assert.DoesNotContain(handlers == null ? new System.Delegate[0] : handlers.GetInvocationList(), d => d.Target == form || d.Target == other);
        }

        [Fact]
        public void ModelAndFirmwareDecideTheListsTheFilterAndPerChannelTypes()
        {
            UI_Thermo form = Open(Ui.IO("7018P", "ai=8", "fw=B305", "tt=0x0F"));
            // Firmware B305 lists 20 types, B300 lists 18.
            Assert.Equal(20, Ui.Get<ComboBox>(form, "cboTypeCode").Items.Count);
            form.Close();
            form = Open(Ui.IO("7018P", "ai=8", "fw=B300", "tt=0x0F"));
            Assert.Equal(18, Ui.Get<ComboBox>(form, "cboTypeCode").Items.Count);
            form.Close();

            // A Modbus 7019 has the 50/60 Hz filter only from firmware B207 on.
            foreach (string fw in new[] { "B206", "B207" })
            {
                form = Open(Ui.IO("7019R", "ai=8", "fw=" + fw, "protocol=1", "ff=2"));
                Assert.Equal(fw == "B207", Ui.Get<ComboBox>(form, "cboInputFilter").Visible);
                Assert.False(Ui.Get<ComboBox>(form, "cboTypeCode").Visible);
                form.Close();
            }

            CIO io = Ui.IO("7018R", "ai=8", "fw=B402", "tt=0xFF");
            // Channels 0 to 3 hold 0E and 4 to 7 hold 0F; with tt 0xFF the form selects the [FF]
            // entry.
            for (int ch = 0; ch < 8; ch++)
                io.device.Set("type" + ch, (byte)(ch < 4 ? 0x0E : 0x0F));
            form = Open(io);
            ComboBox types = Ui.Get<ComboBox>(form, "cboTypeCode");
            Assert.True(types.Visible);
            Assert.StartsWith("[FF]", (string)types.SelectedItem);
            form.Close();

            // Below B402 a 7018R has one type for all channels, and Set writes it without errors.
            io = Ui.IO("7018R", "ai=8", "fw=B401", "tt=0x0F");
            int errors = 0;
            EventCenter.ExceptionHandler count = (text, caption) => errors++;
            EventCenter.ExceptionEvent += count;
            form = Open(io);
            types = Ui.Get<ComboBox>(form, "cboTypeCode");
            types.SelectedIndex = types.Items.Cast<string>().ToList().FindIndex(t => t.StartsWith("[0E]"));
            Ui.Click(form, "btnSetting");
            EventCenter.ExceptionEvent -= count;
            Assert.Equal(0, errors);
            Assert.Equal((short)0x0E, io.device.Get<short>("TT", 0));
            Assert.StartsWith("[0E]", (string)types.SelectedItem);
            form.Close();
        }
    }
}
