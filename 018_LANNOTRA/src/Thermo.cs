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
            try
            {
                UI_Thermo form = new UI_Thermo(io, ifOffline);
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
