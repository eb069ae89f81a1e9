/*
 * Replaces the first {rating} placeholder in a rendered page with a star-rating widget, and
 * records a vote sent as the Rate query value. A cookie listing the pages this browser has rated
 * gates voting: processRating reads it first, and on a new valid vote it extends the cookie, adds
 * the vote to the shared rating store, then renders the widget from the stored mean and count. The
 * constructor parses the config text once; it sets the debug level and how the stylesheet link is
 * written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using ScrewTurn.Wiki.PluginFramework;
using System.Web;
using ScrewTurn.Wiki;

namespace Evdeto.Plugins
{
    class ratingHandler
    {
        int debug = 0;
        IHost _host;

        /// <summary>
        /// Matches {rating} in any letter case; the braces are escaped so they are taken literally.
        /// </summary>
        Regex ratingRegex = new Regex(@"\{rating\}", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        string cookieName = @"ScrewRating";

        public ratingHandler(IHost host, string config)
            : this()
        {
            _host = host;

            // Each line is read as key=value after trimming. Lines starting with # and lines
            // without = are skipped, and the value is everything after the first =, so "a=b=c"
            // gives key a and value b=c.
            if (config != null &&  config.Length > 0)
            {
                String[] lines = config.Replace("\r", "").Split('\n');
                String[] cfg;

                for (int i = 0; i < lines.Length; i++)
                {
                    lines[i] = lines[i].Trim();
                    if (lines[i].StartsWith("#"))
                    {
                        continue;
                    }
                    cfg = new String[2];
                    int posEqual = lines[i].IndexOf("=");
                    if (posEqual < 0)
                    {
                        continue;
                    }
                    try
                    {
                        cfg[0] = lines[i].Substring(0, posEqual).Trim();
                    }
                    catch
                    {
                        _host.LogEntry("Rating Plugin - Config. Option '" + lines[i] + "' could not be parsed (key)", LogEntryType.Error, "SYSTEM");
                        continue;
                    }
                    try
                    {
                        cfg[1] = lines[i].Substring(posEqual + 1).Trim();
                    }
                    catch
                    {
                        _host.LogEntry("Rating Plugin - Config. Option '" + lines[i] + "' could not be parsed (value)", LogEntryType.Error, "SYSTEM");
                        cfg[1] = "";
                    }

                    // Only this key is matched case-sensitively; the two below are compared
                    // lower-cased, so StyleSheetFile and stylesheetfile both work.
                    if (cfg[0] == "Debug")
                    {
                        try
                        {
                            debug = Convert.ToInt32(cfg[1]);
                        }
                        catch
                        {
                            _host.LogEntry ("Rating Plugin - Config. Option '" + lines[i] + "' could not be parsed (value)", LogEntryType.Error, "SYSTEM");
                        }
                    }

                    if (cfg[0].ToLower() == "stylesheetfile")
                    {
                        try
                        {
                            StyleSheetFile = cfg[1];
                        }
                        catch
                        {
                            _host.LogEntry("Rating Plugin - Config. Option '" + lines[i] + "' could not be parsed (value)", LogEntryType.Error, "SYSTEM");
                        }
                    }

                    if (cfg[0].ToLower() == "inlinestylesheet")
                    {
                        try
                        {
                            // Boolean.Parse accepts only true or false, in any case; any other
                            // value is logged and the default is kept.
                            InlineStyleSheet = Boolean.Parse(cfg[1]);
                        }
                        catch
                        {
                            _host.LogEntry("Rating Plugin - Config. Option '" + lines[i] + "' could not be parsed (value)", LogEntryType.Error, "SYSTEM");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Field initializers run before any constructor body, wherever they sit in the class, so
        /// these defaults are in place before the config loop above overrides them.
        /// </summary>
        string StyleSheetFile = @"GetFile.aspx?File=Stars.css";
        bool InlineStyleSheet = true;

        String StyleSheet = "<LINK href=\"{0}\" type=text/css rel=stylesheet>";
        /// <summary>
        /// Sent only with the response that stores a vote, this script shows a thank-you alert once
        /// the page finishes loading.
        /// </summary>
        String Thanks = "<SCRIPT type=text/javascript><!--\r\n" +
        "window.onload = MyInit;\r\n" +
        "function MyInit()\r\n" +
        "{\r\n" +
        "alert('Your rating has been registered. Thank you!');\r\n" +
        "}\r\n" +
        "//-->\r\n" +
        "</SCRIPT>\r\n";


        public ratingHandler()
        {
        }

        public string processRating(string pageText, ContextInformation context)
        {
            StringBuilder sb = new StringBuilder(pageText);
            Match m;
            // The cookie is read before any vote is handled, so a request carrying a vote for a
            // page already rated is ignored.
            bool alreadyRated = HasRated(context.Page.Name, context.HttpContext);
            bool thankyou = false;

            m = ratingRegex.Match(sb.ToString());
            if (m.Success)
            {
                // Only the first match is handled; the widget goes in at the same index once the
                // placeholder text is removed.
                sb.Remove(m.Index, m.Length);
                string Rate = context.HttpContext.Request["Rate"];

                int rateValue;
                // The vote must parse as a whole number from 1 to 5; anything else only shows the
                // widget, without voting.
                if (Rate != null && int.TryParse(Rate, out rateValue) && rateValue >= 1 && rateValue <= 5)
                {
                    if (!alreadyRated)
                    {
                        // Marking the page as rated within this request makes the rendered stars
                        // show the already-rated alert instead of voting links.
                        SetCookie(context.Page.Name, context.HttpContext);
                        RatePages.AddRating(context.Page.Name, rateValue);
                        _host.LogEntry("Rating Plugin - Page " + context.Page.Name + ", rated with " + Rate, LogEntryType.General, "SYSTEM");
                        alreadyRated = true;
                        thankyou = true;
                    }
                }


                // Read after any vote is stored so the widget shows the new mean; a page with no
                // record gets the first-rater text.
                RatePage rp = RatePages.Find (context.Page.Name);
                if (rp != null)
                {
                    sb.Insert(m.Index, RenderRating(rp.rating, rp.raters, alreadyRated, thankyou));
                }
                else
                {
                    sb.Insert(m.Index, RenderRating(0, 0, alreadyRated, thankyou));
                }
            }
            return sb.ToString();
        }

        private string RenderRating(float Rating, int Raters, bool AlreadyRated, bool JustRated)
        {
            StringBuilder sb = new StringBuilder();

            if (InlineStyleSheet)
            {
                sb.AppendLine(String.Format(StyleSheet, StyleSheetFile));
            }

            if (JustRated)
            {
                sb.AppendLine(Thanks);
            }

            sb.AppendLine("<DIV class=rating>");
            // With no votes a fixed prompt is shown, and the extra format arguments are ignored.
            if (Raters == 0)
            {
                sb.AppendFormat("<P>Be the first to rate this page</P>", Rating, Raters);
            }
            else
            {
                // The mean is cut, not rounded, to one decimal: 3.46 becomes (int)34.6 = 34, then
                // 34 / 10f = 3.4.
                sb.AppendFormat("<P>Currently rated {0} by {1} people</P>", ((int)(Rating*10))/10f, Raters);
            }

            sb.AppendLine ("<UL class=\"star-rating small-star\">");
            // The bar width moves in half-star steps of 10%: 3.46 * 2 = 6.92, cut to 6, times 10
            // gives 60%, and 5 stars give 100%. The star count uses integer division, so 34 / 10
            // shows 3.
            sb.AppendFormat("<LI class=current-rating style=\"WIDTH: {0}%\">Currently {1}/5 Stars.", ((int)(Rating*2) *10), ( (int)(Rating * 10) ) / 10);
            if (!AlreadyRated)
            {
                sb.AppendLine ("<LI><A class=one-star title=\"Rate this 1 star out of 5\" href=\"?Rate=1\" rev=vote-against>1</A>");
                sb.AppendLine ("<LI><A class=two-stars title=\"Rate this 2 stars out of 5\" href=\"?Rate=2\" rev=vote-against>2</A>");
                sb.AppendLine ("<LI><A class=three-stars title=\"Rate this 3 stars out of 5\" href=\"?Rate=3\" rev=vote-abstain>3</A>");
                sb.AppendLine ("<LI><A class=four-stars title=\"Rate this 4 stars out of 5\" href=\"?Rate=4\" rev=vote-for>4</A>");
                sb.AppendLine ("<LI><A class=five-stars title=\"Rate this 5 stars out of 5\" href=\"?Rate=5\" rev=vote-for>5</A></LI></UL>");
            }
            else
            {
                // Once the page is rated, these links only raise an alert and send no vote.
                sb.AppendLine ("<LI><A class=one-star title=\"Rate this 1 star out of 5\" href=\"javascript:alert('You already rated this page');void(0)\" rev=vote-against>1</A>");
                sb.AppendLine ("<LI><A class=two-stars title=\"Rate this 2 stars out of 5\" href=\"javascript:alert('You already rated this page');void(0)\" rev=vote-against>2</A>");
                sb.AppendLine ("<LI><A class=three-stars title=\"Rate this 3 stars out of 5\" href=\"javascript:alert('You already rated this page');void(0)\" rev=vote-abstain>3</A>");
                sb.AppendLine ("<LI><A class=four-stars title=\"Rate this 4 stars out of 5\" href=\"javascript:alert('You already rated this page');void(0)\" rev=vote-for>4</A>");
                sb.AppendLine ("<LI><A class=five-stars title=\"Rate this 5 stars out of 5\" href=\"javascript:alert('You already rated this page');void(0)\" rev=vote-for>5</A></LI></UL>");
            }
            sb.AppendLine ("</DIV>");
            return sb.ToString();
        }

        private void SetCookie(string PageName, HttpContext context)
        {
            HttpCookie cookie;

            if (context.Request.Cookies[cookieName] != null)
            {
                cookie = context.Request.Cookies[cookieName];
            }
            else
            {
                cookie = new HttpCookie(cookieName);
            }
            // Each vote renews the cookie for two years from now and appends the page name with a
            // trailing bar, so "Home|" becomes "Home|Help|" after rating Help.
            cookie.Expires = DateTime.Now.AddYears(2);
            cookie.Value += PageName + "|";
            context.Response.Cookies.Add(cookie);
        }

        private bool HasRated(string PageName, HttpContext context)
        {
            if (context.Request.Cookies[cookieName] != null)
            {
                HttpCookie cookie = context.Request.Cookies[cookieName];
                // The leading bar puts every name between bars: for the cookie "Home|Help|" the
                // search runs on "|Home|Help|" for "|Help|", so a page named "elp" does not match.
                // The check is case-sensitive.
                return ("|" + cookie.Value).Contains("|" + PageName + "|");
            }
            return false;
        }
    }
}
