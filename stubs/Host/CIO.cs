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
        public List<string> serviceCmds = new List<string>();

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
