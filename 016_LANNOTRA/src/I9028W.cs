using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class I9028W : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmI9028W form = new frmI9028W(io);
                form.ShowDialog();
                // A form shown with ShowDialog is not disposed on close, so it is released here.
                form.Dispose();
            }
            catch (Exception exc)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", exc.Message);
            }
        }
    }
}
