// Stand-in for the wiki that hosts the site (a host program that is not here): a plain host
// that keeps its settings and writes its log entries to a list that can be read.
using System;
using System.Collections.Generic;
using System.IO;
using ScrewTurn.Wiki.PluginFramework;

namespace ScrewTurn.Wiki
{
    public class Host : IHost
    {
        private readonly Dictionary<SettingName, string> _settings = new Dictionary<SettingName, string>();
        private readonly List<string> _log = new List<string>();

        public Host(string publicDirectory)
        {
            _settings[SettingName.PublicDirectory] = publicDirectory;
        }

        /// <summary>
        /// The log, one "type, user: message" line an entry, oldest first.
        /// </summary>
        public List<string> Log
        {
            get { return _log; }
        }

        public string GetSettingValue(SettingName name)
        {
            return _settings[name];
        }

        public void LogEntry(string message, LogEntryType entryType, string user)
        {
            _log.Add(String.Format("{0}, {1}: {2}", entryType, user, message));
        }

        public void LogEntry(string message, LogEntryType entryType, IProvider caller)
        {
            LogEntry(message, entryType, caller.Information.Name);
        }
    }

    /// <summary>
    /// File helpers of the wiki, for the plug-ins' own files.
    /// </summary>
    public static class Tools
    {
        public static string LoadFile(string path)
        {
            return File.ReadAllText(path);
        }

        public static void WriteFile(string path, string content)
        {
            File.WriteAllText(path, content);
        }
    }
}
