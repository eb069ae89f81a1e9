/*
 * A page visit holds the page name, referrer and time. Hits sort chronologically through
 * CompareTo.
 */
using System;

namespace ScrewTurn.Wiki.PluginPack {

	public class PageHit : IComparable<PageHit> {

		protected string page;
		protected string referer;
		protected DateTime dateTime;

		public PageHit(string page, string referer, DateTime dateTime) {
			this.page = page;
			this.referer = referer;
			this.dateTime = dateTime;
		}

		public string Page {
			get { return page; }
			set { page = value; }
		}

		public DateTime DateTime {
			get { return dateTime; }
			set { dateTime = value; }
		}

		public int CompareTo(PageHit other) {
			// Compares timestamps only, so sorting a list of hits orders it by time. A null other
			// throws.
			return dateTime.CompareTo(other.dateTime);
		}

	}

}
