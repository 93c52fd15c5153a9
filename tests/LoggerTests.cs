/*
 * Exercises the logger form, which sends one command a set number of times, lists each reply in
 * lstLog, writes it to a file, and checks it against comparison text, summing sent, time-out and
 * bad-data counts in lbStatus. Fill types a whole job into the form and clicks Start; Run opens a
 * fresh form and fills it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANNOTRA.Utilities;
using Xunit;

namespace LANNOTRA.Tests
{
    public class LoggerTests
    {
        static void Fill(Form form, string command, string count, string compare, int mode, string file)
        {
            Ui.Type(form, "txtCmd", command);
            Ui.Type(form, "txtCount", count);
            Ui.Type(form, "txtInterval", "0");
            Ui.Type(form, "txtCompare", compare);
            Ui.Get<ComboBox>(form, "cboCompareMode").SelectedIndex = mode;
            // The default name is unchecked so the job writes to the file typed in next.
            Ui.Get<CheckBox>(form, "ckDefaultName").Checked = false;
            Ui.Type(form, "txtFileName", file);
            Ui.Click(form, "btnStart");
        }

        static frm_Logger Run(CIO io, string command, string count, string compare, int mode, string file)
        {
            frm_Logger form = new frm_Logger(io);
            form.Show();
            Fill(form, command, count, compare, mode, file);
            return form;
        }

        static string Status(Form form)
        {
            return Ui.Get<Label>(form, "lbStatus").Text;
        }

        [Fact]
        public void SendsTheCommandAndLogsEachReply()
        {
            string file = Path.Combine(Path.GetTempPath(), "logger_job.log");
            File.Delete(file);
            string[] logged = null;
            string status = null;
            // A 7017 with inputs 1.5 and -2 answers #01 with >+001.500-002.000; compare mode 1
            // against +001.500 counts none of the five replies as bad data.
            Ui.Run(new Logger_W32(), Ui.IO("7017", "ai=2", "aiv=1.5,-2"), (form, tick) =>
            {
                if (tick == 1)
                    Fill(form, "#01", "5", "+001.500", 1, file);
                logged = Ui.Get<ListBox>(form, "lstLog").Items.Cast<string>().ToArray();
                status = Status(form);
                // Stops on the Finished status, or after 40 ticks so a stalled job fails the
                // asserts instead of running on.
                return status.EndsWith("Finished") || tick == 40;
            });
            Assert.Equal("5: #01 -> >+001.500-002.000", logged[4]);
            // The fifth line of the file ends with the fifth list entry.
            Assert.EndsWith(logged[4], File.ReadAllLines(file)[4]);
            Assert.Equal("Sent: 5   Time-out: 0   Error Data: 0   Finished", status);
        }

        [Fact]
        public void CompareModesCountBadDataAndUnknownCommandsTimeOut()
        {
            string file = Path.Combine(Path.GetTempPath(), "logger_rules.log");
            CIO io = Ui.IO("7017", "ai=2", "aiv=1.5,-2");
            // Mode 2 with "7017 8017" flags both replies to $01M as error data; the unknown $01XYZ
            // gets no reply, so all three sends time out.
            frm_Logger form = Run(io, "$01M", "2", "7017 8017", 2, file);
            Ui.Pump(300);
            Assert.Equal("Sent: 2   Time-out: 0   Error Data: 2   Finished", Status(form));
            form.Close();
            form = Run(io, "$01XYZ", "3", "", 0, file);
            Ui.Pump(300);
            Assert.Equal("Sent: 3   Time-out: 3   Error Data: 0   Finished", Status(form));
            form.Close();

            // 1000 sends do not finish within the pump, so Stop lands mid-job; a list count that
            // stops growing and lies between 1 and 999 shows the job really stopped.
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
