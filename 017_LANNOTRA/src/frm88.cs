using System;
using System.Windows.Forms;
using System.Drawing;

namespace LANNOTRA
{
	/// <summary>
	/// The DO module with PWM outputs (7046): its outputs, power-on and safe values and the
	/// two PWM groups, refreshed on a timer.
	/// </summary>
	public class frm88 : System.Windows.Forms.Form
	{
        private CIO gIO;
        private bool OffLineFlag = false;
        private DOCtrl doCtrl = null;
        private System.Windows.Forms.Label lbSlot;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

		public frm88(CIO io, bool ifOffline)
		{
            gIO = io;
            OffLineFlag = ifOffline;
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frm88_Load(object sender, System.EventArgs e)
        {
            lbSlot.Text = gIO.module.ID + " [" + gIO.module.Firmware + "]";
            doCtrl = new DOCtrl(gIO, OffLineFlag);
            doCtrl.Location = new Point(8, lbSlot.Bottom + 4);
            doCtrl.AutoSize = true;
            this.Controls.Add(doCtrl);
            this.ClientSize = new Size(Math.Max(doCtrl.Right, btnExit.Right) + 8, doCtrl.Bottom + btnExit.Height + 16);
            btnExit.Top = doCtrl.Bottom + 8;
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            doCtrl.UpdateDO();
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void frm88_FormClosing(object sender, FormClosingEventArgs e)
        {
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
            // frm88
            // 
            this.ClientSize = new System.Drawing.Size(420, 70);
            this.Controls.Add(this.lbSlot);
            this.Controls.Add(this.btnExit);
            this.Name = "frm88";
            this.Text = "PWM";
            this.Load += new System.EventHandler(this.frm88_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm88_FormClosing);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
