// Stand-in for the plug-in framework of the wiki that hosts the site: the wiki is a host program
// that is not here. Only what the plug-ins of ScrewTurn.Wiki.PluginPack and Evdeto.Plugins and
// the example host use is given, written from their calls.
using System;
using System.Web;

namespace ScrewTurn.Wiki.PluginFramework
{
    /// <summary>
    /// What the wiki offers its plug-ins: its settings and its log.
    /// </summary>
    public interface IHost
    {
        string GetSettingValue(SettingName name);

        void LogEntry(string message, LogEntryType entryType, string user);

        void LogEntry(string message, LogEntryType entryType, IProvider caller);
    }

    public enum SettingName
    {
        /// <summary>
        /// The folder where plug-ins keep their files, ending with a path separator.
        /// </summary>
        PublicDirectory
    }

    public enum LogEntryType
    {
        General,
        Warning,
        Error
    }

    /// <summary>
    /// A plug-in. Init throws InvalidConfigurationException when the config cannot be used, and
    /// the wiki then leaves the plug-in disabled.
    /// </summary>
    public interface IProvider
    {
        void Init(IHost host, string config);

        void Shutdown();

        ComponentInformation Information { get; }
    }

    /// <summary>
    /// A plug-in that formats page text in the phases it asks for.
    /// </summary>
    public interface IFormatterProvider : IProvider
    {
        bool PerformPhase1 { get; }

        bool PerformPhase2 { get; }

        bool PerformPhase3 { get; }

        string Format(string raw, ContextInformation context, FormattingPhase phase);
    }

    public enum FormattingPhase
    {
        Phase1,
        Phase2,
        Phase3
    }

    public class ComponentInformation
    {
        /// <summary>
        /// The wiki shows the author and the url; here only the name is kept.
        /// </summary>
        public ComponentInformation(string name, string author, string url)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// The page being formatted and the request that asked for it.
    /// </summary>
    public class ContextInformation
    {
        public ContextInformation(PageInfo page, HttpContext httpContext)
        {
            Page = page;
            HttpContext = httpContext;
        }

        public PageInfo Page { get; private set; }

        public HttpContext HttpContext { get; private set; }
    }

    public class PageInfo
    {
        public PageInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [Serializable]
    public class InvalidConfigurationException : Exception
    {
        public InvalidConfigurationException()
            : base("The plug-in's configuration is not valid.")
        {
        }
    }
}
