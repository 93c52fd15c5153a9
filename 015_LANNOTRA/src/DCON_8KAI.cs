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
            try
            {
                frmRemote8KAI form = new frmRemote8KAI(io, ifOffline);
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
