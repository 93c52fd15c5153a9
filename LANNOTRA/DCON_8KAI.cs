using System;

namespace LANNOTRA
{
    /// <summary>
    /// Plugin class for the analog input cards of 8K controllers
    /// </summary>
    public class DCON_8KAI : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            frmRemote8KAI form = null;
            try
            {
                form = new frmRemote8KAI(io, ifOffline);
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
