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
            frmI9028W form = null;
            try
            {
                form = new frmI9028W(io);
                form.ShowDialog();
            }
            catch (Exception exc)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", exc.Message);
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
