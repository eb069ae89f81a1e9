/*
 * Extends a page hit with session, client and user details and converts it to and from one
 * pipe-delimited line. Serialize writes eight fields in a fixed order and strips line breaks and
 * pipes from the free-text fields. Deserialize splits the line on pipes and rebuilds the hit.
 */
using System;
using System.Text;

namespace ScrewTurn.Wiki.PluginPack {

	public class ExtendedPageHit : PageHit {

		private string sessionId;
		private string ip;
		private string userAgent;
		private string language;
		private string username;

		public ExtendedPageHit(string sessionId, string ip, string page, string referer, string userAgent, 
			string language, string username, DateTime dateTime) : base(page, referer, dateTime) {
			this.sessionId = sessionId;
			this.ip = ip;
			this.userAgent = userAgent;
			this.language = language;
			this.username = username;
		}

		public string SessionID {
			get { return sessionId; }
			set { sessionId = value; }
		}

		public string IP {
			get { return ip; }
			set { ip = value; }
		}

		/// <summary>
		/// Exposes the base class's protected referer field, which PageHit does not publish.
		/// </summary>
		public string Referer {
			get { return referer; }
			set { referer = value; }
		}

		public string UserAgent {
			get { return userAgent; }
			set { userAgent = value; }
		}

		public string Language {
			get { return language; }
			set { language = value; }
		}

		public string Username {
			get { return username; }
			set { username = value; }
		}

		public string Serialize() {
			StringBuilder result = new StringBuilder(50);
			result.Append(sessionId);
			result.Append("|");
			result.Append(ip);
			result.Append("|");
			result.Append(SanitizeString(page));
			result.Append("|");
			// An empty or null optional field is written as "-" so the line keeps eight fields.
			// Deserialize turns "-" back into "", so a value that was exactly "-" also comes back
			// empty.
			if(!string.IsNullOrEmpty(referer)) result.Append(SanitizeString(referer));
			else result.Append("-");
			result.Append("|");
			if(!string.IsNullOrEmpty(userAgent)) result.Append(SanitizeString(userAgent));
			else result.Append("-");
			result.Append("|");
			if(!string.IsNullOrEmpty(language)) result.Append(SanitizeString(language));
			else result.Append("-");
			result.Append("|");
			if(!string.IsNullOrEmpty(username)) result.Append(SanitizeString(username));
			else result.Append("-");
			result.Append("|");
			// Quoting the slashes and colons keeps them literal in every culture. Fractions of a
			// second are dropped, so a round trip loses them.
			result.Append(dateTime.ToString("yyyy'/'MM'/'dd' 'HH':'mm':'ss"));
			return result.ToString();
		}

		private string SanitizeString(string s) {
			return s.Replace("\r", "").Replace("\n", "").Replace("|", "");
		}

		public static ExtendedPageHit Deserialize(string data) {
			string[] parts = data.Split('|');
			return new ExtendedPageHit(parts[0], parts[1], parts[2], parts[3] != "-" ? parts[3] : "", parts[4] != "-" ? parts[4] : "",
				parts[5] != "-" ? parts[5] : "", parts[6] != "-" ? parts[6] : "", DateTime.Parse(parts[7]));
		}

	}

}
