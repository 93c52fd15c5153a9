using System;
using System.Windows.Forms;
using pac9028WNet;
using Xunit;

namespace LANNOTRA.Tests
{
    public class I9028WTests
    {
        [Fact]
        public void OutputSafeValueAndPortsReachTheCard()
        {
            CIO io = Ui.IO("9028W", "slot=3");
            Ui.sim_SetCard(3, 9028);
            frmI9028W form = new frmI9028W(io);
            form.Show();
            try
            {
                Ui.Type(form, "txtAO2", "1A2B");
                Ui.Get<ComboBox>(form, "cboType2").SelectedIndex = 3;
                Ui.Click(form, "btnAO2");
                short gain = 0, hex = 0;
                pac9028W.ReadAOHex(3, 2, ref gain, ref hex);
                Assert.Equal(3, gain);
                Assert.Equal(0x1A2B, hex);

                Ui.Type(form, "txtSA5", "ffff");
                Ui.Get<CheckBox>(form, "ckEnWDT").Checked = true;
                Ui.Type(form, "txtwDTTimeout", "200");
                Ui.Click(form, "btnSafe");
                Assert.Equal("FFFF", Ui.Get<TextBox>(form, "txtSA5").Text);
                Assert.Equal(0, pac9028W.ReadSafeHex(3, 5, ref gain, ref hex));
                Assert.Equal(-1, hex);

                Ui.Type(form, "txtAddr", "10");
                Ui.Type(form, "txtOutpVal", "5A");
                Ui.Click(form, "btnOutp");
                Ui.Click(form, "btnInp");
                Assert.Equal("5A", Ui.Get<TextBox>(form, "txtInpVal").Text);

                // Without RefreshWDT the enabled watchdog times out, and the title says so.
                Ui.Pump(400);
                Assert.Equal("WDT STATUS = 1", form.Text);
                Ui.Get<CheckBox>(form, "ckHostOK").Checked = true;
                Ui.Pump(100);
                Assert.Equal("WDT STATUS = 0", form.Text);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void ChangeToSlotNamesTheCardOrNothing()
        {
            Ui.sim_SetCard(4, 0x70);
            Ui.sim_SetCard(5, 8057);
            Ui.sim_SetCard(6, 0x55);
            Ui.sim_SetCard(7, 0);
            Assert.Equal("8017H", Platform.ChangeToSlot(4));
            Assert.Equal("8057", Platform.ChangeToSlot(5));
            Assert.Equal("", Platform.ChangeToSlot(6));
            Assert.Equal("", Platform.ChangeToSlot(7));
            Assert.Equal("", Platform.ChangeToSlot(200));
        }
    }
}
