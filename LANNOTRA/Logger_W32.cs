using System;
using LANNOTRA.Utilities;

namespace LANNOTRA
{
    public class Logger_W32 : IPlugin
    {
        #region IPlugin Members
        /// <summary>
        /// Opens the logger as a modal window on the module io.
        /// </summary>
        public void Execute(CIO io, bool ifOffline)
        {
            frm_Logger f = null;
            try
            {
                f = new frm_Logger(io);

                f.ShowDialog();
            }
            catch (Exception e)
            {
                // The event name is the module ID plus a suffix, so a null io would throw here
                // too.
                EventCenter.Raise(io.module.ID + "Load Form Failed", e.Message);
            }
            finally
            {
                // ShowDialog does not dispose the form when it closes, so it is released here,
                // also when showing it failed.
                if (f != null)
                    f.Dispose();
            }
        }
        #endregion
    }
} // end of namespace LANNOTRA.
