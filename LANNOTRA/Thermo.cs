using System;

namespace LANNOTRA
{
    /// <summary>
    /// Plugin class for thermocouple input modules
    /// </summary>
    public class Thermo : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            UI_Thermo form = null;
            try
            {
                form = new UI_Thermo(io, ifOffline);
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
