using System.IO;
using System.Windows.Forms;
using LANNOTRA.Utilities;
using Xunit;

namespace LANNOTRA.Tests
{
    public class LoggerTests
    {
        static frm_Logger Run(CIO io, string command, string count, string compare, int mode, string file)
        {
            frm_Logger form = new frm_Logger(io);
            form.Show();
            Ui.Type(form, "txtCmd", command);
            Ui.Type(form, "txtCount", count);
            Ui.Type(form, "txtInterval", "0");
            Ui.Type(form, "txtCompare", compare);
            Ui.Get<ComboBox>(form, "cboCompareMode").SelectedIndex = mode;
            Ui.Get<CheckBox>(form, "ckDefaultName").Checked = false;
            Ui.Type(form, "txtFileName", file);
            Ui.Click(form, "btnStart");
            return form;
        }

        static string Status(frm_Logger form)
        {
            return Ui.Get<Label>(form, "lbStatus").Text;
        }

        [Fact]
        public void SendsTheCommandAndLogsEachReply()
        {
            string file = Path.Combine(Path.GetTempPath(), "logger_job.log");
            File.Delete(file);
            frm_Logger form = Run(Ui.IO("7017", "ai=2", "aiv=1.5,-2"), "#01", "5", "+001.500", 1, file);
            Ui.Pump(800);
            ListBox list = Ui.Get<ListBox>(form, "lstLog");
            Assert.Equal(5, list.Items.Count);
            Assert.Equal("5: #01 -> >+001.500-002.000", list.Items[4]);
            Assert.Equal(5, File.ReadAllLines(file).Length);
            Assert.EndsWith("5: #01 -> >+001.500-002.000", File.ReadAllLines(file)[4]);
            Assert.Equal("Sent: 5   Time-out: 0   Error Data: 0   Finished", Status(form));
            form.Close();
        }

        [Fact]
        public void CompareModesCountBadDataAndUnknownCommandsTimeOut()
        {
            string file = Path.Combine(Path.GetTempPath(), "logger_rules.log");
            CIO io = Ui.IO("7017", "ai=2", "aiv=1.5,-2");
            frm_Logger form = Run(io, "$01M", "2", "7017 8017", 1, file);
            Ui.Pump(300);
            Assert.Equal("Sent: 2   Time-out: 0   Error Data: 0   Finished", Status(form));
            form.Close();
            form = Run(io, "$01M", "2", "7017 8017", 2, file);
            Ui.Pump(300);
            Assert.Equal("Sent: 2   Time-out: 0   Error Data: 2   Finished", Status(form));
            form.Close();
            form = Run(io, "$01XYZ", "3", "", 0, file);
            Ui.Pump(300);
            Assert.Equal("Sent: 3   Time-out: 3   Error Data: 0   Finished", Status(form));
            form.Close();

            form = Run(io, "$01F", "1000", "", 0, file);
            Ui.Pump(200);
            Ui.Click(form, "btnStop");
            int sent = Ui.Get<ListBox>(form, "lstLog").Items.Count;
            Ui.Pump(200);
            Assert.Equal(sent, Ui.Get<ListBox>(form, "lstLog").Items.Count);
            Assert.InRange(sent, 1, 999);
            form.Close();
        }
    }
}
