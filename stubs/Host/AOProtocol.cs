// Stand-in for the host program's AO and battery-backup protocol calls, on the simulated module.
using System;

namespace LANNOTRA
{
    public static class AOProtocol
    {
        /// <summary>The range of type code tt % 48: 0 0-20 mA, 1 4-20 mA, 2 0-10 V, 3 +/-10 V, 4 0-5 V, 5 +/-5 V, 6 0-20 mA.</summary>
        static void Range(int tt, out float min, out float max)
        {
            float[] mins = { 0, 4, 0, -10, 0, -5, 0 };
            float[] maxs = { 20, 20, 10, 10, 5, 5, 20 };
            int i = tt % 48 < 7 ? tt % 48 : 0;
            min = mins[i];
            max = maxs[i];
        }

        /// <summary>Full scale of the hex format: 12 bits on 7021/7022/87028C, 14 on a plain 7024, else 16.</summary>
        static int FullScale(CIO io)
        {
            string id = io.module.ID;
            if (id.Contains("7021") || id.Contains("7022") || id.Contains("87028C"))
                return 0xFFF;
            if (id == "7024")
                return 0x3FFF;
            return 0xFFFF;
        }

        /// <summary>Engineering units from the value or hex in the given format.</summary>
        static float ToEngineering(CIO io, int ch, short format, float value, int hex)
        {
            float min, max;
            Range(Protocol.TypeOf(io, Math.Max(ch, 0)), out min, out max);
            if (format == 0)
            {
                if (io.useProtocol < 1)
                    return value;
                return (value > 36767 ? value - 65536 : value) / 1000;
            }
            if (format == 1)
                return min < 0 ? value / 100 * max : min + value / 100 * (max - min);
            int full = FullScale(io);
            hex &= full;
            if (min >= 0 || io.module.ID.Contains("26"))
                return min + (float)hex / full * (max - min);
            int signed = hex > full / 2 ? hex - (full + 1) : hex;
            return (float)signed / (full / 2) * max;
        }

        /// <summary>The value and hex of an engineering value, in the given format.</summary>
        static void FromEngineering(CIO io, int ch, short format, float eng, ref float value, ref int hex)
        {
            float min, max;
            Range(Protocol.TypeOf(io, Math.Max(ch, 0)), out min, out max);
            int full = FullScale(io);
            if (min >= 0 || io.module.ID.Contains("26"))
                hex = (int)Math.Round((eng - min) / (max - min) * full);
            else
                hex = (int)Math.Round(eng / max * (full / 2)) & full;
            if (format == 0)
            {
                value = eng;
                if (io.useProtocol >= 1)
                {
                    value = (float)Math.Round(eng * 1000);
                    if (value < 0)
                        value += 65536;
                }
            }
            else if (format == 1)
                value = (float)Math.Round(min < 0 ? eng / max * 100 : (eng - min) / (max - min) * 100, 2);
            else
                value = 0;
        }

        /// <summary>Stores a value in range; a hex past the full scale is refused. Channel -1, the
        /// module's single value, is kept as channel 0.</summary>
        static bool Store(CIO io, string key, int ch, short format, float value, int hex)
        {
            float min, max;
            Range(Protocol.TypeOf(io, Math.Max(ch, 0)), out min, out max);
            float eng = ToEngineering(io, ch, format, value, hex);
            bool ok = ch >= -1 && ch < io.module.aoCh && format >= 0 && format <= 2 && eng >= min - 0.0005f && eng <= max + 0.0005f && (format != 2 || hex <= FullScale(io));
            if (ok)
                io.device.Set(key + Math.Max(ch, 0), eng);
            return ok;
        }

        static bool Load(CIO io, string key, int ch, short format, ref float value, ref int hex)
        {
            float min, max;
            Range(Protocol.TypeOf(io, Math.Max(ch, 0)), out min, out max);
            bool ok = ch >= -1 && ch < io.module.aoCh && format >= 0 && format <= 2;
            if (ok)
                FromEngineering(io, ch, format, io.device.Get(key + Math.Max(ch, 0), min), ref value, ref hex);
            return ok;
        }

        public static short Write_AO(CIO io, ref CmdDebug cmd, short ch, short format, float value, short hex)
        {
            bool ok = ch >= 0 && Store(io, "ao", ch, format, value, (ushort)hex);
            return Protocol.R(io, ref cmd, "#" + Protocol.Addr(io) + ch + (format == 2 ? Utility.Hex((ushort)hex, 4) : value.ToString("+0.000;-0.000")), ">", ok);
        }

        /// <summary>The output the module drives now.</summary>
        public static short Read_AO(CIO io, ref CmdDebug cmd, short ch, short format, ref float value, ref int hex)
        {
            bool ok = ch >= 0 && Load(io, "ao", ch, format, ref value, ref hex);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "8" + ch, "!" + Protocol.Addr(io) + value, ok);
        }

        /// <summary>The last value sent; before any write, the power-on value the module started with.</summary>
        public static short Read_LastAO(CIO io, ref CmdDebug cmd, short ch, short format, ref float value, ref int hex)
        {
            string key = io.device.settings.ContainsKey("ao" + ch) ? "ao" : "aoPowerOn";
            bool ok = ch >= 0 && Load(io, key, ch, format, ref value, ref hex);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "6" + ch, "!" + Protocol.Addr(io) + value, ok);
        }

        public static short GetAOTypeSlew(CIO io, ref CmdDebug cmd, short ch, ref byte typeCode, ref byte slewRate)
        {
            bool ok = ch >= 0 && ch < io.module.aoCh;
            if (ok)
            {
                typeCode = Protocol.TypeOf(io, ch);
                slewRate = io.device.Get<byte>("slew" + ch, 0);
            }
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "7" + ch + "T", "!" + Protocol.Addr(io) + Utility.Hex(typeCode, 2) + Utility.Hex(slewRate, 1), ok);
        }

        public static short SetAOTypeSlew(CIO io, ref CmdDebug cmd, short ch, byte typeCode, byte slewRate)
        {
            bool ok = ch >= 0 && ch < io.module.aoCh && typeCode % 48 <= 6 && slewRate <= 15;
            if (ok)
            {
                io.device.Set("type" + ch, typeCode);
                io.device.Set("slew" + ch, slewRate);
            }
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "7" + ch + "T" + Utility.Hex(typeCode, 2) + Utility.Hex(slewRate, 1), "!" + Protocol.Addr(io), ok);
        }

        public static short SetPowerOn_AO(CIO io, ref CmdDebug cmd, short format, short ch, short hex, float value)
        {
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "4" + ch, "!" + Protocol.Addr(io), Store(io, "aoPowerOn", ch, format, value, (ushort)hex));
        }

        public static short GetPowerOn_AO(CIO io, ref CmdDebug cmd, short format, short ch, ref float value, ref int hex)
        {
            bool ok = Load(io, "aoPowerOn", ch, format, ref value, ref hex);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "7" + ch, "!" + Protocol.Addr(io) + value, ok);
        }

        public static short SetSafeValue_AO(CIO io, ref CmdDebug cmd, short format, short ch, short hex, float value)
        {
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "5" + ch, "!" + Protocol.Addr(io), Store(io, "aoSafe", ch, format, value, (ushort)hex));
        }

        public static short GetSafeValue_AO(CIO io, ref CmdDebug cmd, short format, short ch, ref float value, ref int hex)
        {
            bool ok = Load(io, "aoSafe", ch, format, ref value, ref hex);
            return Protocol.R(io, ref cmd, "~" + Protocol.Addr(io) + "4" + ch, "!" + Protocol.Addr(io) + value, ok);
        }

        /// <summary>Bit i set: channel i is open (current output) or shorted (voltage output).</summary>
        public static short GetChWiringStatus(CIO io, ref CmdDebug cmd, ref uint mask, byte[] bits)
        {
            mask = io.device.wiring & Protocol.Mask(bits.Length);
            Protocol.toBinary(mask, (short)bits.Length, bits);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "WS", "!" + Protocol.Addr(io) + Utility.Hex((int)mask, 2), true);
        }
    }

    public static class CFProtocol
    {
        public static short EnableBatteryBackup_CF(CIO io, ref CmdDebug cmd, short mask)
        {
            bool ok = (mask & ~0xFF) == 0;
            if (ok)
                io.device.Set("battery", (int)mask);
            return Protocol.Reply(io, ref cmd, "$" + Protocol.Addr(io) + "BB" + Utility.Hex(mask, 2), "!" + Protocol.Addr(io), (short)(ok ? 0 : 1));
        }

        public static short GetBatteryBackup_CF(CIO io, ref CmdDebug cmd, ref int mask)
        {
            mask = io.device.Get("battery", 0);
            return Protocol.Reply(io, ref cmd, "$" + Protocol.Addr(io) + "BB", "!" + Protocol.Addr(io) + Utility.Hex(mask, 2), 0);
        }
    }
}
