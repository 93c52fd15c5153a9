using System;
using System.Windows.Forms;
namespace LANNOTRA
{
    public class PWM:IPlugin
    {
        public void Execute(CIO io, Boolean ifOffline)
        {
            try
            {
                frm88 pwm = new frm88(io, ifOffline);
                pwm.ShowDialog();
                // A form shown with ShowDialog is not disposed on close, so it is released here.
                pwm.Dispose();
            }
            catch (Exception connErr)
            {
                // The module ID leads the event name, so the failure identifies its module.
                EventCenter.Raise(io.module.ID + "Load Form Failed", connErr.Message);
            }
        }
    }
}
