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
            Ui.Run(new I9028W(), io, (form, tick) =>
            {
                Ui.Type(form, "txtAO2", "1A2B");
                Ui.Get<ComboBox>(form, "cboType2").SelectedIndex = 3;
                Ui.Click(form, "btnAO2");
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
            short gain = 0, hex = 0;
            pac9028W.ReadAOHex(3, 2, ref gain, ref hex);
            Assert.Equal(3, gain);
            Assert.Equal(0x1A2B, hex);
            pac9028W.ReadSafeHex(3, 5, ref gain, ref hex);
            Assert.Equal(-1, hex);
            Assert.Equal(new[] { "7777", "0ABC" }, powerOn);
            Assert.True(enabled);
        }
    }
}
