/*
 * Plugs the rating widget into the host's formatting pipeline. The host calls Init once with its
 * settings text, which loads the stored ratings and builds a configured handler, then calls Format
 * on each render. Only the third phase is requested, and that is where the handler replaces the
 * rating placeholder.
 */
using System;
using ScrewTurn.Wiki.PluginFramework;
using System.Reflection;

namespace Evdeto.Plugins
{
    public class Rating : IFormatterProvider
    {
        ComponentInformation _information;
        IHost _host;
        ratingHandler _ratingHandler;

        public Rating()
        {
            // The display name is the type name plus the assembly's major and minor version, so
            // assembly version 1.2.x.y gives "Rating 1.2".
            string provider = this.GetType().Name;
            AssemblyName a = Assembly.GetAssembly(GetType()).GetName();
            string version = a.Version.Major + "." + a.Version.Minor;
            _information = new ComponentInformation(provider + " " + version, "Evdeto Software", "http://www.evdeto.com");
            // Init replaces this default handler with one built from the host and the config text.
            _ratingHandler = new ratingHandler();
        }

        #region IFormatterProvider Members

        public string Format(string raw, ContextInformation context, FormattingPhase phase)
        {
            try
            {
                if (phase == FormattingPhase.Phase3
                    && context != null && context.Page != null
                    && context.Page.Name != null)
                {
                    return _ratingHandler.processRating(raw, context);
                }
                else
                {
                    return raw;
                }
            }
            catch (Exception ex)
            {
                _host.LogEntry("An exception was encountered in Rating Plugin:\n\n" + ex.Message + "\n\n" + ex.StackTrace, LogEntryType.Error, this);
                return raw;
            }
        }

        public bool PerformPhase1
        {
            get { return false; }
        }

        public bool PerformPhase2
        {
            get { return false; }
        }

        public bool PerformPhase3
        {
            get { return true; }
        }

        #endregion

        #region IProvider Members

        public void Init(IHost host, string config)
        {
            _host = host;

            RatePages.Init(host);

            // An empty config is passed on as null, which the handler treats the same as having no
            // settings.
            if (config.Length > 0)
            {
                _ratingHandler = new ratingHandler(host, config);
            }
            else
            {
                _ratingHandler = new ratingHandler(host, null);
            }
        }

        public void Shutdown()
        {

        }

        public ComponentInformation Information
        {
            get { return _information; }
        }

        #endregion
    }
}
