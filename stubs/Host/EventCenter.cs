// Stand-in for the host program's event hub.
using System;

namespace LANNOTRA
{
    public static class EventCenter
    {
        public delegate void ConfigEventHandler(int grade, string title, string message);
        public delegate void ExceptionHandler(string exceptionSource, string msg);
        public delegate void ProtocolChangedHandler(int protocol);

        public static event ConfigEventHandler doConfigEvent;
        public static event ExceptionHandler ExceptionEvent;
        public static event ProtocolChangedHandler ProtocolChangedEvent;

        public static void Raise(string text, string caption)
        {
            if (ExceptionEvent != null)
                ExceptionEvent(text, caption);
            else
                Console.Error.WriteLine(text + " : " + caption);
        }

        public static void Config(int grade, string title, string message)
        {
            if (doConfigEvent != null)
                doConfigEvent(grade, title, message);
        }

        public static void ProtocolChanged(int protocol)
        {
            if (ProtocolChangedEvent != null)
                ProtocolChangedEvent(protocol);
        }

        /// <summary>The host notes which module's form is active; nothing here needs it.</summary>
        public static void ActivatedEvent(string id, IntPtr handle)
        {
        }
    }

    public enum EventGrade { Info = 0, Warning = 1, GetConfigInfo = 2, GetConfigError = 3, InfoNoTLog = 4, InitInfo = 5, NetworkInfo = 6 }
}
