// Stand-in for the host program's calls to an 8K controller and its AI cards, on the simulated module.
using System;

namespace LANNOTRA
{
    public static class i8KProtocol
    {
        public static short GetBuidDate(CIO io, ref CmdDebug cmd, ref string date)
        {
            date = io.device.buildDate;
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "BD", "!" + date, date.Length > 0);
        }

        public static short GetOSDate(CIO io, ref CmdDebug cmd, ref string date)
        {
            date = io.device.osDate;
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "OSD", "!" + date, date.Length > 0);
        }

        /// <summary>The digits on the display: the PC's in user mode, else the module's own.</summary>
        public static short Get8K5LED(CIO io, ref CmdDebug cmd, string[] digits)
        {
            string shown = io.device.Get<short>("ledMode", 0) == 1 ? io.device.Get("userDisplay", io.device.display) : io.device.display;
            shown = shown.PadLeft(digits.Length, '0');
            for (int i = 0; i < digits.Length; i++)
                digits[i] = shown.Substring(shown.Length - digits.Length + i, 1);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "5L", "!" + shown, true);
        }

        public static short Set8K5LED(CIO io, ref CmdDebug cmd, string digits)
        {
            return Protocol.Put(io, ref cmd, digits != null && digits.Length == 5 && io.device.Get<short>("ledMode", 0) == 1, "userDisplay", digits, "$" + Protocol.Addr(io) + "5L" + digits);
        }

        /// <summary>0: the module drives its display; 1: the PC does.</summary>
        public static short Set8K5LEDMode(CIO io, ref CmdDebug cmd, short mode)
        {
            return Protocol.Put(io, ref cmd, mode == 0 || mode == 1, "ledMode", mode, "$" + Protocol.Addr(io) + "5M" + mode);
        }

        public static short Get8KLED(CIO io, ref CmdDebug cmd, short[] leds)
        {
            string answer = "!";
            for (int i = 0; i < leds.Length; i++)
                answer += leds[i] = io.device.Get<short>("led" + (i + 1), 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "LED", answer, true);
        }

        public static short Set8KLED(CIO io, ref CmdDebug cmd, short led, short state)
        {
            return Protocol.Put(io, ref cmd, led >= 1 && led <= 3 && (state == 0 || state == 1), "led" + led, state, "$" + Protocol.Addr(io) + "LED" + led + state);
        }

        /// <summary>Mode, Up, Down, Set: 1 while a key is held, half a second after each press.</summary>
        public static short Get8KSystemKey(CIO io, ref CmdDebug cmd, short[] keys)
        {
            string answer = "!";
            for (int i = 0; i < keys.Length; i++)
                answer += keys[i] = (short)(DateTime.Now - io.device.Get("key" + (i + 1), DateTime.MinValue) < TimeSpan.FromMilliseconds(500) ? 1 : 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "KEY", answer, true);
        }

        public static short Set8KSystemKey(CIO io, ref CmdDebug cmd, short key)
        {
            return Protocol.Put(io, ref cmd, key >= 1 && key <= 4, "key" + key, DateTime.Now, "$" + Protocol.Addr(io) + "KEY" + key);
        }

        public static short EnableVxCommom(CIO io, ref CmdDebug cmd)
        {
            io.device.Set("vxComm", true);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "VX1", "!" + Protocol.Addr(io), true);
        }

        /// <summary>mode 0: the port is an up-link port; 1: a VxComm port. Ports 2..4.</summary>
        public static short SetVxCommStatus(CIO io, ref CmdDebug cmd, short port, short mode)
        {
            return Protocol.Put(io, ref cmd, io.device.Get("vxComm", false) && port >= 2 && port <= 4 && (mode == 0 || mode == 1), "com" + port, mode, "$" + Protocol.Addr(io) + "VX" + port + mode);
        }

        public static short GetVxCommStatus(CIO io, ref CmdDebug cmd, short port, ref short mode)
        {
            bool ok = port >= 2 && port <= 4;
            if (ok)
                mode = io.device.Get<short>("com" + port, 0);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "VX" + port, "!" + Protocol.Addr(io) + mode, ok);
        }

        /// <summary>The module's type code and format byte (bits 0-1 format, 5 fast mode, 7 50 Hz filter).</summary>
        public static short Get8KConfig(CIO io, ref CmdDebug cmd, short slot, ref short typeCode, ref short format)
        {
            typeCode = io.device.Get("TT", io.TT);
            format = io.device.Get("FF", io.FF);
            return Protocol.R(io, ref cmd, "$" + Protocol.Addr(io) + "2", "!" + Protocol.Addr(io) + Utility.Hex(typeCode, 2) + Utility.Hex(format, 2), true);
        }

        public static short Set8KConfig(CIO io, ref CmdDebug cmd, short slot, short typeCode, short format)
        {
            bool ok = typeCode >= 0 && typeCode <= 0xFF && (format & ~0xA3) == 0;
            if (ok)
            {
                io.device.Set("TT", typeCode);
                io.device.Set("FF", format);
            }
            return Protocol.R(io, ref cmd, "%" + Protocol.Addr(io) + Protocol.Addr(io) + Utility.Hex(typeCode, 2) + Utility.Hex(format, 2), "!" + Protocol.Addr(io), ok);
        }
    }
}
