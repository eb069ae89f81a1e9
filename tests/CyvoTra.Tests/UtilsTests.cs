/*
 * Covers small helpers: swapping and finding entries in an OrderedDictionary, and normalising line
 * breaks. Also covers building a time-stamped user suffix, listing referenced assemblies, and
 * cutting a file name to fifteen characters.
 */
namespace CyvoTra.Tests
{
    using System;
    using System.Collections.Specialized;
    using CyvoTra.BrukerBugs;
    using CyvoTra.Utils;
    using Xunit;

    public class UtilsTests
    {
        [Fact]
        public void SwitchTwo_SwapsTwoEntriesInPlace()
        {
            var dict = new OrderedDictionary { { "a", 1 }, { "b", 2 }, { "c", 3 }, { "d", 4 } };
            // Positions 3 and 1 swap both key and value and leave the rest in place, while an
            // index equal to the count throws.
            dict.SwitchTwo(3, 1);
            var keys = new object[4];
            dict.Keys.CopyTo(keys, 0);
            Assert.Equal(new object[] { "a", "d", "c", "b" }, keys);
            Assert.Equal(4, dict["d"]);
            Assert.Equal(3, dict.GetIndexOf("b"));
            Assert.Equal(-1, dict.GetIndexOf("z"));
            Assert.Throws<ArgumentOutOfRangeException>(() => dict.SwitchTwo(0, 4));
        }

        [Fact]
        public void ToLocalNewLine_TurnsEveryLineBreakIntoTheLocalOne()
        {
            string nl = Environment.NewLine;
            // A lone CR, a CRLF and an LF each count as one break, so two LFs in a row give two
            // breaks and CRLF is not doubled.
            Assert.Equal("a" + nl + "b" + nl + "c" + nl + nl + "d", "a\r\nb\rc\n\nd".ToLocalNewLine());
        }

        [Fact]
        public void GetUniqueFileName_JoinsTheTimeAndTheUserInLowerCase()
        {
            Func<DateTime, string> expected = now => now.ToString("_HHmmMMyyyy") + ".alice";
            // The stamp is computed before and after the call, so a minute rollover between them
            // still passes; the user name follows a dot in lower case.
            string before = expected(DateTime.Now);
            string name = Miscellaneous.GetUniqueFileName("Alice");
            Assert.Contains(name, new[] { before, expected(DateTime.Now) });
        }

        [Fact]
        public void GetAssembliesList_ListsEveryReferenceOnceSortedInAlignedColumns()
        {
            // The assembly itself comes first, and each name appears only once.
            string[] lines = Miscellaneous.GetAssembliesList(typeof(FixBrukerBug).Assembly).TrimEnd('\n').Split('\n');
            Assert.StartsWith("CyvoTra.BrukerBugs", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("mscorlib "));
            Assert.Equal(lines.Length, new System.Collections.Generic.HashSet<string>(lines).Count);
            int column = lines[0].IndexOf(typeof(FixBrukerBug).Assembly.GetName().Version.ToString());
            // On the first line, the version column starts four characters after the assembly
            // name.
            Assert.Equal("CyvoTra.BrukerBugs".Length + 4, column);
        }

        [Fact]
        public void FixCPDPRGFilenameLength_KeepsFifteenCharacters()
        {
            // Keeps the first fifteen characters and drops the rest, and input shorter than
            // fifteen throws.
            Assert.Equal("waltz16_1512202", FixBrukerBug.FixCPDPRGFilenameLength("waltz16_15122026.bob"));
            Assert.Throws<ArgumentOutOfRangeException>(() => FixBrukerBug.FixCPDPRGFilenameLength("short"));
        }
    }
}
