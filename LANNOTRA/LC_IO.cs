using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class LC_IO:IPlugin
    {
        public void Execute(CIO io,bool ifOffline)
        {
            frm_LC view = null;
            try
            {
                view = new frm_LC(io,ifOffline);
                if (view.ShowDialog() == DialogResult.OK)
                {
                    view.Text = io.module.ID+"===="+"["+io.module.Firmware+"]";
                }
            }
            catch (Exception exc)
            {
                // Failures go to the event log rather than propagating to the host tool.
                EventCenter.Raise(io.module.ID + "Load Form Failed",exc.Message);
                return;
            }
            finally
            {
                // ShowDialog does not dispose the form when it closes, so it is released here,
                // also when showing it failed.
                if (view != null)
                    view.Dispose();
            }
        }
    }
}
