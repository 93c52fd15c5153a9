using System;
using System.Windows.Forms;
namespace LANNOTRA
{
    public class PWM:IPlugin
    {
        public void Execute(CIO io, Boolean ifOffline)
        {
            frm88 pwm = null;
            try
            {
                pwm = new frm88(io, ifOffline);
                pwm.ShowDialog();
            }
            catch (Exception connErr)
            {
                // The module ID leads the event name, so the failure identifies its module.
                EventCenter.Raise(io.module.ID + "Load Form Failed", connErr.Message);
            }
            finally
            {
                // ShowDialog does not dispose the form when it closes, so it is released here,
                // also when showing it failed.
                if (pwm != null)
                    pwm.Dispose();
            }
        }
    }
}
