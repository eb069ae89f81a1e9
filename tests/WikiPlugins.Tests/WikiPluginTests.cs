/*
 * Tests two formatter plugins against hand-built HTTP contexts. In phase 3, Rating replaces its
 * marker with a widget and counts a vote taken from the Rate query value. It records the voted
 * page in a cookie so a visitor votes once per page, and saves totals to a file in the host's
 * public directory that Init reloads. RatePages holds ratings shared across plugin instances,
 * which must stay consistent under concurrent votes. The experiment formatter passes ordinary
 * pages through, and if its database is unreachable at Init, it logs a warning and throws.
 */
namespace WikiPlugins.Tests
{
    using System;
    using System.IO;
    using System.Web;
    using Evdeto.Plugins;
    using ScrewTurn.Wiki;
    using ScrewTurn.Wiki.PluginFramework;
    using ScrewTurn.Wiki.PluginPack;
    using Xunit;

    public class WikiPluginTests
    {
        /// <summary>
        /// The cookie value lists pages already rated, each followed by a pipe.
        /// </summary>
        private static ContextInformation Request(string page, string query, string ratedPages)
        {
            var request = new HttpRequest("", "http://localhost/" + page + ".ashx", query);
            if (ratedPages != null) request.Cookies.Add(new HttpCookie("ScrewRating", ratedPages));
            return new ContextInformation(new PageInfo(page), new HttpContext(request, new HttpResponse(new StringWriter())));
        }

        [Fact]
        public void Rating_CountsOneValidVotePerVisitorAndKeepsTheRatingsInThePublicDirectory()
        {
            string publicDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(publicDirectory);
            var rating = new Rating();
            rating.Init(new Host(publicDirectory), "");
            // There is no cookie, so this visitor may vote.
            var visitor = Request("Main", "Rate=4", null);

            string page = rating.Format("Rate it: {rating}", visitor, FormattingPhase.Phase3);

            Assert.StartsWith("Rate it: <LINK", page);
            Assert.Contains("Currently rated 4 by 1 people", page);
            // The response cookie now lists Main, which blocks a second vote from this browser.
            Assert.Equal("Main|", visitor.HttpContext.Response.Cookies["ScrewRating"].Value);
            // The file line holds the page, the average, and the number of raters.
            Assert.Equal("Main|4|1", File.ReadAllText(publicDirectory + "Ratings.cs"));
            // None of these are counted: a cookie that already lists Main, a value above the
            // allowed range, and a non-number.
            foreach (var notCounted in new[] { Request("Main", "Rate=5", "Other|Main|"), Request("Main", "Rate=9", null), Request("Main", "Rate=x", null) })
                Assert.Contains("Currently rated 4 by 1 people", rating.Format("{rating}", notCounted, FormattingPhase.Phase3));
            // The marker matches regardless of case, and a cookie naming only another page still
            // allows voting here; 4 and 1 average to 2.5 over two raters.
            Assert.Contains("Currently rated 2.5 by 2 people", rating.Format("{Rating}", Request("Main", "Rate=1", "Other|"), FormattingPhase.Phase3));
            // Text without the marker, and the marker in phase 1, are returned unchanged.
            Assert.Equal("No marker", rating.Format("No marker", visitor, FormattingPhase.Phase3));
            Assert.Equal("{rating}", rating.Format("{rating}", visitor, FormattingPhase.Phase1));

            // After the file is rewritten, Init on a new instance reloads the totals, and the
            // first instance reports them too, so ratings are shared, not kept per instance.
            File.WriteAllText(publicDirectory + "Ratings.cs", "Main|3|6");
            new Rating().Init(new Host(publicDirectory), "");
            Assert.Contains("Currently rated 3 by 6 people", rating.Format("{rating}", Request("Main", "", null), FormattingPhase.Phase3));
        }

        [Fact]
        public void Rating_KeepsEveryVoteCastAtTheSameTime()
        {
            string publicDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(publicDirectory);
            new Rating().Init(new Host(publicDirectory), "");

            // 500 votes of 1 and 500 of 3 from parallel threads must all be counted, giving an
            // average of 2; a lost update would lower the rater count.
            System.Threading.Tasks.Parallel.For(0, 1000, i => RatePages.AddRating("Busy", i % 2 == 0 ? 1 : 3));

            Assert.Equal(1000, RatePages.Find("Busy").raters);
            Assert.Equal(2, RatePages.Find("Busy").rating, 2);
            // The file holds the same average as memory.
            Assert.Equal("Busy|" + RatePages.Find("Busy").rating + "|1000", File.ReadAllText(publicDirectory + "Ratings.cs"));
        }

        [Fact]
        public void NMRExperimentFormatter_LeavesOtherPagesAndIsDisabledWithoutItsServer()
        {
            // The type is loaded by name and created with non-public constructors allowed.
            Type type = typeof(NMRExperimentFormatterBase).Assembly.GetType("ScrewTurn.Wiki.PluginPack.NMRExperimentFormatter_old");
            var formatter = (IFormatterProvider)Activator.CreateInstance(type, true);
            Assert.Equal("text", formatter.Format("text", Request("Main", "", null), FormattingPhase.Phase3));
            // An experiment page also passes through unchanged while Init has not set up a
            // database.
            Assert.Equal("text", formatter.Format("text", Request("Experiment_id_x", "", null), FormattingPhase.Phase3));

            var host = new Host(Path.GetTempPath());
            // The connection string is expected to fail within its three-second timeout, and Init
            // then logs a warning through the host and throws.
            Assert.Throws<InvalidConfigurationException>(() => formatter.Init(host, "Data Source=localhost;Initial Catalog=nmrexperiments;User ID=wiki;Password=wiki;Connect Timeout=3"));
            Assert.Equal(new[] { "Warning, NMR Experiment Formatter 0.2.2: Wrong Connection string" }, host.Log);
        }
    }
}
