/*
 * Sends one command repeatedly and records each reply, from Start until the repeat count is
 * reached or Stop is pressed. Start reads all settings into logPtn and filePtn, opens the log file
 * and enables a 50 ms timer. Each timer tick checks whether the send interval has passed. If it
 * has, the tick sends the command, classifies the result as a time-out, a mismatch or a pass,
 * writes a line to the list and the file, and updates the counters. StopLogging ends a run both
 * from the Stop button and after the last send, closing the file. Dispose also closes any file
 * still open.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace LANNOTRA.Utilities
{
    /// <summary>
    /// Sends one command to the module again and again, checks each reply and logs both to
    /// the list and to a file.
    /// </summary>
    public class frm_Logger : System.Windows.Forms.Form
    {
        private LogPattern logPtn;
        private FilePattern filePtn;
        /// <summary>
        /// Number of sends for a run; it is compared with sendLoopCnt after each send.
        /// </summary>
        private uint repeatCount = 0;
        /// <summary>
        /// Time the current file was opened; AddLine uses it to decide when to rotate files.
        /// </summary>
        private DateTime fileStarted;

        private Label lbCmd;
        private Label lbCount;
        private Label lbInterval;
        private Label lbCompare;
        private Label lbFile;
        private Label lbSaveInterval;
        private Label lbStatus;
        private TextBox txtCmd;
        private TextBox txtCount;
        private TextBox txtInterval;
        private TextBox txtCompare;
        private TextBox txtFileName;
        private TextBox txtSaveInterval;
        private ComboBox cboCompareMode;
        private CheckBox ckDefaultName;
        private CheckBox ckSaveByTime;
        private Button btnStart;
        private Button btnStop;
        private ListBox lstLog;
        private Timer timer1;
        private System.ComponentModel.IContainer components = null;

        public frm_Logger(CIO io)
        {
            InitializeComponent();
            logPtn.io = io;
            this.Text = "Logger " + io.module.ID;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Closes the log file if the form is disposed while a run is still writing.
            CloseFile();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 0 passes every reply; 1 needs at least one of the compare words in the reply; 2 needs
        /// all of them.
        /// </summary>
        private static bool Matches(string reply, string comparedStr, short compareMode)
        {
            if (compareMode == 0)
                return true;
            int found = 0;
            // Spaces and commas both separate words. For example, "OK, 01" gives two words; mode 1
            // passes a reply containing either word, and mode 2 needs both. The match ignores
            // case. With no words, modes 1 and 2 both fail every reply.
            string[] words = comparedStr.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string word in words)
                if (reply.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                    found++;
            return compareMode == 1 ? found > 0 : found == words.Length && words.Length > 0;
        }

        private void OpenFile()
        {
            filePtn.fileStamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            // Going through GetFullPath means a bare name such as "logger.log" still yields a
            // directory, which CreateDirectory and Combine need.
            string file = filePtn.ifDefaultName ? Path.Combine(Document.logPath, logPtn.io.module.ID + "_debug.log") : filePtn.fileName;
            // Saving by time inserts the second-resolution stamp before the extension, as in
            // logger_yyyyMMdd_HHmmss.log, so each rotation normally gets a new file.
            if (filePtn.saveMode == 1)
                file = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), Path.GetFileNameWithoutExtension(file) + "_" + filePtn.fileStamp + Path.GetExtension(file));
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            // The file opens in append mode, so reopening within the same second adds to the
            // existing file.
            filePtn.useLog = new StreamWriter(file, true);
            fileStarted = DateTime.Now;
        }

        private void CloseFile()
        {
            if (filePtn.useLog != null)
            {
                filePtn.useLog.Close();
                filePtn.useLog = null;
            }
        }

        private void AddLine(string line)
        {
            lstLog.Items.Add(line);
            // Saving by time starts a new, time-stamped file every saveInterval seconds.
            if (filePtn.saveMode == 1 && (DateTime.Now - fileStarted).TotalSeconds >= filePtn.saveInterval)
            {
                CloseFile();
                OpenFile();
            }
            filePtn.useLog.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
            // Flushing after each line keeps the file complete up to the latest send while the run
            // continues.
            filePtn.useLog.Flush();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                repeatCount = Convert.ToUInt32(txtCount.Text);
                // The interval is in seconds and may be fractional; for example, "1.5" gives
                // 15,000,000 ticks.
                logPtn.nextCmdTicks = (long)(Convert.ToDouble(txtInterval.Text) * TimeSpan.TicksPerSecond);
                logPtn.comparedStr = txtCompare.Text;
                // SelectedIndex of -1 (no selection) is treated as mode 0, which passes every
                // reply.
                logPtn.compareMode = (short)Math.Max(cboCompareMode.SelectedIndex, 0);
                logPtn.cmdPtn = new CmdDebug("Logger");
                logPtn.cmdPtn.cmd = txtCmd.Text;
                logPtn.sendLoopCnt = logPtn.timeoutCnt = logPtn.errorCnt = 0;
                logPtn.errType = 0;
                logPtn.finished = false;
                filePtn.saveMode = (short)(ckSaveByTime.Checked ? 1 : 0);
                filePtn.saveInterval = Convert.ToInt16(txtSaveInterval.Text);
                filePtn.ifDefaultName = ckDefaultName.Checked;
                filePtn.fileName = txtFileName.Text;
                // Any file left from an earlier run is closed before the new one opens.
                CloseFile();
                OpenFile();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at Start");
                return;
            }
            lstLog.Items.Clear();
            // A zero start makes the first tick's elapsed time huge, so the first command is sent
            // at once.
            logPtn.preTicks = 0;
            btnStart.Enabled = false;
            btnStop.Enabled = true;
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer polls every 50 ms, so actual gaps between sends round up to whole ticks,
            // and any interval under 50 ms sends on every tick.
            if (DateTime.Now.Ticks - logPtn.preTicks < logPtn.nextCmdTicks)
                return;
            // The timestamp is taken before sending, so the interval is measured from one send's
            // start to the next.
            logPtn.preTicks = DateTime.Now.Ticks;
            short ret = logPtn.io.SendCommand(ref logPtn.cmdPtn);
            logPtn.sendLoopCnt++;
            // errType is reset for each send, so one line's status never carries into the next.
            logPtn.errType = 0;
            if (ret != 0)
            {
                logPtn.errType = 1;
                logPtn.timeoutCnt++;
            }
            else if (!Matches(logPtn.cmdPtn.rec, logPtn.comparedStr, logPtn.compareMode))
            {
                logPtn.errType = 2;
                logPtn.errorCnt++;
            }
            AddLine(logPtn.sendLoopCnt + ": " + logPtn.cmdPtn.cmd + " -> " + (logPtn.errType == 1 ? "Time-out" : logPtn.cmdPtn.rec + (logPtn.errType == 2 ? " [Error Data]" : "")));
            ShowCounts();
            // A repeat count of 0 still sends once, because 1 >= 0 after the first send.
            if (logPtn.sendLoopCnt >= repeatCount)
            {
                logPtn.finished = true;
                StopLogging();
            }
        }

        private void ShowCounts()
        {
            lbStatus.Text = "Sent: " + logPtn.sendLoopCnt + "   Time-out: " + logPtn.timeoutCnt + "   Error Data: " + logPtn.errorCnt + (logPtn.finished ? "   Finished" : "");
        }

        private void StopLogging()
        {
            timer1.Enabled = false;
            // Closing the file here means the file is released both when a run finishes and when
            // Stop is pressed.
            CloseFile();
            ShowCounts();
            btnStart.Enabled = true;
            btnStop.Enabled = false;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // A manual stop leaves finished false, so the status line does not show "Finished".
            StopLogging();
        }

        private Label NewLabel(string name, string text, int x, int y)
        {
            Label lb = new Label();
            lb.Name = name;
            lb.Text = text;
            // The 3 px offset lines label text up with a text box placed at the same y.
            lb.Location = new System.Drawing.Point(x, y + 3);
            lb.Size = new System.Drawing.Size(110, 18);
            this.Controls.Add(lb);
            return lb;
        }

        private TextBox NewText(string name, string text, int x, int y, int width)
        {
            TextBox txt = new TextBox();
            txt.Name = name;
            txt.Text = text;
            txt.Location = new System.Drawing.Point(x, y);
            txt.Size = new System.Drawing.Size(width, 20);
            this.Controls.Add(txt);
            return txt;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// NewLabel and NewText add their controls to Controls themselves, so the AddRange further
        /// down lists only the controls built directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new Timer(this.components);
            this.SuspendLayout();
            this.lbCmd = NewLabel("lbCmd", "Command", 8, 8);
            this.txtCmd = NewText("txtCmd", "$01M", 120, 8, 160);
            this.lbCount = NewLabel("lbCount", "Repeat", 8, 34);
            this.txtCount = NewText("txtCount", "5", 120, 34, 60);
            this.lbInterval = NewLabel("lbInterval", "Interval (sec)", 8, 60);
            this.txtInterval = NewText("txtInterval", "1", 120, 60, 60);
            this.lbCompare = NewLabel("lbCompare", "Compare", 8, 86);
            this.txtCompare = NewText("txtCompare", "", 120, 86, 160);
            this.cboCompareMode = new ComboBox();
            this.cboCompareMode.Name = "cboCompareMode";
            this.cboCompareMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCompareMode.Items.AddRange(new object[] { "Pass", "One match", "All match" });
            this.cboCompareMode.SelectedIndex = 0;
            this.cboCompareMode.Location = new System.Drawing.Point(290, 86);
            this.cboCompareMode.Size = new System.Drawing.Size(100, 21);
            this.ckDefaultName = new CheckBox();
            this.ckDefaultName.Name = "ckDefaultName";
            this.ckDefaultName.Text = "Default debug file";
            this.ckDefaultName.Checked = true;
            this.ckDefaultName.Location = new System.Drawing.Point(8, 112);
            this.ckDefaultName.Size = new System.Drawing.Size(140, 20);
            this.lbFile = NewLabel("lbFile", "File", 150, 112);
            this.lbFile.Width = 30;
            this.txtFileName = NewText("txtFileName", "logger.log", 184, 112, 206);
            this.ckSaveByTime = new CheckBox();
            this.ckSaveByTime.Name = "ckSaveByTime";
            this.ckSaveByTime.Text = "New file by time";
            this.ckSaveByTime.Location = new System.Drawing.Point(8, 138);
            this.ckSaveByTime.Size = new System.Drawing.Size(140, 20);
            this.lbSaveInterval = NewLabel("lbSaveInterval", "every (sec)", 150, 138);
            this.txtSaveInterval = NewText("txtSaveInterval", "60", 260, 138, 60);
            this.btnStart = new Button();
            this.btnStart.Name = "btnStart";
            this.btnStart.Text = "Start";
            this.btnStart.Location = new System.Drawing.Point(8, 166);
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            this.btnStop = new Button();
            this.btnStop.Name = "btnStop";
            this.btnStop.Text = "Stop";
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(90, 166);
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.lbStatus = NewLabel("lbStatus", "", 8, 194);
            this.lbStatus.Width = 380;
            this.lstLog = new ListBox();
            this.lstLog.Name = "lstLog";
            this.lstLog.Location = new System.Drawing.Point(8, 220);
            this.lstLog.Size = new System.Drawing.Size(382, 160);
            this.Controls.AddRange(new Control[] { this.cboCompareMode, this.ckDefaultName, this.ckSaveByTime, this.btnStart, this.btnStop, this.lstLog });
            this.timer1.Interval = 50;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.ClientSize = new System.Drawing.Size(400, 390);
            this.Name = "frm_Logger";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
