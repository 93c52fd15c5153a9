// Stand-in for the host program's DIO protocol calls, on the simulated module.
using System;

namespace LANNOTRA
{
    public static class DIOProtocol
    {
        static uint DOMask(CIO io) { return Protocol.Mask(io.module.doCh); }

        static short Bits(CIO io, ref CmdDebug cmd, string sent, uint value, byte[] bits)
        {
            Protocol.toBinary(value, (short)bits.Length, bits);
            return Protocol.R(io, ref cmd, sent, "!" + Utility.Hex((int)value, 8), true);
        }

        /// <summary>The DI inputs, inverted while the reverse flag is 1.</summary>
        public static short ReadDI(CIO io, ref CmdDebug cmd, ref uint value, byte[] bits)
        {
            uint di = io.device.Get<short>("diReverse", 0) == 1 ? ~io.device.di : io.device.di;
            value = di & Protocol.Mask(io.module.diCh);
            return Bits(io, ref cmd, "$" + Protocol.Addr(io) + "6", value, bits);
        }

        public static short ReadDO(CIO io, ref CmdDebug cmd, ref uint value, byte[] bits)
        {
            value = io.device.Get<uint>("do", io.device.Get<uint>("doPowerOn", 0));
            return Bits(io, ref cmd, "@" + Protocol.Addr(io), value, bits);
        }

        public static short WriteDO(CIO io, ref CmdDebug cmd, uint value)
        {
            bool ok = (value & ~DOMask(io)) == 0;
            if (ok)
                io.device.Set("do", value);
            return Protocol.R(io, ref cmd, "@" + Protocol.Addr(io) + Utility.Hex((int)value, io.module.doCh > 8 ? 4 : 2), ">", ok);
        }

        public static short WriteDOBit(CIO io, ref CmdDebug cmd, short ch, byte bit)
        {
            uint value = io.device.Get<uint>("do", 0);
            bool ok = ch >= 0 && ch < io.module.doCh && bit <= 1;
            if (ok)
                io.device.Set("do", bit == 1 ? value | (1u << ch) : value & ~(1u << ch));
            return Protocol.R(io, ref cmd, "#" + Protocol.Addr(io) + "1" + ch + "0" + bit, ">", ok);
        }

        public static short GetDOPowerON(CIO io, ref CmdDebug cmd, ref uint value, byte[] bits)
        {
            value = io.device.Get<uint>("doPowerOn", 0);
            return Bits(io, ref cmd, "~" + Protocol.Addr(io) + "4P", value, bits);
        }

        /// <summary>Stores the power-on outputs and turns the power-on value on.</summary>
        public static short SetDOPowerON(CIO io, ref CmdDebug cmd, uint value)
        {
            bool ok = (value & ~DOMask(io)) == 0;
            if (ok)
            {
                io.device.Set("doPowerOn", value);
                io.device.Set("doPowerOnEnabled", (short)1);
            }
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "5P" + Utility.Hex((int)value, 4), "!" + Protocol.Addr(io), ok);
        }

        /// <summary>Stores value under key when it has no bit outside mask.</summary>
        static short Store(CIO io, ref CmdDebug cmd, string key, uint value, uint mask, string sent)
        {
            return Protocol.Put(io, ref cmd, (value & ~mask) == 0, key, value, sent);
        }

        public static short SetSafeValue(CIO io, ref CmdDebug cmd, uint value)
        {
            return Store(io, ref cmd, "doSafe", value, DOMask(io), "~" + Protocol.Addr(io) + "5S" + Utility.Hex((int)value, 4));
        }

        public static short GetDOSafeValue(CIO io, ref CmdDebug cmd, ref uint value, byte[] bits)
        {
            value = io.device.Get<uint>("doSafe", 0);
            return Bits(io, ref cmd, "~" + Protocol.Addr(io) + "4S", value, bits);
        }

        public static short DisablePowerOnValue(CIO io, ref CmdDebug cmd)
        {
            io.device.Set("doPowerOnEnabled", (short)0);
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "PD", "!" + Protocol.Addr(io), true);
        }

        /// <summary>1 while the power-on value is in use.</summary>
        public static short GetPowerONStatus(CIO io, ref CmdDebug cmd, ref short state)
        {
            state = io.device.Get<short>("doPowerOnEnabled", 0);
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "PS", "!" + Protocol.Addr(io) + state, true);
        }

        /// <summary>One PWM preset 0..7 for each group of 8 channels (0 = normal output).</summary>
        public static short SetDOPWMMode(CIO io, ref CmdDebug cmd, byte group0, byte group1)
        {
            bool ok = group0 <= 7 && group1 <= 7;
            if (ok)
            {
                io.device.Set("pwm0", group0);
                io.device.Set("pwm1", group1);
            }
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "PWM" + group0 + group1, "!" + Protocol.Addr(io), ok);
        }

        public static short GetDOPWMMode(CIO io, ref CmdDebug cmd, ref byte group0, ref byte group1)
        {
            group0 = io.device.Get<byte>("pwm0", 0);
            group1 = io.device.Get<byte>("pwm1", 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "PWM", "!" + Protocol.Addr(io) + group0 + group1, true);
        }

        public static short GetDIReverseFlag(CIO io, ref CmdDebug cmd, ref short flag)
        {
            flag = io.device.Get<short>("diReverse", 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "RV", "!" + Protocol.Addr(io) + flag, true);
        }

        public static short SetDIReverseFlag(CIO io, ref CmdDebug cmd, short flag)
        {
            return Protocol.Put(io, ref cmd, flag == 0 || flag == 1, "diReverse", flag, "$" + Protocol.Addr(io) + "RV" + flag);
        }

        public static short GetUIOConfig(CIO io, ref CmdDebug cmd, ref ushort type, byte[] config)
        {
            type = io.device.Get<ushort>("uioType", 0);
            byte[] stored = io.device.Get("uioConfig", new byte[16]);
            Array.Copy(stored, config, Math.Min(stored.Length, config.Length));
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "UIO", "!" + Protocol.Addr(io) + Utility.Hex(type, 4), true);
        }

        /// <summary>LC101: 0 or 1; the 104 family: a pattern 0..7.</summary>
        public static short SetDIConnection(CIO io, ref CmdDebug cmd, short mode)
        {
            return Protocol.Put(io, ref cmd, mode >= 0 && mode <= (io.module.ID.Contains("101") ? 1 : 7), "diConnection", mode, "$" + Protocol.Addr(io) + "DC" + mode);
        }

        public static short GetDIConnection(CIO io, ref CmdDebug cmd, ref short mode)
        {
            mode = io.device.Get<short>("diConnection", 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "DC", "!" + Protocol.Addr(io) + mode, true);
        }

        public static short SetONDelayTime(CIO io, ref CmdDebug cmd, short ms)
        {
            return Protocol.Put(io, ref cmd, ms >= 0 && ms <= 3000, "onDelay", ms, "$" + Protocol.Addr(io) + "OD" + ms);
        }

        public static short GetONDelayTime(CIO io, ref CmdDebug cmd, ref short ms)
        {
            ms = io.device.Get<short>("onDelay", 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "OD", "!" + Protocol.Addr(io) + ms, true);
        }

        /// <summary>The rising edges DI ch has counted since it was last cleared.</summary>
        public static short ReadDICounter(CIO io, ref CmdDebug cmd, short ch, ref uint count)
        {
            bool ok = ch >= 0 && ch < io.module.diCh;
            if (ok)
                count = io.device.diCount[ch];
            return Protocol.R(io, ref cmd, "#" + Protocol.Addr(io) + ch, "!" + Protocol.Addr(io) + count.ToString("D5"), ok);
        }

        public static short ClearDICounter(CIO io, ref CmdDebug cmd, short ch)
        {
            bool ok = ch >= 0 && ch < io.module.diCh;
            if (ok)
                io.device.diCount[ch] = 0;
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "C" + ch, "!" + Protocol.Addr(io), ok);
        }

        /// <summary>level 1: the DIs that rose since the last clear; level 0: those that fell.</summary>
        public static short ReadDILatch(CIO io, ref CmdDebug cmd, short level, ref uint value, byte[] bits)
        {
            value = (level == 1 ? io.device.diHigh : io.device.diLow) & Protocol.Mask(io.module.diCh);
            return Bits(io, ref cmd, "$" + Protocol.Addr(io) + "L" + level, value, bits);
        }

        public static short ClearDILatch(CIO io, ref CmdDebug cmd)
        {
            io.device.diHigh = io.device.diLow = 0;
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "C", "!" + Protocol.Addr(io), true);
        }

        /// <summary>Bit i on: an alarm while DI i is on.</summary>
        public static short SetDIAlarm(CIO io, ref CmdDebug cmd, uint enabled)
        {
            return Store(io, ref cmd, "diAlarm", enabled, Protocol.Mask(io.module.diCh), "~" + Protocol.Addr(io) + "DA" + Utility.Hex((int)enabled, 2));
        }

        public static short GetDIAlarm(CIO io, ref CmdDebug cmd, ref uint enabled, byte[] bits)
        {
            enabled = io.device.Get<uint>("diAlarm", 0);
            return Bits(io, ref cmd, "~" + Protocol.Addr(io) + "DA", enabled, bits);
        }

        /// <summary>The DOs an alarm locks: every DO while any DI with its alarm on is on.</summary>
        public static short GetDIAlarmStatus(CIO io, ref CmdDebug cmd, ref uint locked, byte[] bits)
        {
            locked = (io.device.di & io.device.Get<uint>("diAlarm", 0)) != 0 ? DOMask(io) : 0;
            return Bits(io, ref cmd, "~" + Protocol.Addr(io) + "DS", locked, bits);
        }
    }
}
