/*
 * Tests the setup scope. It stores dotted parameter paths, redirects whole branches through links,
 * records commands under setup, and renders everything into a Python script. NewScope supplies the
 * operating system and the home-directory folders that CreateScript reads; without these, or
 * without at least one command, script creation throws. CreateScript writes the commands as one
 * triple-quoted block and each component as a File call aimed at a folder chosen by its kind.
 * Numbers given as strings come back as numbers and are written with a decimal point whatever the
 * thread culture.
 */
namespace CyvoTra.Tests
{
    using System;
    using CyvoTra.Core;
    using Xunit;

    public class SetupScopeTests
    {
        /// <summary>
        /// Each folder value ends in a slash and is used as given, as the expected paths below
        /// show.
        /// </summary>
        private static SetupScope NewScope(string os)
        {
            var scope = new SetupScope("ExpScope");
            scope.AddParameter("spectrometer.software.os", os);
            scope.AddParameter("spectrometer.software.homedir", "/nmr/");
            foreach (string dir in new[] { "macro", "pulprog", "cpdprg", "scripts" })
                scope.AddParameter("spectrometer.software.homedir." + dir, "/nmr/" + dir + "/");
            return scope;
        }

        [Fact]
        public void AddParameter_TakesDottedIdentifiersOnlyAndNoChildOfACommand()
        {
            var scope = new SetupScope("ExpScope");
            // The numeric string "5" reads back as 5, and a node may hold a value while also
            // having children.
            scope.AddParameter("group_1.name", "5");
            scope.AddParameter("group_1.ratio", 2.5);
            scope.AddParameter("group_1", "text");
            Assert.Equal(5, scope.GetValue("group_1.name"));
            Assert.Equal(2.5, scope.GetValue("group_1.ratio"));
            Assert.Equal("text", scope.GetValue("group_1"));
            // These names fail because of a leading digit, an empty segment, a hyphen, or a
            // trailing dot, and the exception carries the offending name.
            foreach (string bad in new[] { "1group", "group..name", "group-name", "group." })
                Assert.Equal(bad, Assert.Throws<ParameterException>(() => scope.AddParameter(bad, "x")).ParameterName);
            scope.BrukerCommand("ns", 16);
            // A command is a leaf under setup, so nothing can be added below it.
            Assert.Throws<ParameterException>(() => scope.AddParameter("setup.ns.child", "x"));
            // Reading a missing path throws rather than returning null.
            Assert.Throws<ParameterException>(() => scope.GetValue("group_1.missing"));
        }

        [Fact]
        public void LinkFields_RedirectsTheSourceToAnExistingTarget()
        {
            var scope = new SetupScope("ExpScope");
            scope.AddParameter("probe.p1", "9.5");
            scope.AddParameter("alias.old", "gone");
            // Linking replaces the source branch with the target: the old child under alias
            // vanishes, and alias.p1 reads probe.p1.
            scope.LinkFields("alias", "probe");
            Assert.Equal(9.5, scope.GetValue("alias.p1"));
            Assert.Throws<ParameterException>(() => scope.GetValue("alias.old"));
            // The target must exist, and an empty source name counts as a null error.
            Assert.Throws<ParameterNotFoundException>(() => scope.LinkFields("other", "missing"));
            Assert.Throws<ParameterNullException>(() => scope.LinkFields("", "probe"));

            scope.AddParameter("other.p1", "1");
            // Relinking an existing source switches it to the new target without touching the old
            // one.
            scope.LinkFields("alias", "other");
            Assert.Equal(1, scope.GetValue("alias.p1"));
            Assert.Equal(9.5, scope.GetValue("probe.p1"));
        }

        [Fact]
        public void LinkFields_LinksThatLeadBackThrowWhenRead()
        {
            var scope = new SetupScope("ExpScope");
            scope.AddParameter("a.p1", "1");
            scope.AddParameter("b.p1", "2");
            scope.AddParameter("c.p1", "3");
            // Self links and two-step cycles are accepted when they are made and fail only when a
            // value is read through them.
            scope.LinkFields("c", "c");
            Assert.Throws<ParameterException>(() => scope.GetValue("c.p1"));
            scope.LinkFields("a", "b");
            scope.LinkFields("b", "a");
            Assert.Throws<ParameterException>(() => scope.GetValue("a.p1"));
        }

        [Fact]
        public void BrukerFileCommand_ChecksTheCommandAndTheComponentName()
        {
            var scope = new SetupScope("ExpScope");
            // Only file-type commands are allowed. The value must be a plain name or one qualified
            // by components; any other prefix, a second dot, a space, or null is rejected.
            scope.BrukerFileCommand("pulprog", "zg");
            scope.BrukerFileCommand("spnam1", "components.gauss");
            Assert.Throws<ParameterNullException>(() => scope.BrukerFileCommand("", "zg"));
            Assert.Throws<ParameterException>(() => scope.BrukerFileCommand("ns", "zg"));
            Assert.Throws<ParameterException>(() => scope.BrukerFileCommand("pulprog", "other.zg"));
            Assert.Throws<ParameterException>(() => scope.BrukerFileCommand("pulprog", "a.b.c"));
            Assert.Throws<ParameterException>(() => scope.BrukerFileCommand("pulprog", "zg 30"));
            Assert.Throws<ParameterNullException>(() => scope.BrukerFileCommand("pulprog", null));
        }

        [Fact]
        public void CreateScript_WritesXcprFirstShortensCpdNamesAndKeepsScriptsOutOfTheMacro()
        {
            var scope = NewScope("Linux");
            scope.AddComponent("waltz16", "waltz16", "cpd body");
            scope.AddComponent("run", "run.py", "print(1)");
            // The third argument sets the digits written, so 1.23456789 with 3 gives 1.235.
            scope.BrukerCommand("d1", 1.23456789, 3);
            // Two commands name the same component.
            scope.BrukerFileCommand("cpdprg2", "waltz16");
            scope.BrukerFileCommand("cpdprg3", "waltz16");
            scope.BrukerFileCommand("script", "run");
            // xcpr is added last but is expected first in the command block.
            scope.BrukerCommand("xcpr", "exp1");

            string script = scope.CreateScript("S", "bob");

            // The cpd component is written under a longer name cut back to 15 characters: waltz16_
            // plus seven more.
            string cpd = System.Text.RegularExpressions.Regex.Match(script, @"cpdprg2 (\S+)").Groups[1].Value;
            Assert.Equal(15, cpd.Length);
            Assert.StartsWith("waltz16_", cpd);
            // Apart from xcpr, commands keep the order they were added, and both cpdprg commands
            // reuse the same shortened name.
            Assert.Contains("\"\"\"xcpr exp1\nd1 1.235\ncpdprg2 " + cpd + "\ncpdprg3 " + cpd + "\n\"\"\"", script);
            Assert.Contains("File(\"" + cpd + "\", \"\"\"/nmr/cpdprg/\"\"\", \"\"\"cpd body\"\"\")", script);
            // The script component goes to the scripts folder, but its command is left out of the
            // command block.
            Assert.Contains("\"\"\"/nmr/scripts/\"\"\", \"\"\"print(1)\"\"\")", script);
            // The shared component is written only once, even though two commands use it.
            Assert.Equal(1, script.Split(new[] { "File(\"" + cpd }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void CreateScript_UsesTheNewLineOfTheSpectrometersSystemAndNeedsASetup()
        {
            var scope = NewScope("Windows 7");
            // A scope with folders but no commands throws. Once a command exists, a Windows system
            // value makes every line break CRLF.
            Assert.Throws<ParameterException>(() => scope.CreateScript("S", "bob"));
            scope.BrukerCommand("ns", "8");
            string script = scope.CreateScript("S", "bob");
            Assert.Contains("\"\"\"ns 8\r\n\"\"\"", script);
            Assert.DoesNotContain("\n", script.Replace("\r\n", ""));
            // A scope without the system parameters cannot produce a script either.
            Assert.Throws<ParameterException>(() => new SetupScope("ExpScope").CreateScript("S", "bob"));
        }

        [Fact]
        public void CreateScript_UsesTheFoldersUnderTheHomeDirectoryWhenNoneIsSet()
        {
            var scope = new SetupScope("ExpScope");
            scope.AddParameter("spectrometer.software.os", "Linux");
            scope.AddParameter("spectrometer.software.homedir", "/nmr");
            scope.AddComponent("zg", "zg", "pp body");
            scope.BrukerFileCommand("pulprog", "zg");

            string script = scope.CreateScript("S", "bob");

            // With only homedir given, and no trailing slash, the macro goes to mac and the pulse
            // program to pp under it, with a slash inserted between.
            Assert.Contains(".mac\", \"\"\"/nmr/mac/\"\"\"", script);
            Assert.Contains("\"\"\"/nmr/pp/\"\"\", \"\"\"pp body\"\"\"", script);
        }

        [Fact]
        public void NumbersAreWrittenAndReadWithADecimalPointInAnyCulture()
        {
            // German culture uses a comma as the decimal separator, so this checks that parsing
            // and writing ignore the thread culture. The finally block restores the culture for
            // other tests on the same thread.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var scope = NewScope("Linux");
                scope.AddParameter("probe.p1", 9.5);
                scope.BrukerCommand("p1", 9.5);
                Assert.Equal(9.5, scope.GetValue("probe.p1"));
                Assert.Contains("\"\"\"p1 9.5\n\"\"\"", scope.CreateScript("S", "bob"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LoadParameterSet_AppliesOnlyKeyValueLines()
        {
            var scope = new SetupScope("ExpScope");
            // Only key=value lines with a non-empty key and value count, and surrounding spaces
            // are trimmed. CRLF and LF both split lines, and a line with a second equals sign is
            // skipped.
            scope.LoadParameterSet("a.b = 1\r\nno equals\nc= text \n=x\nd=\ne=f=g\n");
            Assert.Equal(1, scope.GetValue("a.b"));
            Assert.Equal("text", scope.GetValue("c"));
            // For a missing name, ToString returns a not-found text rather than throwing.
            Assert.Equal("d not found.", scope.ToString("d"));
            Assert.Equal("e not found.", scope.ToString("e"));
        }
    }
}
