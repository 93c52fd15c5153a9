/*
 * Wraps a native platform library and Kernel32 behind static methods for timing, I/O slot access,
 * float/bit conversion and assembly details. Most methods pass straight through to a native call
 * and return its result unchanged, while ChangeToSlot turns a native return code into a model
 * name. The assembly name and version are read once, when the type initialises, through a chain of
 * static fields that depend on one another.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

namespace LANNOTRA
{
    public enum OSType { PC, CE5, CE6, XPE };

    public static class Platform
    {
        /// <summary>
        /// Every import except GetTickCount is bound to this library name, which is loaded when one
        /// of them is first called.
        /// </summary>
        private const string lib = "PC_PlatFormBase.dll";

        [DllImport(lib)]
        static extern int QueryCounter(ref long count);
        [DllImport(lib)]
        static extern int QueryFrequency(ref long frequency);
        [DllImport(lib)]
        static extern short ChangeSlot(byte slot);
        [DllImport(lib)]
        static extern int GetMCUSlotCount();

        [DllImport(lib)]
        public static extern UInt32 FloatToHex(float fVal);
        [DllImport(lib)]
        public static extern float HexToFloat(UInt32 hex);

        [DllImport(lib)]
        public static extern void i8KWriteDO(short slot, short doCh, UInt32 lVal);

        [DllImport(lib)]
        public static extern UInt32 i8KReadDO(short slot);

        [DllImport(lib)]
        public static extern UInt32 i8KDI(short slot, short diCh);

        [DllImport(lib)]
        public static extern int IsSlot(short slot);

        [DllImport(lib)]
        public static extern int GetCPUType();
        
        /// <summary>
        /// GetTickCount gives milliseconds since system start as a 32-bit value, so it wraps to
        /// zero after about 49.7 days.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern uint GetTickCount();
        
        public static void MiniMize(IntPtr handle)
        {
        }

        public static uint Ticks()
        {
            return GetTickCount();
        }

        public static string GetVersion()
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemN = assem.GetName();
            return assemN.Version.ToString();

        }

        public static string GetAppPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase.Substring(8));
            
        }

        static int OSID = 0;
        /// <summary>
        /// Static initialisers run in textual order, so assem must stay above assemN, and assemN
        /// above the two public strings, or they would read a null field when the type loads.
        /// </summary>
        static Assembly assem = Assembly.GetExecutingAssembly();
        static AssemblyName assemN = assem.GetName();
        public static string assemName = assemN.Name;
        public static string assemVer = assemN.Version.ToString();

        public static int GetPlatForm()
        {
            // The native CPU type is stored in OSID as well as being returned.
            OSID = GetCPUType();
            return OSID;
        }

        public static string GetMCUModelName()
        {
            return string.Empty;
        }

        public static string ChangeToSlot(byte slot)
        {
            short wRet = ChangeSlot(slot);
            if (wRet == -1)
                return string.Empty;
            // Codes 0x70, 0x7c and 0x7d map to fixed names, and any other code above 8000 comes
            // back as its decimal text, so 8041 gives "8041". Every other value gives an empty
            // string.
            if ( wRet == 0x70)
                return "8017H";
            else if ( wRet == 0x7c)
                return "8017C";
            else if (wRet == 0x7d)
                return "8017D";
            else if ( wRet > 8000)
                return string.Format("{0}",wRet );            
            
            return string.Empty;
        }

        public static int  GetSlotCount()
        {
            return GetMCUSlotCount();
        }

        public static int QueryPerformanceCounter(ref long  count)
        {          
              // The native call fills count by reference, and its int result is passed back
              // unchanged.
              return QueryCounter( ref count);           
        }

        public static int QueryPerformanceFrequency(ref long  frequency)
        {
            return QueryFrequency(ref frequency);
        }

        public static uint TicksCount()
        {
            // Returns the same Kernel32 millisecond count as Ticks.
            return Ticks();
        }
    }
}
