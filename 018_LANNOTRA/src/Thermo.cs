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
                using (UI_Thermo view = new UI_Thermo(io, ifOffline))
                    view.ShowDialog();
            }
            catch (Exception exc)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", exc.Message);
            }
        }
    }
}
