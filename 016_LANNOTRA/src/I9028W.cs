using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Plugin class for the I-9028W AO card in a local slot
    /// </summary>
    public class I9028W : FormPlugin
    {
        protected override Form Open(CIO io, bool ifOffline)
        {
            return new frmI9028W(io);
        }
    }
}
