/*
 * Gives a form a title label, an Exit button and a 500 ms timer. A subclass places its control
 * with Host, which starts the timer, and each tick calls the subclass's Poll. Closing stops the
 * timer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LANNOTRA
{
	/// <summary>
	/// A form that shows one control under a title line and polls it every 500 ms until it
	/// closes.
	/// </summary>
	public abstract class PollForm : System.Windows.Forms.Form
	{
        protected CIO gIO;
        protected System.Windows.Forms.Label lbSlot;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

		protected PollForm(CIO io)
		{
            gIO = io;
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            // components holds the timer, so disposing it also disposes timer1.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Places ctrl under the title line, fits the form to it and starts the poll.</summary>
        protected void Host(Control ctrl)
        {
            ctrl.Location = new Point(8, lbSlot.Bottom + 4);
            this.Controls.Add(ctrl);
            // The width covers the wider of the control and the Exit button plus an 8 pixel
            // margin. A control ending at 300 by 200 gives 308 wide and 200 + 23 + 16 = 239 high.
            this.ClientSize = new Size(Math.Max(ctrl.Right, btnExit.Right) + 8, ctrl.Bottom + btnExit.Height + 16);
            btnExit.Top = ctrl.Bottom + 8;
            timer1.Enabled = true;
        }

        /// <summary>One poll of the hosted control.</summary>
        protected abstract void Poll();

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            Poll();
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void PollForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the ticks once closing starts, so Poll is not called on a closing form.
            timer1.Enabled = false;
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.lbSlot = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbSlot
            // 
            this.lbSlot.Location = new System.Drawing.Point(8, 8);
            this.lbSlot.Name = "lbSlot";
            this.lbSlot.Size = new System.Drawing.Size(400, 20);
            this.lbSlot.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(8, 36);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // PollForm
            // 
            this.ClientSize = new System.Drawing.Size(420, 70);
            this.Controls.Add(this.lbSlot);
            this.Controls.Add(this.btnExit);
            this.Name = "PollForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PollForm_FormClosing);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
