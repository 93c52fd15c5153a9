using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class I8017H :IPlugin
    {
       public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmI8017H form = new frmI8017H(io);
                // ShowDialog blocks until the form closes; only an OK result gives the slot title.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    form.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                }
                form.Dispose();
            }
            catch (Exception ex)
            {
                // Failures building or showing the form become an event rather than propagating.
                EventCenter.Raise(io.module.ID + " Load Form Failed", ex.Message);
            }
        }
    }
}
