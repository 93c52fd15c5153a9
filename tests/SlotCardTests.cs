/*
 * Runs slot-card forms on simulated cards placed with Ui.sim_SetCard: an I-8017H form must show
 * and poll its inputs and refuse a card of another model, and the PWM form's group choice must
 * reach a 7046.
 */
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    public class SlotCardTests
    {
        [Fact]
        public void I8017HShowsItsInputsAsTheyChangeAndRefusesAnotherCard()
        {
            Ui.sim_SetCard(1, 0x70);
            CIO io = Ui.IO("8017H", "slot=1", "ai=8", "tt=0x08", "aiv=1.25,-3");
            string[] shown = null;
            string polled = null;
            Ui.Run(new I8017H(), io, (form, tick) =>
            {
                Label[] lbAI = Ui.Get<Label[]>(Ui.Get<AICtrl>(form, "aiCtrl"), "lbAI");
                if (tick == 1)
                {
                    shown = new[] { lbAI[0].Text, lbAI[1].Text };
                    // The input changes after the first read; the run ends once channel 0 shows
                    // +002.000, with 30 ticks as the limit.
                    io.device.ai[0] = 2;
                }
                polled = lbAI[0].Text;
                return polled == "+002.000" || tick == 30;
            });
            Assert.Equal(new[] { "+001.250", "-003.000" }, shown);
            Assert.Equal("+002.000", polled);

            // Slot 2 holds an 8057, so the form builds no input control and names the mismatch in
            // lbSlot.
            Ui.sim_SetCard(2, 8057);
            frmI8017H other = new frmI8017H(Ui.IO("8017H", "slot=2", "ai=8", "tt=0x08"));
            other.Show();
            Assert.Null(Ui.Get<AICtrl>(other, "aiCtrl"));
            Assert.Contains("I-8057, not an I-8017H", Ui.Get<Label>(other, "lbSlot").Text);
            other.Close();
        }

        [Fact]
        public void PwmGroupReachesThe7046AndShowsBack()
        {
            CIO io = Ui.IO("7046", "do=16");
            int group0 = -1;
            bool inside = false;
            Ui.Run(new PWM(), io, (form, tick) =>
            {
                DOCtrl dio = Ui.Get<DOCtrl>(form, "doCtrl");
                // Group 1 index 4 arrives as pwm1 4, while group 0 stays at index 0 and the combo
                // fits inside the control's width.
                Ui.Get<ComboBox>(dio, "cboGroup1").SelectedIndex = 4;
                group0 = Ui.Get<ComboBox>(dio, "cboGroup0").SelectedIndex;
                inside = Ui.Get<ComboBox>(dio, "cboGroup1").Right <= dio.ClientSize.Width;
                return true;
            });
            Assert.Equal((byte)4, io.device.Get<byte>("pwm1", 0));
            Assert.Equal(0, group0);
            Assert.True(inside);
        }
    }
}
