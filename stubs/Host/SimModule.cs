// Stand-in for the device: the simulated module a CIO talks to. A plain in-memory state
// object; the example fills its inputs from its arguments, the protocol calls read and
// write the rest.
using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    public class SimModule
    {
        /// <summary>Analog inputs in engineering units, per channel.</summary>
        public float[] ai = new float[32];
        /// <summary>Digital inputs, bit i = DI channel i. A change counts each input's rising
        /// edge and latches its rise (diHigh) or fall (diLow) until they are cleared.</summary>
        public uint di
        {
            get { return diState; }
            set
            {
                for (int i = 0; i < 32; i++)
                    if ((value & ~diState & (1u << i)) != 0)
                        diCount[i]++;
                diHigh |= value & ~diState;
                diLow |= ~value & diState;
                diState = value;
            }
        }
        uint diState;
        internal uint[] diCount = new uint[32];
        internal uint diHigh;
        internal uint diLow;
        /// <summary>The rotary switch and the DIP switches (bit i = switch i).</summary>
        public byte rotary;
        public uint dip;
        /// <summary>Wiring faults, bit i = channel i open (current) or short (voltage).</summary>
        public uint wiring;
        /// <summary>8017Z jumper: 0 differential, 1 single-ended. D-Sub daughter board: 1 = disconnected.</summary>
        public byte singleEnded, dsub;
        /// <summary>Set by a test: the module answers nothing, so every call fails.</summary>
        public bool mute;
        /// <summary>8K controller: firmware build and MiniOS dates, and the 5 digits it shows itself.</summary>
        public string buildDate = "", osDate = "", display = "00000";
        /// <summary>Settings and outputs as they were last written.</summary>
        public Dictionary<string, object> settings = new Dictionary<string, object>();

        public T Get<T>(string key, T defaultValue)
        {
            object v;
            return settings.TryGetValue(key, out v) ? (T)v : defaultValue;
        }

        public void Set(string key, object value)
        {
            settings[key] = value;
        }
    }
}
