/*
 * Pairs a page name with a visit count.
 */
using System.Web;

namespace ScrewTurn.Wiki.PluginPack {
	public class PageHitCount {

		private string page;
		private int hitCount;

		public PageHitCount(string page, int hitCount) {
			this.page = page;
			this.hitCount = hitCount;
		}

		public string Page {
			get { return page; }
			set { page = value; }
		}

		public int HitCount {
			get { return hitCount; }
			set { hitCount = value; }
		}

	}

}
