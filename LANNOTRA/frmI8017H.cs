using System;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// The I-8017H AI card in a local slot: its channels, refreshed on a timer.
	/// </summary>
	public class frmI8017H : PollForm
	{
        private AICtrl aiCtrl = null;

		public frmI8017H(CIO io) : base(io)
		{
			InitializeComponent();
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
            Host(aiCtrl);
            aiCtrl.UpdateAI();
        }

        protected override void Poll()
        {
            aiCtrl.UpdateAI();
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // frmI8017H
            // 
            this.Name = "frmI8017H";
            this.Text = "I-8017H";
            this.Load += new System.EventHandler(this.frmI8017H_Load);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
