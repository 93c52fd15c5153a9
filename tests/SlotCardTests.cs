using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    public class SlotCardTests
    {
        [Fact]
        public void I8017HShowsItsInputsAndRefusesAnotherCard()
        {
            Ui.sim_SetCard(1, 0x70);
            frmI8017H form = new frmI8017H(Ui.IO("8017H", "slot=1", "ai=8", "tt=0x08", "aiv=1.25,-3"));
            form.Show();
            AICtrl ai = Ui.Get<AICtrl>(form, "aiCtrl");
            Assert.Equal("+001.250", Ui.Get<Label[]>(ai, "lbAI")[0].Text);
            Assert.Equal("-003.000", Ui.Get<Label[]>(ai, "lbAI")[1].Text);
            Ui.Click(form, "btnExit");
            Assert.False(form.Visible);

            Ui.sim_SetCard(2, 8057);
            form = new frmI8017H(Ui.IO("8017H", "slot=2", "ai=8", "tt=0x08"));
            form.Show();
            Assert.Null(Ui.Get<AICtrl>(form, "aiCtrl"));
            Assert.Contains("I-8057, not an I-8017H", Ui.Get<Label>(form, "lbSlot").Text);
            form.Close();
        }
    
        [Fact]
        public void PwmGroupAndOutputReachThe7046AndShowBack()
        {
            CIO io = Ui.IO("7046", "do=16");
            frm88 form = new frm88(io, false);
            form.Show();
            DOCtrl dio = Ui.Get<DOCtrl>(form, "doCtrl");
            Ui.Get<ComboBox>(dio, "cboGroup1").SelectedIndex = 4;
            Assert.Equal((byte)4, io.device.Get<byte>("pwm1", 0));
            Assert.Equal(0, Ui.Get<ComboBox>(dio, "cboGroup0").SelectedIndex);

            CheckBox[] boxes = Ui.Get<CheckBox[]>(dio, "btnDO");
            boxes[9].Checked = true;
            Ui.Call(dio, "DOButtonHandler", boxes[9], System.EventArgs.Empty);
            Assert.Equal(1u << 9, io.device.Get<uint>("do", 0));
            io.device.Set("do", 1u);
            Ui.Pump(700);
            Assert.True(boxes[0].Checked);
            Assert.False(boxes[9].Checked);
            form.Close();
        }
    }
}
