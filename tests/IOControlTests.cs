/*
 * Exercises the AI, DO, AO, alarm and CJC controls that the forms share. Each control is built
 * directly on a CIO from Ui.IO, whose SimModule holds inputs, outputs and settings. A test either
 * sets module state and calls the control's Update method to check what it shows, or sets a
 * control and clicks to check what lands in the module's settings dictionary. Expected texts
 * follow the type ranges in Var; for example, type 0x08 spans -10 to +10 V.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>The shared I/O controls, used as the forms use them, on a simulated module.</summary>
    public class IOControlTests
    {
        static string AIText(CIO io)
        {
            // Builds an AICtrl with the module's type code and one zero byte per input, refreshes
            // it once and returns channel 0's label.
            AICtrl ai = new AICtrl(io, false, false, new byte[] { (byte)io.TT }, new byte[io.module.aiCh]);
            ai.UpdateAI();
            return Ui.Get<Label[]>(ai, "lbAI")[0].Text;
        }

        [Fact]
        public void AIShowsTheInputInEachFormatAndProtocol()
        {
            // Type 0x08 is -10 ~ +10 V. So 2.5 V shows as +002.500 in engineering units and as
            // +025.000 in percent of full scale. In hex it shows as 2000, a quarter of 0x8000,
            // with the engineering value after it.
            Assert.Equal("+002.500", AIText(Ui.IO("7017", "ai=8", "tt=0x08", "ff=0", "aiv=2.5")));
            Assert.Equal("+025.000", AIText(Ui.IO("7017", "ai=8", "tt=0x08", "ff=1", "aiv=2.5")));
            Assert.Equal("2000 [+002.500]", AIText(Ui.IO("7017", "ai=8", "tt=0x08", "ff=2", "aiv=2.5")));
            // Format 3 shows ohms for a Pt100 type (0x20) reading 20.
            Assert.Equal("+107.700", AIText(Ui.IO("7015", "ai=6", "tt=0x20", "ff=3", "aiv=20")));
            // Modbus (protocol 1) scales by gMEnginSize. The span is 10, and 10 times 1000 is
            // 10000, which is under 32767, so the size stays 1000 and 2.5 becomes 02500.
            Assert.Equal("02500 [+002.500]", AIText(Ui.IO("7017", "ai=8", "tt=0x08", "ff=0", "protocol=1", "aiv=2.5")));
            // -12 lies below -10 and is shown as UnderRange. 12 lies above +10, and in hex it
            // gives 7FFF with ExceedRange.
            Assert.Equal("-0012.0 [UnderRange]", AIText(Ui.IO("7017", "ai=8", "tt=0x08", "ff=0", "aiv=-12")));
            Assert.Equal("7FFF [ExceedRange]", AIText(Ui.IO("7017", "ai=8", "tt=0x08", "ff=2", "aiv=12")));
        }

        [Fact]
        public void A7016NamesEachChannelItCanSelect()
        {
            // Firmware B103 on a two-channel 7016: each channel's radio button is expected to
            // carry its channel number.
            CIO io = Ui.IO("7016", "ai=2", "tt=0x08", "fw=B103");
            AICtrl ai = new AICtrl(io, false, false, new byte[] { 0x08 }, new byte[2]);
            RadioButton[] channels = Ui.Get<RadioButton[]>(ai, "rdoCh");
            Assert.Equal(new[] { "CH:00", "CH:01" }, new[] { channels[0].Text, channels[1].Text });
        }

        [Fact]
        public void DOUpdateReadsAnAutoConfiguredModuleAndALockOnAnyChannelHoldsTheSetButtons()
        {
            // With autoConfig=1, a device output of 6 (bits 1 and 2) is expected to check box 1
            // after UpdateDO.
            CIO io = Ui.IO("7067", "do=4", "autoConfig=1");
            DOCtrl dio = new DOCtrl(io, false);
            io.device.Set("do", 6u);
            dio.UpdateDO();
            Assert.True(Ui.Get<CheckBox[]>(dio, "btnDO")[1].Checked);

            dio = new DOCtrl(Ui.IO("7067", "do=4"), false);
            // A lock on channel 0 alone is expected to disable both the power-on and safe value
            // buttons.
            dio.EnableAlarmLock(new byte[] { 1, 0, 0, 0 });
            dio.UpdateDO();
            Assert.False(Ui.Get<Button>(dio, "btnPowerOn").Enabled);
            Assert.False(Ui.Get<Button>(dio, "btnSafeValue").Enabled);
        }

        [Fact]
        public void DOClickWritesTheBitAndUpdateShowsTheModule()
        {
            CIO io = Ui.IO("7046", "do=16");
            DOCtrl dio = new DOCtrl(io, false);
            CheckBox[] boxes = Ui.Get<CheckBox[]>(dio, "btnDO");
            // Checking box 3 and calling its handler writes 1 << 3 = 8 to the module.
            boxes[3].Checked = true;
            Ui.Call(dio, "DOButtonHandler", boxes[3], EventArgs.Empty);
            Assert.Equal(8u, io.device.Get<uint>("do", 0));

            // 5 sets bits 0 and 2. Bit 3, written by the click, is gone, so UpdateDO is expected
            // to clear box 3.
            io.device.Set("do", 5u);
            dio.UpdateDO();
            Assert.True(boxes[0].Checked && boxes[2].Checked);
            Assert.False(boxes[3].Checked);
        }

        [Fact]
        public void AOOutputIsReadBack()
        {
            // Type 0x33 is -10 ~ +10 V. -2.5 set on channel 1 is stored as ao1 and read back with
            // two integer digits as -02.500.
            CIO io = Ui.IO("7024", "ao=4", "tt=0x33", "ff=0");
            AOCtrl ao = new AOCtrl(io, false, false, new byte[] { 0x33 });
            Ui.Get<TextBox[]>(ao, "txtOutput")[1].Text = "-2.5";
            Ui.Get<Button[]>(ao, "btnAO")[1].PerformClick();
            Assert.Equal(-2.5f, io.device.Get<float>("ao1", 0));
            ao.UpdateAO();
            Assert.Equal("-02.500", Ui.Get<Label[]>(ao, "lbAOReadBack")[1].Text);
        }

        [Fact]
        public void A12BitBipolarHexOutputAndA7021PowerOnValueReachTheModule()
        {
            // Format 2 is hex and type 0x03 is ±500 mV. With the engineering box checked, -5 is
            // expected in the module as -5, checked to one decimal.
            CIO io = Ui.IO("7021A", "ao=1", "tt=0x03", "ff=2");
            AOCtrl ao = new AOCtrl(io, false, false, new byte[] { 0x03 });
            Ui.Get<CheckBox>(ao, "ckAsEngineer").Checked = true;
            Ui.Get<TextBox[]>(ao, "txtOutput")[0].Text = "-5";
            Ui.Get<Button[]>(ao, "btnAO")[0].PerformClick();
            Assert.Equal(-5f, io.device.Get<float>("ao0", 0), 1);

            // A 7021 with type 0x32 (0 ~ +10 V) and a power-on value of 4 already in the module.
            // With the power-on radio checked, the value label is expected to show 04.000.
            io = Ui.IO("7021", "ao=1", "tt=0x32", "ff=0");
            io.device.Set("aoPowerOn0", 4f);
            ao = new AOCtrl(io, false, false, new byte[] { 0x32 });
            Ui.Get<RadioButton>(ao, "rdoPO").Checked = true;
            ao.UpdateAO();
            Assert.Equal("04.000", Ui.Get<Label[]>(ao, "lbAOVal")[0].Text);
        }

        [Fact]
        public void AlarmLimitsAreWrittenAndALatchHoldsUntilCleared()
        {
            CIO io = Ui.IO("7012", "ai=1", "do=2", "tt=0x08", "aiv=1");
            aiAlarmCtrl alarm = new aiAlarmCtrl(io, false, new byte[] { 0x08 });
            // Alarm mode index 2, with limits +5 and -5 on channel 0 of a ±10 V input. The high
            // limit text is expected to keep 5 after the set.
            Ui.Get<ComboBox[]>(alarm, "cboAlarmMode")[0].SelectedIndex = 2;
            Ui.Get<TextBox[]>(alarm, "txtHLimit")[0].Text = "5";
            Ui.Get<TextBox[]>(alarm, "txtLLimit")[0].Text = "-5";
            Ui.Click(alarm, "btnSetAlarm");
            Assert.Equal("5", Ui.Get<TextBox[]>(alarm, "txtHLimit")[0].Text);
            Assert.Equal((short)2, io.device.Get<short>("alarmMode", 0));

            DOAlarmCtrl dos = new DOAlarmCtrl(io, false, 1);
            // 7 crosses the high limit of 5. Back at 1, the high alarm label is expected to stay
            // red until the latch is cleared.
            io.device.ai[0] = 7;
            dos.UpdateAlarmDO(null);
            io.device.ai[0] = 1;
            dos.UpdateAlarmDO(null);
            Assert.Equal(System.Drawing.Color.Red, Ui.Get<Label[]>(dos, "lbHiAlarmDO")[0].BackColor);
            Ui.Get<Button[]>(dos, "btnClearLatch")[0].PerformClick();
            dos.UpdateAlarmDO(null);
            Assert.NotEqual(System.Drawing.Color.Red, Ui.Get<Label[]>(dos, "lbHiAlarmDO")[0].BackColor);
        }

        [Fact]
        public void AlarmSettingsReadWhileTheModuleDidNotAnswerAreNotWrittenBack()
        {
            CIO io = Ui.IO("7012", "ai=1", "do=2", "tt=0x08");
            // The alarm control is built while the module is muted, so every protocol call fails
            // with 1. After unmuting, a high limit of 5 is expected to reach hi-1.
            io.device.mute = true;
            aiAlarmCtrl alarm = new aiAlarmCtrl(io, false, new byte[] { 0x08 });
            io.device.mute = false;
            Ui.Get<TextBox[]>(alarm, "txtHLimit")[0].Text = "5";
            Ui.Click(alarm, "btnSetAlarm");
            Assert.Equal(5f, io.device.Get<float>("hi-1", 0));

            // The power-on view is read once while the module answers and once while it is muted.
            // Then the DO view is shown and power-on is clicked. aiSafe is expected to still hold
            // 2.
            io.device.Set("aiPowerOn", (ushort)1);
            io.device.Set("aiSafe", (ushort)2);
            DOAlarmCtrl dos = new DOAlarmCtrl(io, false, 1);
            Ui.Get<RadioButton>(dos, "rdo_PO").Checked = true;
            dos.UpdateAlarmDO(null);
            io.device.mute = true;
            dos.UpdateAlarmDO(null);
            io.device.mute = false;
            Ui.Get<RadioButton>(dos, "rdo_DO").Checked = true;
            dos.UpdateAlarmDO(null);
            Ui.Click(dos, "btnPowerOn");
            Assert.Equal((ushort)2, io.device.Get<ushort>("aiSafe", 0));
        }

        [Fact]
        public void CJCOffsetStepsAndStopsAtItsBound()
        {
            CIO io = Ui.IO("7018", "ai=8", "tt=0x0E");
            ChCJCCtrl cjc = new ChCJCCtrl(io, false);
            cjc.UpdateCHCJCEnable(false, new byte[] { 0x0E });
            Ui.Get<Button[]>(cjc, "upCJC")[2].PerformClick();
            // One up step adds 0.1 to channel 2's offset.
            Assert.Equal(0.1f, io.device.Get<float>("cjc2", 0), 3);
            // 39.95 + 0.1 would pass 40, so both the offset and its text are expected to stop at
            // 40.
            Ui.Get<TextBox[]>(cjc, "txtCHCJC")[2].Text = "39.95";
            Ui.Get<Button[]>(cjc, "upCJC")[2].PerformClick();
            Assert.Equal(40f, io.device.Get<float>("cjc2", 0), 3);
            Assert.Equal("40.00", Ui.Get<TextBox[]>(cjc, "txtCHCJC")[2].Text.TrimStart('+'));
        }
    }
}
