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
        /// <summary>Runs the plug-in; act is called on the open form every 50 ms with its tick count
        /// and returns true to leave it.</summary>
        static void Run(IPlugin plugin, CIO io, Func<Form, int, bool> act)
        {
            int tick = 0;
            Timer activate = new Timer { Interval = 50 }, timer = new Timer { Interval = 50 };
            activate.Tick += (s, e) =>
            {
                // What the window manager does when the form gets the focus: this enters the
                // form's monitor loop, which runs the other timer's ticks.
                activate.Stop();
                Ui.Call(Application.OpenForms[Application.OpenForms.Count - 1], "OnActivated", EventArgs.Empty);
            };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (form != null && act(form, ++tick))
                {
                    timer.Stop();
                    form.Close();
                }
            };
            activate.Start();
            timer.Start();
            plugin.Execute(io, false);
            activate.Dispose();
            timer.Dispose();
        }

        [Fact]
        public void FrontPanelShowsTheTrackBarValueAndTheLedBack()
        {
            CIO io = Ui.IO("8841", "fw=B000", "debug=1");
            string shown = null;
            Color led = Color.Empty;
            Run(new DCON_8K(), io, (form, tick) =>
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
            frmRemote_8K form = new frmRemote_8K(io, false);
            typeof(frmRemote_8K).GetField("activated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, true);
            form.Show();
            return form;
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
