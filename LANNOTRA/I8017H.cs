using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class I8017H :IPlugin
    {
       public void Execute(CIO io, bool ifOffline)
        {
            frmI8017H form = null;
            try
            {
                form = new frmI8017H(io);
                // The slot title is set before ShowDialog, which blocks until the form closes.
                form.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                // Failures building or showing the form become an event rather than propagating.
                EventCenter.Raise(io.module.ID + " Load Form Failed", ex.Message);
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
