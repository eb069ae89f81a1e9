/*
 * Groups one visitor session's identity fields with its list of page hits. The list order matters:
 * DateTime and Duration read its first and last entries, and CompareTo sorts sessions by their
 * first hit.
 */
using System;
using System.Collections.Generic;

namespace ScrewTurn.Wiki.PluginPack {

	public class SessionInformation : IComparable<SessionInformation> {

		private string sessionId;
		private string ip;
		private string userAgent;
		private string language;
		private string username;
		private List<PageHit> hits;

		public SessionInformation(string sessionId, string ip, string userAgent, string language, string username, List<PageHit> hits) {
			this.sessionId = sessionId;
			this.ip = ip;
			this.userAgent = userAgent;
			this.language = language;
			this.username = username;
			this.hits = hits;
		}

		/// <summary>
		/// Starts with an empty hit list that has room for 20 entries. The other constructor keeps
		/// the caller's list itself.
		/// </summary>
		public SessionInformation(string sessionId, string ip, string userAgent, string language, string username) :
			this(sessionId, ip, userAgent, language, username, new List<PageHit>(20)) {
		}

		public string SessionID {
			get { return sessionId; }
			set { sessionId = value; }
		}

		public string IP {
			get { return ip; }
			set { ip = value; }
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

		public List<PageHit> Hits {
			get { return hits; }
			set { hits = value; }
		}

		public DateTime DateTime {
			// Throws ArgumentOutOfRangeException when the session has no hits.
			get { return hits[0].DateTime; }
		}

		public TimeSpan Duration {
			get {
				if(hits.Count > 1) {
					// Assumes the hits are in time order. With zero or one hit the duration is
					// zero.
					return hits[hits.Count - 1].DateTime.Subtract(hits[0].DateTime);
				}
				else return new TimeSpan(0);
			}
		}

		public TimeSpan AverageHitInterval {
			get {
				if(hits.Count > 1) {
					double total = 0;
					for(int i = 0; i < hits.Count - 1; i++) {
						// The sum of consecutive gaps equals the last hit time minus the first, so
						// the result is Duration divided by the number of gaps.
						total += hits[i + 1].DateTime.Subtract(hits[i].DateTime).TotalSeconds;
					}
					// The cast drops the fraction before scaling to ticks.
					// For example, gaps of 10 s and 15 s average 12.5 s, which becomes 12 s.
					return new TimeSpan((long)(total / (hits.Count - 1)) * TimeSpan.TicksPerSecond);
				}
				else return new TimeSpan(0);
			}
		}

		public int CompareTo(SessionInformation other) {
			// Uses each session's first hit time, so both sessions need at least one hit.
			return DateTime.CompareTo(other.DateTime);
		}

	}

}
