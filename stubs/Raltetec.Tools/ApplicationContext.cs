// Stand-in for the Raltetec application context (outside library, not in this repo), written from its
// callers: AppParameters gives the schema prefix (and the host's settings file, "Host.settings" beside
// the program, that the stand-ins read their database and sign-in values from); AppSetting keeps the
// per-user settings the module saves, in a file in the user's application-data folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace Raltetec.Tools.UtilityLib.ApplicationContext
{
    public static class AppParameters
    {
        private static Dictionary<string, string> settings;

        public static string Setting(string key)
        {
            if (settings == null)
            {
                Dictionary<string, string> read = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Host.settings")))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0 && !line.StartsWith("#"))
                    {
                        read[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                    }
                }
                settings = read;
            }
            string value;
            return settings.TryGetValue(key, out value) ? value : "";
        }

        public static string Schema
        {
            get { return Setting("Schema") + "."; }
        }
    }

    public static class AppSetting
    {
        private static string FilePath
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LANDANEX");
                Directory.CreateDirectory(folder);
                return Path.Combine(folder, "AppSetting.txt");
            }
        }

        private static Dictionary<string, string> Read()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                    {
                        values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                }
            }
            return values;
        }

        public static bool ExistAppSetting(string name)
        {
            return Read().ContainsKey(name);
        }

        public static string GetAppSetingByName(string name)
        {
            string value;
            return Read().TryGetValue(name, out value) ? value : "";
        }

        public static void SaveAppSetting(string name, string value)
        {
            Dictionary<string, string> values = Read();
            values[name] = (value ?? "").Replace("\r", " ").Replace("\n", " ");
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }
    }
}
