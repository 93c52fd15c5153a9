using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Plugin class for the analog input cards of 8K controllers
    /// </summary>
    public class DCON_8KAI : FormPlugin
    {
        protected override Form Open(CIO io, bool ifOffline)
        {
            return new frmRemote8KAI(io, ifOffline);
        }
    }
}
