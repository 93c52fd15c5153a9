using System;
using System.Windows.Forms;
using System.Drawing;

namespace LANNOTRA
{
	/// <summary>
	/// The I-8017H AI card in a local slot: its channels, refreshed on a timer.
	/// </summary>
	public class frmI8017H : System.Windows.Forms.Form
	{
        private CIO gIO;
        private AICtrl aiCtrl = null;
        private System.Windows.Forms.Label lbSlot;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

		public frmI8017H(CIO io)
		{
            gIO = io;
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

        private void frmI8017H_Load(object sender, System.EventArgs e)
        {
            string card = Platform.ChangeToSlot((byte)gIO.slotLocate);
            // Only an 8017H is read; any other card, or none, is named and left alone.
            if (card != "8017H")
            {
                lbSlot.Text = "Slot[" + gIO.slotLocate + "] holds " + (card == string.Empty ? "no known card" : "an I-" + card) + ", not an I-8017H";
                return;
            }
            lbSlot.Text = "Slot[" + gIO.slotLocate + "] I-8017H";
            aiCtrl = new AICtrl(gIO, gIO.isOffline, false, new byte[] { (byte)gIO.TT }, new byte[gIO.module.aiCh]);
            aiCtrl.Location = new Point(8, lbSlot.Bottom + 4);
            this.Controls.Add(aiCtrl);
            this.ClientSize = new Size(Math.Max(aiCtrl.Right, btnExit.Right) + 8, aiCtrl.Bottom + btnExit.Height + 16);
            btnExit.Top = aiCtrl.Bottom + 8;
            aiCtrl.UpdateAI();
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            aiCtrl.UpdateAI();
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void frmI8017H_FormClosing(object sender, FormClosingEventArgs e)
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
            // frmI8017H
            // 
            this.ClientSize = new System.Drawing.Size(420, 70);
            this.Controls.Add(this.lbSlot);
            this.Controls.Add(this.btnExit);
            this.Name = "frmI8017H";
            this.Text = "I-8017H";
            this.Load += new System.EventHandler(this.frmI8017H_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmI8017H_FormClosing);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
