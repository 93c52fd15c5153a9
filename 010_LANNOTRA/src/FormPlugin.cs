using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// A plug-in that opens its module's form as a dialog; a failure goes to the host's event
    /// log rather than to the caller.
    /// </summary>
    public abstract class FormPlugin : IPlugin
    {
        protected abstract Form Open(CIO io, bool ifOffline);

        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                using (Form view = Open(io, ifOffline))
                    view.ShowDialog();
            }
            catch (Exception exc)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", exc.Message);
            }
        }
    }
}
