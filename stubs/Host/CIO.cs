// Stand-in for the host program's CIO (one module on the bus), its module description
// and the command trace record. Not part of LANNOTRA: the real host builds these.
using System;
using System.Collections.Generic;
using System.IO;

namespace LANNOTRA
{
    /// <summary>Static description of the connected module.</summary>
    public class ModuleInfo
    {
        public string ID = "";
        public string Firmware = "";
        public short aiCh, aoCh, diCh, doCh, cfCh;
        public bool autoConfig, ru87K, remote8K, hasDIActive;
        public int moduleType;
    }

    public class CIO
    {
        public ModuleInfo module = new ModuleInfo();
        /// <summary>The simulated module the protocol calls work on.</summary>
        public SimModule device = new SimModule();
        public short TT, FF;
        public short useProtocol;
        public short remoteProtocol;
        public bool isOffline, isRemote;
        public short slotLocate = -1;
        public int ifDebug;
        public short supportedProtocol;
        public int netAddress = 1;
        /// <summary>Service commands traced while a Modbus protocol is in use.</summary>
        internal List<string> serviceCmds = new List<string>();

        /// <summary>
        /// Sends the raw command cmd.cmd; the simulated module answers a few read commands
        /// ($AAM name, $AAF firmware, $AA2 configuration, #AA / #AAN analog inputs, $AA6 DIO) into
        /// cmd.rec and returns 0. Anything else gets no answer: a time-out, 1.
        /// </summary>
        public short SendCommand(ref CmdDebug cmd)
        {
            string c = (cmd.cmd ?? "").Trim().ToUpperInvariant();
            string aa = Utility.Hex(netAddress, 2);
            string rec = null;
            if (c.Length >= 3 && c.Substring(1, 2) == aa)
            {
                string rest = c.Substring(3);
                if (c[0] == '$' && rest == "M") rec = "!" + aa + module.ID;
                else if (c[0] == '$' && rest == "F") rec = "!" + aa + module.Firmware;
                else if (c[0] == '$' && rest == "2") rec = "!" + aa + Utility.Hex(device.Get("TT", TT), 2) + Utility.Hex(device.Get<byte>("CC", 6), 2) + Utility.Hex(device.Get("FF", FF), 2);
                else if (c[0] == '$' && rest == "6") rec = "!" + Utility.Hex((int)device.Get<uint>("do", 0), 2) + Utility.Hex((int)device.di, 2) + "00";
                else if (c[0] == '#' && rest.Length == 0 && module.aiCh > 0)
                {
                    rec = ">";
                    for (int i = 0; i < module.aiCh && i < device.ai.Length; i++)
                        rec += device.ai[i].ToString("+000.000;-000.000", System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (c[0] == '#' && rest.Length == 1 && char.IsDigit(rest[0]) && rest[0] - '0' < module.aiCh)
                    rec = ">" + device.ai[rest[0] - '0'].ToString("+000.000;-000.000", System.Globalization.CultureInfo.InvariantCulture);
            }
            cmd.rec = rec ?? "";
            EventCenter.Config(0, cmd.cmdName, cmd.cmd + " -> " + (rec ?? "(time-out)"));
            return (short)(rec == null ? 1 : 0);
        }

        public void SaveServiceCmd(string path, string fileName, string moduleId)
        {
            Directory.CreateDirectory(path);
            File.WriteAllLines(Path.Combine(path, fileName), serviceCmds.ToArray());
        }
    }

    public struct CmdDebug
    {
        public string cmdName;
        public string cmd;
        public string rec;

        public CmdDebug(string name)
        {
            cmdName = name;
            cmd = "";
            rec = "";
        }
    }
}
