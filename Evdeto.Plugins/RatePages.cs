/*
 * Keeps every page rating in one shared static list, loaded by Init from a text file in the host's
 * public directory and rewritten whole after each change, one name|rating|raters line per page.
 * Find binary-searches the list by case-insensitive name, so the list must stay in that order;
 * AddRatePage re-sorts after each insert, and the file is written in list order. Reads and writes
 * lock the list itself, and since C# locks are reentrant, the nested Find and AddRatePage calls
 * under AddRating's lock do not block. Init sets the host and directory that logging and file
 * paths use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ScrewTurn.Wiki;
using ScrewTurn.Wiki.PluginFramework;

namespace Evdeto.Plugins
{
    public static class RatePages
    {
        private static String _FileName;
        private static IHost _Host;
        static List<RatePage> _ratepages;
        static string _PublicDirectory;

        static RatePages()
        {
            _FileName = "Ratings.cs";
            _PublicDirectory = "";
            _ratepages = new List<RatePage>();
        }

        public static void Init(IHost Host)
        {
            _Host = Host;
            _PublicDirectory = _Host.GetSettingValue(SettingName.PublicDirectory);
            Load();
        }

        public static List<RatePage> AllRatePages { get { return _ratepages; } }

        private static void Load()
        {
            String PropertiesString;
            String[] Properties;

            lock (_ratepages)
            {
                // Creating an empty file first means the read below always has a file to open.
                if (!System.IO.File.Exists(_PublicDirectory + _FileName)) System.IO.File.Create(_PublicDirectory + _FileName).Close();

                PropertiesString = Tools.LoadFile(_PublicDirectory + _FileName);
                _ratepages.Clear();
                // Splitting on '\n' leaves the '\r' written by DumpRatePages on the raters field,
                // which int.Parse accepts as trailing white space; empty entries are dropped, so
                // an empty file yields no records.
                Properties = PropertiesString.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int n = 0; n < Properties.Length; n++)
                {
                    string[] props = Properties[n].Split('|');
                    RatePage rp = new RatePage(props[0], float.Parse(props[1]), int.Parse (props[2]));
                    _ratepages.Add(rp);
                }
            }
        }

        public static RatePage Find(string pageName)
        {
            lock (_ratepages)
            {
                // A probe record with only the name set is enough, because the comparer looks at
                // the name alone; a negative result means no match.
                int pos = _ratepages.BinarySearch(new RatePage(pageName, 0, 0), new RatePageNameComparer());
                if (pos < 0) return null;
                return _ratepages[pos];
            }
        }

        public static bool AddRatePage(string pageName, float rating, int raters)
        {
            RatePage newPage = new RatePage(pageName, rating, raters);
            lock (_ratepages)
            {
                // Checked under the lock, so two first votes for a new page make one entry.
                if (Find(pageName) != null) return false;
                _Host.LogEntry("Rating page entry created for page: " + pageName, LogEntryType.General, "SYSTEM");
                _ratepages.Add(newPage);
                // Re-sorting keeps the name order that Find's binary search depends on.
                _ratepages.Sort(new RatePageNameComparer());
                DumpRatePages();
            }
            return (newPage != null);
        }

        /// <summary>
        /// Keeps a running mean. For example, an average of 4 from 2 votes plus a vote of 1 gives
        /// (8 + 1) / 3 = 3. The vote is counted and written under the lock, so votes from
        /// concurrent requests are all kept.
        /// </summary>
        public static void AddRating(string pageName, int rating)
        {
            lock (_ratepages)
            {
                RatePage rate = Find(pageName);
                float newrate;
                if (rate != null)
                {
                    if (rate.raters > 0)
                    {
                        newrate = rate.raters * rate.rating;
                        newrate += rating;
                        rate.raters += 1;
                        rate.rating = (float)(newrate / rate.raters);
                    }
                    else
                    {
                        rate.raters = 1;
                        rate.rating = rating;
                    }
                    DumpRatePages();
                }
                else
                {
                    AddRatePage(pageName, rating, 1);
                    DumpRatePages();
                }
            }
        }

        private static void DumpRatePages()
        {
            StringBuilder sb = new StringBuilder();
            // Writes the whole list as name|rating|raters lines joined by \r\n with none after the
            // last one, replacing the file's content; both callers hold the lock while this runs.
            for (int n = 0; n < _ratepages.Count; n++)
            {
                RatePage r = _ratepages[n];
                sb.Append(r.pageName);
                sb.Append('|');
                sb.Append(r.rating.ToString());
                sb.Append('|');
                sb.Append(r.raters.ToString());
                if (n != _ratepages.Count - 1) sb.Append("\r\n");
            }
            Tools.WriteFile(_PublicDirectory + _FileName, sb.ToString());
        }
    }
}
