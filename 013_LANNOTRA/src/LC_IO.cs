using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class LC_IO:IPlugin
    {
        public void Execute(CIO io,bool ifOffline)
        {
            try
            {
                frm_LC view = new frm_LC(io,ifOffline);
                if (view.ShowDialog() == DialogResult.OK)
                {
                    view.Text = io.module.ID+"===="+"["+io.module.Firmware+"]";
                }
                // A form shown with ShowDialog is not disposed on close, so it is released here.
                view.Dispose();
            }
            catch (Exception exc)
            {
                // Failures go to the event log rather than propagating to the host tool.
                EventCenter.Raise(io.module.ID + "Load Form Failed",exc.Message);
                return;
            }
        }
    }
}
