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
            Ui.Run(new DCON_8K(), io, (form, tick) =>
            {
                if (tick == 1)
                {
                    Ui.Get<TrackBar>(form, "tkSg7").Value = 42;
                    Ui.Click(form, "btnL2");
                }
                led = Ui.Get<Button>(form, "btnL2").BackColor;
                shown = io.device.Get<string>("userDisplay", null);
                return tick == 4;
            });
            Assert.Equal("00042", shown);
            Assert.Equal((short)1, io.device.Get<short>("ledMode", 0));
            Assert.Equal((short)1, io.device.Get<short>("led2", 0));
            Assert.Equal(Color.Green, led);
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
            Assert.True(Ui.Get<Panel>(form, "pnCOM").Visible);
            Assert.False(Ui.Get<ComboBox>(form, "cboCOM2").Visible);
            Assert.True(Ui.Get<ComboBox>(form, "cboCOM4").Visible);
            Ui.Get<ComboBox>(form, "cboCOM4").SelectedIndex = 1;
            Assert.Equal(new[] { "COM Port Configurations have been changed!" }, Ui.Dismissing(() => Ui.Click(form, "btnVxComm")));
            form.Close();
            form = Open8K(io);
            Assert.Equal(1, Ui.Get<ComboBox>(form, "cboCOM4").SelectedIndex);
            form.Close();

            foreach (string id in new[] { "8410", "8KE4" })
            {
                form = Open8K(Ui.IO(id, "fw=A500"));
                Assert.False(Ui.Get<Panel>(form, "pnCOM").Visible);
                form.Close();
            }
            form = Open8K(Ui.IO("8841", "fw=A400"));
            Assert.False(Ui.Get<Panel>(form, "pnCOM").Visible);
            form.Close();
        }
    }
}
