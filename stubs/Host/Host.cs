// Stand-in for the host program's small helpers, the offline command store and the
// type-code enums. Not part of LANNOTRA.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LANNOTRA
{
    public static class IOModule
    {
        public static string assemName = "IOModule";
        public static string assemVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }

    /// <summary>The host refreshes its list of modules with Modbus registers; nothing here needs it.</summary>
    public static class ModTable
    {
        public static void UpdateModbusRegisterSupportModuleList()
        {
        }
    }

    public static class DefValue
    {
        public enum MODULE8K_TYPE { IO = 0, PAC = 2 }
    }

    /// <summary>Commands kept for offline (remote) configuration, one list per slot.</summary>
    public static class OffLineIO
    {
        static Dictionary<short, List<KeyValuePair<string, string>>> store = new Dictionary<short, List<KeyValuePair<string, string>>>();

        static List<KeyValuePair<string, string>> Slot(short slot)
        {
            if (!store.ContainsKey(slot))
                store[slot] = new List<KeyValuePair<string, string>>();
            return store[slot];
        }

        /// <summary>The stored body of the named command, or "" with index -1.</summary>
        public static string GetCmd(short slot, string cmdName, ref int addressListIndex)
        {
            List<KeyValuePair<string, string>> list = Slot(slot);
            addressListIndex = list.FindIndex(p => p.Key == cmdName);
            return addressListIndex == -1 ? "" : list[addressListIndex].Value;
        }

        /// <summary>Stores address + data under the name; leadHex is the command's lead character.</summary>
        public static short SetCmd(CIO io, int netAddress, short slot, ref int addressListIndex, string leadHex, string cmdName, string data)
        {
            List<KeyValuePair<string, string>> list = Slot(slot);
            KeyValuePair<string, string> cmd = new KeyValuePair<string, string>(cmdName, Utility.Hex(netAddress, 2) + data);
            if (addressListIndex >= 0 && addressListIndex < list.Count)
                list[addressListIndex] = cmd;
            else
            {
                list.Add(cmd);
                addressListIndex = list.Count - 1;
            }
            return 0;
        }

        public static short ChangeSingle_DifferentConfigCmd(CIO io, bool isSingleEnded)
        {
            int index = -1;
            GetCmd(io.slotLocate, "SINGLE_ENDED", ref index);
            return SetCmd(io, io.netAddress, io.slotLocate, ref index, "7E", "SINGLE_ENDED", isSingleEnded ? "1" : "0");
        }
    }

    public enum A8 : byte { mVpmDxx_I = 0x20, mTD5_Ix = 0x2D, mVxx_Ix = 0x2F }
    public enum MTC : byte { tcPtRTD_JPT672 = 0x80, tcPtRTD_JPT673, tcPtRTD_Cu53904, tcPtRTD_Cu1000a385, tcPtRTD_Cu1000b1728, tcPtRTD_Cu1000e3851 }
    public enum M2 : byte { rDTB_TC_J = 0x20, rD2_TC_T = 0x2A, R_TEN_TC_J = 0x2B, R_TEN_TC_K, R_TEN_TC_T, R_TEN_TC_E, R_TEN_TC_R }
    public enum M7 : byte { mVxAH05 = 0x07, mVuEz2550 = 0x0D, mmAEPz2550 = 0x1A, mVxML_0100 = 0x1B, mVxML_1524 = 0x1C, mVxML_0524 = 0x1D }
    public enum M9 : byte { mVxR_1000C = 0x1A }
    public enum M9Old : byte { mVxR_1750C = 6, mVxJ_1300C = 8, mAI_0500C = 0x19 }
    public enum TCN : byte { tc_J_500C = 0, tc_R_310C = 7, tc_N_500C = 14, tc_A1_C2_400C = 26 }
    public enum TCC : byte { tc_J_500C = 0, tc_R_1750C = 6, tc_N_1300C = 14, tc_A1_C2_0100C = 25 }
}
