// Stand-in for the host program's module-configuration, host-watchdog and switch calls,
// on the simulated module (same shape as the other protocol calls).
using System;

namespace LANNOTRA
{
    public static partial class Protocol
    {
        /// <summary>$AA2: the module's type code (FF while its channels' differ), baud/parity byte (CC)
        /// and format byte (FF).</summary>
        public static short GetModuleConfig(CIO io, ref CmdDebug cmd, ref byte tt, ref byte cc, ref byte ff)
        {
            tt = (byte)io.device.Get("TT", io.TT);
            for (int ch = 1; ch < io.module.aiCh; ch++)
                if (Protocol.TypeOf(io, ch) != Protocol.TypeOf(io, 0))
                    tt = 0xFF;
            cc = io.device.Get<byte>("CC", 0x06);
            ff = (byte)io.device.Get("FF", io.FF);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "2", "!" + Protocol.Addr(io) + Utility.Hex(tt, 2) + Utility.Hex(cc, 2) + Utility.Hex(ff, 2), true);
        }

        /// <summary>%AANNTTCCFF: new address, type code (other than FF: every channel's too), baud code
        /// 3..A (+ parity in bits 6-7), format byte.</summary>
        public static short SetModuleConfig(CIO io, ref CmdDebug cmd, int address, byte tt, byte cc, byte ff)
        {
            string sent = "%" + Protocol.Addr(io) + Utility.Hex(address, 2) + Utility.Hex(tt, 2) + Utility.Hex(cc, 2) + Utility.Hex(ff, 2);
            bool ok = address >= 0 && address <= 0xFF && (cc & 0x3F) >= 3 && (cc & 0x3F) <= 0x0A;
            if (ok)
            {
                io.device.Set("TT", (short)tt);
                for (int ch = 0; ch < io.module.aiCh && tt != 0xFF; ch++)
                    io.device.Set("type" + ch, tt);
                io.device.Set("CC", cc);
                io.device.Set("FF", (short)ff);
                io.netAddress = address;
            }
            return Protocol.R(io, ref cmd, sent, "!" + Protocol.Addr(io), ok);
        }

        /// <summary>Response delay in ms (0..30).</summary>
        public static short SetResponseDelay(CIO io, ref CmdDebug cmd, short ms)
        {
            return Protocol.Put(io, ref cmd, ms >= 0 && ms <= 30, "delay", ms, "~" + Protocol.Addr(io) + "RD" + Utility.Hex(ms, 2));
        }

        public static short GetResponseDelay(CIO io, ref CmdDebug cmd, ref short ms)
        {
            ms = io.device.Get<short>("delay", 0);
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "RD", "!" + Protocol.Addr(io) + Utility.Hex(ms, 2), true);
        }

        /// <summary>0 DCON, 1 Modbus RTU, 2 Modbus with engineering values.</summary>
        public static short SetProtocolMode(CIO io, ref CmdDebug cmd, short protocol)
        {
            return Protocol.Put(io, ref cmd, protocol >= 0 && protocol <= 2, "protocol", protocol, "$" + Protocol.Addr(io) + "PE" + protocol);
        }

        public static short GetProtocolMode(CIO io, ref CmdDebug cmd, ref short protocol)
        {
            protocol = io.device.Get("protocol", io.useProtocol);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "PE", "!" + Protocol.Addr(io) + protocol, true);
        }

        /// <summary>~AA3EVV: enable and timeout in 0.1 s units (1..255).</summary>
        public static short SetHostWDT(CIO io, ref CmdDebug cmd, bool enable, byte timeout)
        {
            bool ok = timeout > 0;
            if (ok)
            {
                io.device.Set("wdtEnable", enable);
                io.device.Set("wdtTimeout", timeout);
                io.device.Set("hostOK", DateTime.Now);
            }
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "3" + (enable ? "1" : "0") + Utility.Hex(timeout, 2), "!" + Protocol.Addr(io), ok);
        }

        public static short GetHostWDT(CIO io, ref CmdDebug cmd, ref bool enable, ref byte timeout)
        {
            enable = io.device.Get("wdtEnable", false);
            timeout = io.device.Get<byte>("wdtTimeout", 0xFF);
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "2", "!" + Protocol.Addr(io) + (enable ? "1" : "0") + Utility.Hex(timeout, 2), true);
        }

        /// <summary>~**: the host is alive.</summary>
        public static short HostOK(CIO io, ref CmdDebug cmd)
        {
            io.device.Set("hostOK", DateTime.Now);
            return Protocol.R(io, ref cmd, "~**", "", true);
        }

        /// <summary>~AA0: status 04 once the enabled watchdog saw no Host OK within its timeout; kept until reset.</summary>
        public static short GetModuleStatus(CIO io, ref CmdDebug cmd, ref byte status)
        {
            DateTime last = io.device.Get("hostOK", DateTime.Now);
            if (io.device.Get("wdtEnable", false) && (DateTime.Now - last).TotalMilliseconds > io.device.Get<byte>("wdtTimeout", 0xFF) * 100)
                io.device.Set("wdtTimedOut", true);
            status = (byte)(io.device.Get("wdtTimedOut", false) ? 4 : 0);
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "0", "!" + Protocol.Addr(io) + Utility.Hex(status, 2), true);
        }

        public static short ResetModuleStatus(CIO io, ref CmdDebug cmd)
        {
            io.device.Set("wdtTimedOut", false);
            io.device.Set("hostOK", DateTime.Now);
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "1", "!" + Protocol.Addr(io), true);
        }

        /// <summary>The rotary switch and the DIP switches (bit i = switch i on).</summary>
        public static short GetDipSwitch(CIO io, ref CmdDebug cmd, ref byte rotary, ref uint dip)
        {
            rotary = io.device.rotary;
            dip = io.device.dip;
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "DS", "!" + Protocol.Addr(io) + Utility.Hex(rotary, 2) + Utility.Hex((int)dip, 4), true);
        }
    }
}
