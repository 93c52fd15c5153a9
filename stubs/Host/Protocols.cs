// Stand-in for the host program's protocol library. Each call works on the CIO's simulated
// module (SimModule): it reads and writes its state, converts between the data formats and
// type-code ranges, returns 0 when done and non-zero for a bad channel or argument, fills
// CmdDebug.cmd/rec with the request and the answer, and raises the config event (grade 0).
using System;
using System.Linq;
using System.Reflection;

namespace LANNOTRA
{
    public static partial class Protocol
    {
        public static string assemName = "Protocol";
        public static string assemVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public static void toBinary(uint value, short count, byte[] bits)
        {
            for (int i = 0; i < count && i < bits.Length; i++)
                bits[i] = (byte)((value >> i) & 1);
        }

        /// <summary>Records the exchange on the trace and the event log, and passes ret on.</summary>
        internal static short Reply(CIO io, ref CmdDebug cmd, string sent, string answer, short ret)
        {
            if (io.device.mute)
                ret = 1;
            cmd.cmd = sent;
            cmd.rec = ret == 0 ? answer : "?" + Utility.Hex(io.netAddress, 2);
            if (io.useProtocol > 0)
                io.serviceCmds.Add(cmd.cmdName + "," + cmd.cmd + "," + cmd.rec);
            EventCenter.Config(0, cmd.cmdName, cmd.cmd + " -> " + cmd.rec);
            return ret;
        }

        internal static short R(CIO io, ref CmdDebug cmd, string sent, string answer, bool ok)
        {
            return Reply(io, ref cmd, sent, answer, (short)(ok ? 0 : 1));
        }

        /// <summary>Stores value under key when ok, and answers the command sent.</summary>
        internal static short Put(CIO io, ref CmdDebug cmd, bool ok, string key, object value, string sent)
        {
            if (ok)
                io.device.Set(key, value);
            return R(io, ref cmd, sent, "!" + Addr(io), ok);
        }

        internal static string Addr(CIO io)
        {
            return Utility.Hex(io.netAddress, 2);
        }

        internal static uint Mask(int count)
        {
            return count >= 32 ? 0xFFFFFFFF : (1u << count) - 1;
        }

        /// <summary>The channel's type code: per channel where one was written, else the module's.</summary>
        internal static byte TypeOf(CIO io, int ch)
        {
            return io.device.Get<byte>("type" + ch, (byte)io.TT);
        }

        public static short SetChTypeCode(CIO io, ref CmdDebug cmd, short ch, byte typeCode)
        {
            bool ok = ch >= 0 && ch < Math.Max(io.module.aiCh, io.module.aoCh);
            if (ok)
                io.device.Set("type" + ch, typeCode);
            return Reply(io, ref cmd, "$" + Addr(io) + "7C" + ch + "R" + Utility.Hex(typeCode, 2), "!" + Addr(io), (short)(ok ? 0 : 1));
        }

        public static short GetChTypeCode(CIO io, ref CmdDebug cmd, short ch, ref byte typeCode)
        {
            bool ok = ch >= 0 && ch < Math.Max(io.module.aiCh, io.module.aoCh);
            if (ok)
                typeCode = TypeOf(io, ch);
            return Reply(io, ref cmd, "$" + Addr(io) + "8C" + ch, "!" + Addr(io) + "C" + ch + "R" + Utility.Hex(typeCode, 2), (short)(ok ? 0 : 1));
        }

        public static short SetChannelStatus(CIO io, ref CmdDebug cmd, uint mask)
        {
            bool ok = (mask & ~Mask(io.module.aiCh)) == 0;
            if (ok)
                io.device.Set("chEnable", mask);
            return Reply(io, ref cmd, "$" + Addr(io) + "5" + Utility.Hex((int)mask, 8), "!" + Addr(io), (short)(ok ? 0 : 1));
        }

        public static short GetChannelStatus(CIO io, ref CmdDebug cmd, ref uint mask)
        {
            mask = io.device.Get<uint>("chEnable", Mask(io.module.aiCh));
            return Reply(io, ref cmd, "$" + Addr(io) + "6", "!" + Addr(io) + Utility.Hex((int)mask, 8), 0);
        }

        public static short GetDSubConnector(CIO io, ref CmdDebug cmd, ref byte status)
        {
            status = io.device.dsub;
            return Reply(io, ref cmd, "$" + Addr(io) + "DS", "!" + Addr(io) + status, 0);
        }
    }
}
