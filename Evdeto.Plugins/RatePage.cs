/*
 * Holds one page's stored rating: its name, its mean score and its number of voters. It also
 * supplies a comparer that orders these records by name, ignoring case, which is the order the
 * rating store keeps its list in and searches it by.
 */
using System;
using System.Collections.Generic;

namespace Evdeto.Plugins
{
	[Serializable()]
	public class RatePage
	{
		private string _pageName;
		private float _rating;
		private int _raters;

		public RatePage(string pageName, float rating, int raters)
		{
            _pageName = pageName;
			_rating = rating;
            _raters = raters;
		}

		public string pageName
		{
			get { return _pageName; }
			set { _pageName = value; }
		}
		public float rating
		{
			get { return _rating; }
			set { _rating = value; }
		}
		public int raters
		{
			get { return _raters; }
			set { _raters = value; }
		}
	}

    public class RatePageNameComparer : IComparer<RatePage>
    {
        public int Compare(RatePage x, RatePage y)
        {
            return x.pageName.ToLower().CompareTo(y.pageName.ToLower());
        }
    }
}
