using System;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// The DO module with PWM outputs (7046): its outputs, power-on and safe values and the
	/// two PWM groups, refreshed on a timer.
	/// </summary>
	public class frm88 : PollForm
	{
        private bool OffLineFlag = false;
        private DOCtrl doCtrl = null;

		public frm88(CIO io, bool ifOffline) : base(io)
		{
            OffLineFlag = ifOffline;
			InitializeComponent();
		}

        private void frm88_Load(object sender, System.EventArgs e)
        {
            lbSlot.Text = gIO.module.ID + " [" + gIO.module.Firmware + "]";
            doCtrl = new DOCtrl(gIO, OffLineFlag);
            Host(doCtrl);
        }

        protected override void Poll()
        {
            doCtrl.UpdateDO();
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // frm88
            // 
            this.Name = "frm88";
            this.Text = "PWM";
            this.Load += new System.EventHandler(this.frm88_Load);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
