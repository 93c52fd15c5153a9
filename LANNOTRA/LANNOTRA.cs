/*
 * Defines a plugin contract taking a CIO object and an offline flag, plus a struct of arrays and
 * flags.
 */
namespace LANNOTRA
{
    public interface IPlugin
    {
        void Execute(CIO io, bool ifOffline);
    }

    /// <summary>
    /// Copies of this struct share its arrays but not its flags.
    /// </summary>
    public struct SearchTrace
    {
        public short[] baud;
        public short[] protocol;
        public bool checksmDisable;
        public bool checkEnable;
        public bool NoParity81;
        public bool EvenParity81;
        public bool OddParity81;
        public bool NoParity82;
    }
}
