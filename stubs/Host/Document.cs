// Stand-in for the host program's document store: UI language files and event logs.
using System;
using System.Collections;
using System.IO;

namespace LANNOTRA
{
    public static class Document
    {
        public enum MsgLevel { MSG_DEBUG = 0, MSG_OK = 1, MSG_REMOOTE_OFFLINE = 2, MSG_COMMAND_ERROR = 3, MSG_OTHER = 4, MSG_CONFIG_INFO = 5 }

        public static string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
        static string languagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language");

        static string LanguageFile(string moduleId, string language)
        {
            return Path.Combine(Path.Combine(languagePath, language), moduleId + ".lng");
        }

        public static void SaveUILanguage(string moduleId, string language, ArrayList names, ArrayList texts, bool flag)
        {
            string file = LanguageFile(moduleId, language);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (StreamWriter w = new StreamWriter(file, false))
                for (int i = 0; i < names.Count && i < texts.Count; i++)
                    w.WriteLine(names[i] + "\t" + ((string)texts[i]).Replace("\r", "").Replace("\n", "\\n"));
        }

        public static bool LoadLanguage(string moduleId, string language, ref ArrayList names, ref ArrayList texts)
        {
            string file = LanguageFile(moduleId, language);
            if (!File.Exists(file))
                return false;
            foreach (string line in File.ReadAllLines(file))
            {
                int tab = line.IndexOf('\t');
                if (tab < 0)
                    continue;
                names.Add(line.Substring(0, tab));
                texts.Add(line.Substring(tab + 1).Replace("\\n", "\n"));
            }
            return true;
        }

        /// <summary>Appends one time-stamped line to the module's event log.</summary>
        public static void TLog(string moduleId, string message)
        {
            Directory.CreateDirectory(logPath);
            File.AppendAllText(Path.Combine(logPath, moduleId + ".log"),
                DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss ") + message + Environment.NewLine);
        }
    }
}
