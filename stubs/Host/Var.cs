// Stand-in for the host program's shared tables: the DCON type codes with their ranges.
using System;

namespace LANNOTRA
{
    public static class Var
    {
        public static string[] gsRangeCode = new string[256];
        public static float[] gTypeMin = new float[256];
        public static float[] gTypeMax = new float[256];
        /// <summary>Modbus integer = engineering value * gMEnginSize[type].</summary>
        public static float[] gMEnginSize = new float[256];
        public static string[] formatString = { "Engineering Unit", "% of FSR", "2's Complement HEX", "Ohms" };
        public static string[] gsSlewRate_Voltage = new string[16];
        public static string[] gsSlewRate_Current = new string[16];
        public static string possibleInitConfigInfo = "The module may be in INIT mode: check the INIT switch and the configuration.";
        public static string communicationConfigInfo = "The module is offline: the form closes.";
        public static string communicationConfigError = "The module did not accept the command.";
        public static string ZTConfigInfo = "The ZigBee network settings changed.";
        public static int activateCnt = 0;

        static void Range(int code, string name, float min, float max)
        {
            gsRangeCode[code] = name;
            gTypeMin[code] = min;
            gTypeMax[code] = max;
        }

        static Var()
        {
            Range(0x00, "-15 ~ +15 mV", -15, 15);
            Range(0x01, "-50 ~ +50 mV", -50, 50);
            Range(0x02, "-100 ~ +100 mV", -100, 100);
            Range(0x03, "-500 ~ +500 mV", -500, 500);
            Range(0x04, "-1 ~ +1 V", -1, 1);
            Range(0x05, "-2.5 ~ +2.5 V", -2.5f, 2.5f);
            Range(0x06, "-20 ~ +20 mA", -20, 20);
            Range(0x07, "+4 ~ +20 mA", 4, 20);
            Range(0x08, "-10 ~ +10 V", -10, 10);
            Range(0x09, "-5 ~ +5 V", -5, 5);
            Range(0x0A, "-1 ~ +1 V", -1, 1);
            Range(0x0B, "-500 ~ +500 mV", -500, 500);
            Range(0x0C, "-150 ~ +150 mV", -150, 150);
            Range(0x0D, "-20 ~ +20 mA", -20, 20);
            Range(0x0E, "Type J Thermocouple", -210, 760);
            Range(0x0F, "Type K Thermocouple", -270, 1372);
            Range(0x10, "Type T Thermocouple", -270, 400);
            Range(0x11, "Type E Thermocouple", -270, 1000);
            Range(0x12, "Type R Thermocouple", 0, 1768);
            Range(0x13, "Type S Thermocouple", 0, 1768);
            Range(0x14, "Type B Thermocouple", 0, 1820);
            Range(0x15, "Type N Thermocouple", -270, 1300);
            Range(0x16, "Type C Thermocouple", 0, 2320);
            Range(0x17, "Type L Thermocouple", -200, 800);
            Range(0x18, "Type M Thermocouple", -200, 100);
            Range(0x19, "Type L DIN43710 Thermocouple", -200, 900);
            Range(0x1A, "0 ~ +20 mA", 0, 20);
            Range(0x1B, "-150 ~ +150 V", -150, 150);
            Range(0x1C, "-50 ~ +50 V", -50, 50);
            Range(0x20, "Pt100, a=.00385, -100 ~ +100 C", -100, 100);
            Range(0x21, "Pt100, a=.00385, 0 ~ +100 C", 0, 100);
            Range(0x22, "Pt100, a=.00385, 0 ~ +200 C", 0, 200);
            Range(0x23, "Pt100, a=.00385, 0 ~ +600 C", 0, 600);
            Range(0x24, "Pt100, a=.003916, -100 ~ +100 C", -100, 100);
            Range(0x25, "Pt100, a=.003916, 0 ~ +100 C", 0, 100);
            Range(0x26, "Pt100, a=.003916, 0 ~ +200 C", 0, 200);
            Range(0x27, "Pt100, a=.003916, 0 ~ +600 C", 0, 600);
            Range(0x28, "Ni120, -80 ~ +100 C", -80, 100);
            Range(0x29, "Ni120, 0 ~ +100 C", 0, 100);
            Range(0x2A, "Pt1000, a=.00392, -200 ~ +600 C", -200, 600);
            Range(0x2B, "Cu100, a=.00421, -20 ~ +150 C", -20, 150);
            Range(0x2C, "Cu100, a=.00427, 0 ~ +200 C", 0, 200);
            Range(0x2D, "Cu1000, a=.00421, -20 ~ +150 C", -20, 150);
            Range(0x2E, "Pt100, a=.00385, -200 ~ +200 C", -200, 200);
            Range(0x2F, "Pt100, a=.003916, -200 ~ +200 C", -200, 200);
            Range(0x30, "0 ~ +20 mA", 0, 20);
            Range(0x31, "+4 ~ +20 mA", 4, 20);
            Range(0x32, "0 ~ +10 V", 0, 10);
            Range(0x33, "-10 ~ +10 V", -10, 10);
            Range(0x34, "0 ~ +5 V", 0, 5);
            Range(0x35, "-5 ~ +5 V", -5, 5);
            Range(0x36, "0 ~ +24 mA", 0, 24);
            Range(0x80, "Pt100, a=.00385, -200 ~ +600 C", -200, 600);
            Range(0x81, "Pt100, a=.003916, -200 ~ +600 C", -200, 600);
            Range(0x82, "Cu50, -50 ~ +150 C", -50, 150);
            Range(0x83, "Ni100, -60 ~ +180 C", -60, 180);
            Range(0x84, "Cu53, -50 ~ +150 C", -50, 150);
            Range(0x85, "Cu1000, -50 ~ +150 C", -50, 150);
            Range(0xFF, "Mixed (per channel)", 0, 0);
            for (int i = 0; i < 256; i++)
            {
                if (gsRangeCode[i] == null)
                    gsRangeCode[i] = "Reserved";
                float span = Math.Max(Math.Abs(gTypeMin[i]), Math.Abs(gTypeMax[i]));
                float size = 1000;
                while (size > 1 && span * size > 32767)
                    size /= 10;
                gMEnginSize[i] = size;
            }
            for (int i = 0; i < 16; i++)
            {
                gsSlewRate_Voltage[i] = i == 0 ? "Immediate" : (0.0625 * Math.Pow(2, i - 1)).ToString() + " V/sec";
                gsSlewRate_Current[i] = i == 0 ? "Immediate" : (0.125 * Math.Pow(2, i - 1)).ToString() + " mA/sec";
            }
        }
    }
}
