using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Plugin class for thermocouple input modules
    /// </summary>
    public class Thermo : FormPlugin
    {
        protected override Form Open(CIO io, bool ifOffline)
        {
            return new UI_Thermo(io, ifOffline);
        }
    }
}
