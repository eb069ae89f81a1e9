using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using ScrewTurn.Wiki.PluginFramework;

namespace ScrewTurn.Wiki
{
    /// <summary>
    /// Does the wiki's part for the formatter plug-ins of one assembly: loads them, calls Init
    /// with the config, and prints Format's result for one page and one request in each phase
    /// that a plug-in asks for.
    /// Usage: WikiHost plugin.dll publicDirectory pageName pageText [query] [cookies] [config]
    /// e.g. WikiHost Evdeto.Plugins.dll public/ Main "Rate me: {rating}" "Rate=4" "ScrewRating=Other|"
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("Usage: WikiHost plugin.dll publicDirectory pageName pageText [query] [cookies] [config]");
                return 2;
            }
            string publicDirectory = Path.GetFullPath(args[1]) + Path.DirectorySeparatorChar;
            string query = args.Length > 4 ? args[4] : "";
            string cookies = args.Length > 5 ? args[5] : "";
            string config = args.Length > 6 ? args[6] : "";
            Directory.CreateDirectory(publicDirectory);
            var host = new Host(publicDirectory);

            var providers = Assembly.LoadFrom(args[0]).GetTypes()
                .Where(t => typeof(IFormatterProvider).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface);
            foreach (Type type in providers)
            {
                // Plug-ins need not be public, as a wiki loads them by reflection.
                var provider = (IFormatterProvider)Activator.CreateInstance(type, true);
                try
                {
                    provider.Init(host, config);
                }
                catch (InvalidConfigurationException)
                {
                    Console.WriteLine("{0}: disabled, its configuration is not valid.", provider.Information.Name);
                    continue;
                }

                var request = new HttpRequest("", "http://localhost/" + args[2] + ".ashx", query);
                foreach (string cookie in cookies.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] nameValue = cookie.Split(new[] { '=' }, 2);
                    request.Cookies.Add(new HttpCookie(nameValue[0].Trim(), nameValue.Length > 1 ? nameValue[1] : ""));
                }
                var response = new HttpResponse(new StringWriter());
                var context = new ContextInformation(new PageInfo(args[2]), new HttpContext(request, response));
                bool[] phases = { provider.PerformPhase1, provider.PerformPhase2, provider.PerformPhase3 };
                for (int i = 0; i < phases.Length; i++)
                {
                    if (!phases[i]) continue;
                    Console.WriteLine("{0}, phase {1}:", provider.Information.Name, i + 1);
                    Console.WriteLine(provider.Format(args[3], context, (FormattingPhase)i));
                }
                foreach (string name in response.Cookies.AllKeys)
                    Console.WriteLine("Set-Cookie: {0}={1}", name, response.Cookies[name].Value);
                provider.Shutdown();
            }
            foreach (string entry in host.Log)
                Console.WriteLine("Log: " + entry);
            return 0;
        }
    }
}
