/*
 * Checks the page-hit records used for wiki statistics. An extended hit is serialised to one
 * pipe-separated line and read back. Hits and sessions are ordered by time, and a session derives
 * its duration and mean gap from its hits.
 */
namespace WikiPlugins.Tests
{
    using System;
    using System.Collections.Generic;
    using ScrewTurn.Wiki.PluginPack;
    using Xunit;

    public class PageHitTests
    {
        [Fact]
        public void ExtendedPageHit_SerializesToOneLineAndBack()
        {
            var time = new DateTime(2026, 12, 13, 15, 4, 5);
            // Empty and null fields are written as a dash and read back as empty strings. The pipe
            // and line break inside the user agent are removed, so the record stays one line with
            // fixed fields.
            var hit = new ExtendedPageHit("s1", "127.0.0.1", "Main", "", "Agent|1\r\n", "", null, time);

            string line = hit.Serialize();
            var back = ExtendedPageHit.Deserialize(line);

            Assert.Equal("s1|127.0.0.1|Main|-|Agent1|-|-|2026/12/13 15:04:05", line);
            Assert.Equal(new[] { "s1", "127.0.0.1", "Main", "", "Agent1", "", "" },
                new[] { back.SessionID, back.IP, back.Page, back.Referer, back.UserAgent, back.Language, back.Username });
            Assert.Equal(time, back.DateTime);
        }

        [Fact]
        public void SessionInformation_MeasuresItsHitsAndSessionsSortByTime()
        {
            var start = new DateTime(2026, 1, 1, 10, 0, 0);
            var hits = new List<PageHit> { new PageHit("C", null, start.AddSeconds(25)), new PageHit("A", null, start), new PageHit("B", null, start.AddSeconds(10)) };
            // Sort orders hits by time, not by insertion order or page name.
            hits.Sort();
            var session = new SessionInformation("s", "ip", "agent", "en", "user", hits);
            var earlier = new SessionInformation("t", "ip", "agent", "en", "user");
            earlier.Hits.Add(new PageHit("A", null, start.AddMinutes(-1)));

            Assert.Equal("ABC", hits[0].Page + hits[1].Page + hits[2].Page);
            Assert.Equal(TimeSpan.FromSeconds(25), session.Duration);
            // 25 seconds over two gaps is 12.5, expected as 12, so the mean is cut to whole
            // seconds.
            Assert.Equal(TimeSpan.FromSeconds(12), session.AverageHitInterval);
            // A single hit gives zero duration and zero interval rather than a division by zero.
            Assert.Equal(TimeSpan.Zero, earlier.Duration);
            Assert.Equal(TimeSpan.Zero, earlier.AverageHitInterval);
            var sessions = new List<SessionInformation> { session, earlier };
            // The session whose hit comes a minute earlier sorts first.
            sessions.Sort();
            Assert.Same(earlier, sessions[0]);
        }
    }
}
