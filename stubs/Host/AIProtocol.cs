// Stand-in for the host program's AI protocol calls, on the simulated module.
using System;

namespace LANNOTRA
{
    public static class AIProtocol
    {
        static bool IsRtd(byte t)
        {
            return (t >= 0x20 && t <= 0x2F) || (t >= 0x80 && t <= 0x85);
        }

        /// <summary>
        /// The input of channel ch in the format asked: 0 engineering units (Modbus: integer
        /// scaled by Var.gMEnginSize), 1 % of full scale, 2 two's-complement hex, 3 ohms (RTD
        /// types). Returns 19 below the type's range and 20 above it.
        /// </summary>
        public static short ReadAI(CIO io, ref CmdDebug cmd, short ch, short format, short typeCode, ref float value, ref short hex)
        {
            int c = ch == -1 ? io.device.Get<short>("select7016", 0) : ch;
            string sent = "#" + Protocol.Addr(io) + (ch == -1 ? "" : ch.ToString());
            byte t = (byte)typeCode;
            float min = Var.gTypeMin[t], max = Var.gTypeMax[t];
            if (c < 0 || c >= io.module.aiCh || c >= io.device.ai.Length || min == max || format < 0 || format > 3 || (format == 3 && !IsRtd(t)))
                return Protocol.R(io, ref cmd, sent, "", false);
            float v = io.device.ai[c];
            bool bipolar = min < 0;
            float span = Math.Max(Math.Abs(min), Math.Abs(max));
            if (v < min || v > max)
            {
                value = v;
                hex = unchecked((short)(bipolar ? (v < min ? 0x8000 : 0x7FFF) : (v < min ? 0 : 0xFFFF)));
                return Protocol.Reply(io, ref cmd, sent, v < min ? "-0000" : "+9999", (short)(v < min ? 19 : 20));
            }
            float fraction = bipolar ? v / span : (v - min) / (max - min);
            hex = unchecked((short)(bipolar ? (int)Math.Round(fraction * 32767) : (ushort)Math.Round(fraction * 65535)));
            if (format == 0)
                value = io.useProtocol >= 1 ? (float)Math.Round(v * Var.gMEnginSize[t]) : v;
            else if (format == 1)
                value = (float)Math.Round(fraction * 100, 2);
            else if (format == 2)
                value = v;
            else
                value = (t == 0x2A || t == 0x2D || t == 0x85 ? 1000 : t == 0x28 || t == 0x29 ? 120 : 100) * (1 + 0.00385f * v);
            return Protocol.R(io, ref cmd, sent, format == 2 ? ">" + string.Format("{0:X4}", hex) : ">" + (value < 0 ? "" : "+") + value, true);
        }

        public static short Set7016ChannelSelect(CIO io, ref CmdDebug cmd, short ch)
        {
            return Protocol.Put(io, ref cmd, ch == 0 || ch == 1, "select7016", ch, "$" + Protocol.Addr(io) + "B" + ch);
        }

        public static short Set7016DualChannel(CIO io, ref CmdDebug cmd)
        {
            io.device.Set("select7016", (short)2);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "B2", "!" + Protocol.Addr(io), true);
        }

        /// <summary>mode 0 = channel 0, 1 = channel 1, 2 = both.</summary>
        public static short Get7016ChannelSelect(CIO io, ref CmdDebug cmd, ref short mode)
        {
            mode = io.device.Get<short>("select7016", 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "B", "!" + Protocol.Addr(io) + mode, true);
        }

        public static short SetSampleConfig_AI(CIO io, ref CmdDebug cmd, byte rate)
        {
            return Protocol.Put(io, ref cmd, rate <= 1, "sampleRate", rate, "$" + Protocol.Addr(io) + "SR" + rate);
        }

        public static short GetSampleConfig_AI(CIO io, ref CmdDebug cmd, ref byte rate)
        {
            rate = io.device.Get<byte>("sampleRate", 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "SR", "!" + Protocol.Addr(io) + rate, true);
        }

        /// <summary>A channel's offset (ch -1: the module's) under key, sent as command letter, sign and 4 digits of 1/scale degree.</summary>
        static short SetOffset(CIO io, ref CmdDebug cmd, string key, string letter, short ch, short offset, float scale)
        {
            return Protocol.Put(io, ref cmd, ch >= -1 && ch < io.module.aiCh, key + ch, offset / scale, "$" + Protocol.Addr(io) + letter + ch + (offset < 0 ? "-" : "+") + Math.Abs(offset).ToString("D4"));
        }

        static short GetOffset(CIO io, ref CmdDebug cmd, string key, string letter, short ch, ref float offsetDegC)
        {
            bool ok = ch >= -1 && ch < io.module.aiCh;
            if (ok)
                offsetDegC = io.device.Get<float>(key + ch, 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + letter + ch, "!" + Protocol.Addr(io) + offsetDegC, ok);
        }

        /// <summary>The CJC offset comes in tenths of a degree on the 18 family, hundredths on the 19 family.</summary>
        public static short SetCJCOffset(CIO io, ref CmdDebug cmd, short ch, short offset)
        {
            return SetOffset(io, ref cmd, "cjc", "9", ch, offset, io.module.ID.Contains("19") ? 100 : 10);
        }

        public static short GetCJCOffset(CIO io, ref CmdDebug cmd, short ch, ref float offsetDegC)
        {
            return GetOffset(io, ref cmd, "cjc", "9", ch, ref offsetDegC);
        }

        /// <summary>A channel's temperature offset, in tenths of a degree.</summary>
        public static short SetTemperOffset(CIO io, ref CmdDebug cmd, short ch, short offset)
        {
            return SetOffset(io, ref cmd, "temperOffset", "A", ch, offset, 10);
        }

        public static short GetTemperOffset(CIO io, ref CmdDebug cmd, short ch, ref float offsetDegC)
        {
            return GetOffset(io, ref cmd, "temperOffset", "A", ch, ref offsetDegC);
        }

        /// <summary>The cold junction's temperature ("cjcTemperature", 25 by default) with the module's CJC offset.</summary>
        public static short GetCJCTemperature(CIO io, ref CmdDebug cmd, ref float temperature)
        {
            temperature = io.device.Get("cjcTemperature", 25f) + io.device.Get("cjc-1", 0f);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "3", ">" + (temperature < 0 ? "" : "+") + temperature, true);
        }

        /// <summary>The LED display: 1 shows the module's reading, 2 what the host sends.</summary>
        public static short SetLEDControl(CIO io, ref CmdDebug cmd, short mode)
        {
            return Protocol.Put(io, ref cmd, mode == 1 || mode == 2, "ledControl", mode, "$" + Protocol.Addr(io) + "8" + mode);
        }

        public static short GetLEDControl(CIO io, ref CmdDebug cmd, ref short mode)
        {
            mode = io.device.Get<short>("ledControl", 1);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "8", "!" + Protocol.Addr(io) + mode, true);
        }

        static short ModuleMode(CIO io) { return io.device.Get<short>("alarmMode", 0); }

        static short ChannelMode(CIO io, int ch)
        {
            return io.device.Get<short>("alarmMode" + ch, ch == 0 ? ModuleMode(io) : (short)0);
        }

        static float Limit(CIO io, int ch, short hiLo)
        {
            string key = (hiLo == 1 ? "hi" : "lo");
            byte t = Protocol.TypeOf(io, Math.Max(ch, 0));
            float module = io.device.Get<float>(key + "-1", hiLo == 1 ? Var.gTypeMax[t] : Var.gTypeMin[t]);
            return io.device.Get<float>(key + ch, module);
        }

        /// <summary>The channel's alarms now; in latch mode an alarm stays on until it is cleared.</summary>
        static void Alarm(CIO io, int ch, out bool hi, out bool lo)
        {
            short mode = ChannelMode(io, ch);
            float v = ch < io.device.ai.Length ? io.device.ai[ch] : 0;
            hi = mode > 0 && v > Limit(io, ch, 1);
            lo = mode > 0 && v < Limit(io, ch, 0);
            if (mode == 2)
            {
                if (hi) io.device.Set("hiLatch" + ch, true);
                if (lo) io.device.Set("loLatch" + ch, true);
                hi = io.device.Get("hiLatch" + ch, false);
                lo = io.device.Get("loLatch" + ch, false);
            }
        }

        /// <summary>alarmMode 0 off, 1 momentary, 2 latch; doValue bit 0 low alarm, bit 1 high alarm while alarms are on.</summary>
        public static short GetSimpleAI_AlarmStatus_DIO(CIO io, ref CmdDebug cmd, ref short alarmMode, ref short doValue, ref short diValue)
        {
            bool hi, lo;
            alarmMode = ModuleMode(io);
            Alarm(io, 0, out hi, out lo);
            doValue = alarmMode > 0 ? (short)((lo ? 1 : 0) | (hi ? 2 : 0)) : io.device.Get<short>("aiDO", 0);
            diValue = (short)(io.device.di & Protocol.Mask(io.module.diCh));
            return Protocol.R(io, ref cmd, "@" + Protocol.Addr(io) + "DI", "!" + Protocol.Addr(io) + alarmMode + Utility.Hex(doValue, 2) + Utility.Hex(diValue, 2), true);
        }

        public static short SetAI_DOOutput(CIO io, ref CmdDebug cmd, short ch, short value)
        {
            short dos = io.device.Get<short>("aiDO", 0);
            return Protocol.Put(io, ref cmd, ch >= -1 && ch < 16, "aiDO", ch == -1 ? value : (short)(value != 0 ? dos | (1 << ch) : dos & ~(1 << ch)), "@" + Protocol.Addr(io) + "DO" + (ch == -1 ? Utility.Hex(value, 2) : ch + "=" + value));
        }

        public static short ClearAI_AlarmLatch(CIO io, ref CmdDebug cmd, short hiLo, short ch)
        {
            for (int i = 0; i < io.module.aiCh; i++)
                if (ch == -1 || ch == i)
                    io.device.Set((hiLo == 1 ? "hiLatch" : "loLatch") + i, false);
            return Protocol.R(io, ref cmd, "@" + Protocol.Addr(io) + "C" + (hiLo == 1 ? "H" : "L") + (ch == -1 ? "" : ch.ToString()), "!" + Protocol.Addr(io), ch >= -1 && ch < io.module.aiCh);
        }

        public static short GetAIAlarmON_HiLo(CIO io, ref CmdDebug cmd, short ch, ref short selCh, ref short status, byte[] hiAlarm, byte[] loAlarm)
        {
            string answer = "!" + Protocol.Addr(io);
            for (int i = 0; i < hiAlarm.Length && i < loAlarm.Length; i++)
            {
                bool hi, lo;
                Alarm(io, i, out hi, out lo);
                hiAlarm[i] = (byte)(hi ? 1 : 0);
                loAlarm[i] = (byte)(lo ? 1 : 0);
                answer += hiAlarm[i] + "" + loAlarm[i];
            }
            selCh = ch;
            return Protocol.R(io, ref cmd, "@" + Protocol.Addr(io) + "RA", answer, true);
        }

        public static short SetPower_Safe_AI(CIO io, ref CmdDebug cmd, ushort powerOnMask, ushort safeMask)
        {
            io.device.Set("aiPowerOn", powerOnMask);
            io.device.Set("aiSafe", safeMask);
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "5" + Utility.Hex(powerOnMask, 4) + Utility.Hex(safeMask, 4), "!" + Protocol.Addr(io), true);
        }

        public static short GetPower_Safe_AI(CIO io, ref CmdDebug cmd, ref ushort powerOnMask, ref ushort safeMask)
        {
            if (!io.device.mute)
            {
                powerOnMask = io.device.Get<ushort>("aiPowerOn", 0);
                safeMask = io.device.Get<ushort>("aiSafe", 0);
            }
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "4", "!" + Protocol.Addr(io) + Utility.Hex(powerOnMask, 4) + Utility.Hex(safeMask, 4), true);
        }

        public static short DisableAI_ChAlarm(CIO io, ref CmdDebug cmd, short ch)
        {
            return SetChMode(io, ref cmd, ch, 0);
        }

        public static short EnableAI_ChAlarmMode(CIO io, ref CmdDebug cmd, short ch, string mode)
        {
            return SetChMode(io, ref cmd, ch, (short)"DML".IndexOf(mode ?? "?"));
        }

        static short SetChMode(CIO io, ref CmdDebug cmd, short ch, short mode)
        {
            return Protocol.Put(io, ref cmd, ch >= 0 && ch < io.module.aiCh && mode >= 0 && mode <= 2, "alarmMode" + ch, mode, "@" + Protocol.Addr(io) + "E" + ch + "DML"[Math.Max((int)mode, 0)]);
        }

        public static short DisableAI_Alarm(CIO io, ref CmdDebug cmd, short a, short b)
        {
            io.device.Set("alarmMode", (short)0);
            return Protocol.R(io, ref cmd, "@" + Protocol.Addr(io) + "DA", "!" + Protocol.Addr(io), true);
        }

        public static short EnableSimpleAI_Alarm(CIO io, ref CmdDebug cmd, string mode)
        {
            short m = (short)"DML".IndexOf(mode ?? "?");
            return Protocol.Put(io, ref cmd, m > 0, "alarmMode", m, "@" + Protocol.Addr(io) + "EA" + mode);
        }

        /// <summary>hiLo 1 high, 0 low. Per-channel limits on Modbus come scaled by Var.gMEnginSize.</summary>
        public static short SetSimpleAI_AlarmLimit(CIO io, ref CmdDebug cmd, short ch, byte typeCode, short hiLo, float limit)
        {
            float eng = io.useProtocol > 0 && ch >= 0 ? limit / Var.gMEnginSize[typeCode] : limit;
            return Protocol.Put(io, ref cmd, ch >= -1 && ch < io.module.aiCh && eng >= Var.gTypeMin[typeCode] && eng <= Var.gTypeMax[typeCode], (hiLo == 1 ? "hi" : "lo") + ch, eng, "@" + Protocol.Addr(io) + (hiLo == 1 ? "HI" : "LO") + (ch == -1 ? "" : ch.ToString()) + limit);
        }

        public static short GetSimpleAI_AlarmLimit(CIO io, ref CmdDebug cmd, short ch, short hiLo, ref float limit)
        {
            bool ok = ch >= -1 && ch < io.module.aiCh;
            if (ok)
            {
                limit = Limit(io, ch, hiLo);
                if (io.useProtocol > 0 && ch >= 0)
                    limit *= Var.gMEnginSize[Protocol.TypeOf(io, ch)];
            }
            return Protocol.R(io, ref cmd, "@" + Protocol.Addr(io) + "R" + (hiLo == 1 ? "H" : "L") + (ch == -1 ? "" : ch.ToString()), "!" + Protocol.Addr(io) + limit, ok);
        }

        public static short GetAI_ChAlarmMode(CIO io, ref CmdDebug cmd, short ch, ref short mode)
        {
            bool ok = ch >= 0 && ch < io.module.aiCh;
            if (ok)
                mode = io.device.Get<short>("alarmMode" + ch, 0);
            return Protocol.R(io, ref cmd, "@" + Protocol.Addr(io) + "M" + ch, "!" + Protocol.Addr(io) + mode, ok);
        }

        /// <summary>"C" shows Celsius (read back as 0), "F" Fahrenheit (1).</summary>
        public static short SetDisplayFormat(CIO io, ref CmdDebug cmd, string format)
        {
            return Protocol.Put(io, ref cmd, format == "C" || format == "F", "displayFormat", (short)(format == "F" ? 1 : 0), "$" + Protocol.Addr(io) + "DF" + format);
        }

        public static short GetDisplayFormat(CIO io, ref CmdDebug cmd, ref short format)
        {
            format = io.device.Get<short>("displayFormat", 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "DF", "!" + Protocol.Addr(io) + (format == 0 ? "C" : "F"), true);
        }

        /// <summary>0 differential, 1 single-ended (the module's jumper).</summary>
        public static short Get17ZSingleEnded(CIO io, ref CmdDebug cmd, ref byte mode)
        {
            mode = io.device.singleEnded;
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "SE", "!" + Protocol.Addr(io) + mode, true);
        }
    }
}
