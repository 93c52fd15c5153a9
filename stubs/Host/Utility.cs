// Stand-in for the host program's helper library: text and number conversions.
using System;
using System.Globalization;
using System.Reflection;

namespace LANNOTRA
{
    public static class Utility
    {
        public static string assemName = Assembly.GetExecutingAssembly().GetName().Name;
        public static string assemVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public static string UseLanguage = "English";
        public static bool LogProtocol = false;

        public static string Hex(int value, int digits)
        {
            string s = value.ToString("X" + digits);
            return s.Length > digits ? s.Substring(s.Length - digits) : s;
        }

        /// <summary>Fixed point text: at least intDigits integer digits, fracDigits decimals.</summary>
        public static string Float2Str(float value, int intDigits, int fracDigits)
        {
            string pattern = new string('0', Math.Max(intDigits, 1)) + (fracDigits > 0 ? "." + new string('0', fracDigits) : "");
            string s = Math.Abs(value).ToString(pattern, CultureInfo.InvariantCulture);
            return (value < 0 && s.Trim('0', '.').Length > 0 ? "-" : "") + s;
        }

        /// <summary>Lenient parse: empty or bad text is 0, a leading '+' is allowed.</summary>
        public static float Str2Float(string s)
        {
            float v;
            if (s != null && float.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                return v;
            return 0;
        }

        /// <summary>"B103" gives 0xB103; an offline or unreadable firmware gives 0.</summary>
        public static int ToFirmware(string firmware)
        {
            int v;
            if (firmware == null || firmware.Length < 4)
                return 0;
            return int.TryParse(firmware.Substring(0, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v) ? v : 0;
        }
    }
}
