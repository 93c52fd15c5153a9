using System;
using System.Windows.Forms;
using System.IO.Ports;


namespace LANNOTRA
{
    /// <summary>
    /// Plugin class for remote I/O hardware
    /// </summary>
    public class DCON_8K : IPlugin
    {
        /// <summary>
        /// Entry function of the plugin
        /// </summary>
        /// <param name="io">The module to be configured</param>
        /// <param name="ifOffline">Whether it is under offline mode</param>
        public void Execute(CIO io, bool ifOffline)
        {
            frmRemote_8K form = null;
            try
            {
                form = new frmRemote_8K(io, ifOffline);

                // The title changes only when the user confirms with OK.
                if (form.ShowDialog() == DialogResult.OK)
                    form.Text = io.module.ID + "====[" + io.module.Firmware + "]";
            }
            catch (System.Exception err)
            {
                // Any exception from building or showing the form is reported here instead of
                // reaching the caller.
                EventCenter.Raise(io.module.ID + "Load Form Failed", err.Message);
            }
            finally
            {
                // ShowDialog does not dispose the form when it closes, so it is released here,
                // also when showing it failed.
                if (form != null)
                    form.Dispose();
            }
        }
    }
}
