// Example start: does the host program's part and no more. Builds a CIO and its simulated
// module from the arguments, places the card in its slot and runs one plug-in.
//   mono bin/RunPlugin.exe <PluginClass> <ModuleID> [name=value ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace LANNOTRA
{
    public static class RunPlugin
    {
        /// <summary>
        /// The native call that gives a simulated slot the card code it reports.
        /// </summary>
        [DllImport("PC_PlatFormBase.dll")]
        static extern void sim_SetCard(int slot, short code);

        /// <summary>
        /// Only a lower-case "0x" prefix selects hex: "0x1F" gives 31 and "12" gives 12, while
        /// "0X1F" goes to int.Parse and throws FormatException.
        /// </summary>
        static int Number(string s)
        {
            return s.StartsWith("0x") ? Convert.ToInt32(s.Substring(2), 16) : int.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>The code the slot reports for a card: 8017H/C/D have their own, others their number.</summary>
        public static short CardCode(string id)
        {
            switch (id)
            {
                case "8017H": return 0x70;
                case "8017C": return 0x7C;
                case "8017D": return 0x7D;
            }
            // For other IDs the leading digits are used: "7017" gives 7017, and an ID without
            // leading digits, such as "M7017", gives 0. Leading digits above 32767 make
            // short.Parse throw OverflowException.
            string digits = new string(id.TakeWhile(char.IsDigit).ToArray());
            return digits.Length > 0 ? short.Parse(digits) : (short)0;
        }

        public static CIO MakeIO(string id, IEnumerable<string> args)
        {
            CIO io = new CIO();
            io.module.ID = id;
            foreach (string arg in args)
            {
                // The split is at the first '=' only, so a value may itself contain '='. A bare
                // name counts as "1", so a flag is on unless its value is exactly "0".
                string[] kv = arg.Split(new[] { '=' }, 2);
                string v = kv.Length > 1 ? kv[1] : "1";
                bool on = v != "0";
                // Keys are case-sensitive, and an unknown key throws ArgumentException, which Main
                // does not catch.
                switch (kv[0])
                {
                    case "fw": io.module.Firmware = v; break;
                    case "ai": io.module.aiCh = (short)Number(v); break;
                    case "ao": io.module.aoCh = (short)Number(v); break;
                    case "di": io.module.diCh = (short)Number(v); break;
                    case "do": io.module.doCh = (short)Number(v); break;
                    case "cf": io.module.cfCh = (short)Number(v); break;
                    case "tt": io.TT = (short)Number(v); break;
                    case "ff": io.FF = (short)Number(v); break;
                    // One value sets both the protocol in use and the remote protocol.
                    case "protocol": io.useProtocol = io.remoteProtocol = (short)Number(v); break;
                    case "supported": io.supportedProtocol = (short)Number(v); break;
                    case "slot": io.slotLocate = (short)Number(v); break;
                    case "addr": io.netAddress = Number(v); break;
                    case "type": io.module.moduleType = Number(v); break;
                    case "remote": io.isRemote = on; break;
                    case "offline": io.isOffline = on; break;
                    case "debug": io.ifDebug = on ? 1 : 0; break;
                    case "ru87K": io.module.ru87K = on; break;
                    case "autoConfig": io.module.autoConfig = on; break;
                    case "remote8K": io.module.remote8K = on; break;
                    // Comma-separated floats fill device.ai from channel 0. Values beyond the
                    // array's length are dropped, and channels without a value keep what they
                    // held.
                    case "aiv":
                        float[] values = v.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                        Array.Copy(values, io.device.ai, Math.Min(values.Length, io.device.ai.Length));
                        break;
                    case "div": io.device.di = (uint)Number(v); break;
                    case "rotary": io.device.rotary = (byte)Number(v); break;
                    case "dip": io.device.dip = (uint)Number(v); break;
                    case "se": io.device.singleEnded = (byte)(on ? 1 : 0); break;
                    case "built": io.device.buildDate = v; break;
                    case "os": io.device.osDate = v; break;
                    // Accepted here so it is not rejected as unknown; Main reads it.
                    case "card": break;
                    default: throw new ArgumentException("unknown argument " + kv[0]);
                }
            }
            return io;
        }

        [STAThread]
        public static int Main(string[] args)
        {
            // Without a plug-in class and a module ID, the program prints usage and exits with 2.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: RunPlugin.exe <PluginClass> <ModuleID> [name=value ...]");
                return 2;
            }
            List<string> rest = args.Skip(2).ToList();
            CIO io = MakeIO(args[1], rest);
            if (io.slotLocate >= 0)
            {
                // The last card= argument wins; without one, the code comes from the module ID,
                // for example "8017H" gives 0x70.
                string card = rest.Where(a => a.StartsWith("card=")).Select(a => a.Substring(5)).LastOrDefault();
                sim_SetCard(io.slotLocate, card != null ? (short)Number(card) : CardCode(args[1]));
            }
            // Only IPlugin's own assembly is searched. The first type whose simple name matches
            // and that implements IPlugin is used.
            Assembly plugins = typeof(IPlugin).Assembly;
            Type type = plugins.GetTypes().FirstOrDefault(t => t.Name == args[0] && typeof(IPlugin).IsAssignableFrom(t));
            if (type == null)
            {
                Console.Error.WriteLine("no plug-in class " + args[0]);
                return 2;
            }
            // Subscribed before Execute so that exceptions reported during the run reach stderr.
            EventCenter.ExceptionEvent += (text, caption) => Console.Error.WriteLine(caption + ": " + text);
            ((IPlugin)Activator.CreateInstance(type)).Execute(io, io.isOffline);
            return 0;
        }
    }
}
