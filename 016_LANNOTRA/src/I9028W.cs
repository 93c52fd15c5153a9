using System;

namespace LANNOTRA
{
    /// <summary>
    /// Plugin class for the I-9028W AO card in a local slot
    /// </summary>
    public class I9028W : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmI9028W form = new frmI9028W(io);
                form.ShowDialog();
                form.Dispose();
            }
            catch (Exception exc)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", exc.Message);
            }
        }
    }
}
