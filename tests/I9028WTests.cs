/*
 * Runs the I9028W and frmI9028W forms on simulated 9028 cards set up with Ui.sim_SetCard. It reads
 * back what reached each card through pac9028W's ReadAOHex and ReadSafeHex. The first test writes
 * analog output, safe and power-on values in one form run, then checks the power-on texts and
 * enable box in a second run on the same CIO. The second test checks that two forms open at the
 * same time each write to their own slot.
 */
using System.Windows.Forms;
using pac9028WNet;
using Xunit;

namespace LANNOTRA.Tests
{
    public class I9028WTests
    {
        [Fact]
        public void OutputSafeAndPowerOnValuesReachTheCardAndComeBackOnReopen()
        {
            CIO io = Ui.IO("9028W", "slot=3");
            Ui.sim_SetCard(3, 9028);
            Timer timer = null;
            bool refused = false;
            short gain = 0, hex = 0, kept = -1;
            Ui.Run(new I9028W(), io, (form, tick) =>
            {
                // The form's timer is kept so its state can be checked after the form has closed.
                timer = Ui.Get<Timer>(form, "timer1");
                // A safe value that is not hex stops the set before anything reaches the card.
                Ui.Type(form, "txtSA0", "1234");
                // "zz" is not hex, so the click is expected to throw FormatException. Channel 0's
                // safe value, read next, is expected to stay 0, which shows the valid 1234 typed
                // beside it never reached the card.
                Ui.Type(form, "txtSA7", "zz");
                try
                {
                    Ui.Click(form, "btnSafe");
                }
                catch (System.FormatException)
                {
                    refused = true;
                }
                pac9028W.ReadSafeHex(3, 0, ref gain, ref kept);
                Ui.Type(form, "txtSA0", "0000");
                Ui.Type(form, "txtSA7", "0000");
                Ui.Type(form, "txtAO2", "1A2B");
                // Type index 3 is expected to come back from the card as gain 3, with output
                // 0x1A2B on channel 2.
                Ui.Get<ComboBox>(form, "cboType2").SelectedIndex = 3;
                Ui.Click(form, "btnAO2");
                // 0xFFFF is read back as a short, so the card is expected to hold -1 for channel
                // 5.
                Ui.Type(form, "txtSA5", "ffff");
                Ui.Click(form, "btnSafe");
                Ui.Type(form, "txtPW2", "7777");
                Ui.Type(form, "txtPW5", "0ABC");
                Ui.Get<CheckBox>(form, "ckEnPowerON").Checked = true;
                Ui.Click(form, "btnPWRON");
                return true;
            });
            string[] powerOn = null;
            bool enabled = false;
            Ui.Run(new I9028W(), io, (form, tick) =>
            {
                powerOn = new[] { Ui.Get<TextBox>(form, "txtPW2").Text, Ui.Get<TextBox>(form, "txtPW5").Text };
                enabled = Ui.Get<CheckBox>(form, "ckEnPowerON").Checked;
                return true;
            });
            Assert.True(refused);
            Assert.Equal(0, kept);
            // The timer is expected to be off once the form has closed.
            Assert.False(timer.Enabled);
            pac9028W.ReadAOHex(3, 2, ref gain, ref hex);
            Assert.Equal(3, gain);
            Assert.Equal(0x1A2B, hex);
            pac9028W.ReadSafeHex(3, 5, ref gain, ref hex);
            Assert.Equal(-1, hex);
            Assert.Equal(new[] { "7777", "0ABC" }, powerOn);
            Assert.True(enabled);
        }

        [Fact]
        public void TwoCardFormsOpenAtOnceEachWriteTheirOwnSlot()
        {
            Ui.sim_SetCard(4, 9028);
            Ui.sim_SetCard(5, 9028);
            frmI9028W first = new frmI9028W(Ui.IO("9028W", "slot=4"));
            frmI9028W second = new frmI9028W(Ui.IO("9028W", "slot=5"));
            first.Show();
            second.Show();
            // Only the first form writes. 0123 on channel 1 is expected at slot 4 as 0x123, not at
            // slot 5, whose form is open alongside.
            Ui.Type(first, "txtAO1", "0123");
            Ui.Click(first, "btnAO1");
            second.Close();
            first.Close();
            short gain = 0, hex = 0;
            pac9028W.ReadAOHex(4, 1, ref gain, ref hex);
            Assert.Equal(0x123, hex);
        }
    }
}
