/*
 * Tests the importer that turns Lua macro text into Python setup calls. Results are read back from
 * the log book that its constructor hands out through an out parameter. Each importer gets a fresh
 * temporary folder with its own transformation file, so tests never share map data on disk. The
 * private conversion method is reached through reflection, and the components list it fills comes
 * back through the argument array.
 */
namespace CyvoTra.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Core;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using CyvoTra.Core;
    using CyvoTra.Core.Web;
    using CyvoTra.Core.Web.AdminTools;
    using Xunit;

    public class ImportFromLuaTests
    {
        /// <summary>
        /// Reads until HasEntries is false and keeps only messages of the wanted type. Entries of
        /// other types are consumed and lost, so a later call on the same log sees only what was
        /// logged after this one.
        /// </summary>
        private static List<string> Read(LogBook<ImportFromLua.LogMessage> log, LogBookEntryType wanted)
        {
            var read = new List<string>();
            while (log.HasEntries)
            {
                LogBookEntryType type;
                int level;
                var message = log.ReadEntry(out type, out level);
                if (type == wanted) read.Add(message.Msg);
            }
            return read;
        }

        private static ImportFromLua NewImporter(out LogBook<ImportFromLua.LogMessage> log)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            // The map file holds a comment line, one valid mapping, a second mapping for the same
            // Lua name, a blank line, and a line with no equals sign. Only the last is expected as
            // an error, so comments, blank lines and the duplicate pass silently.
            File.WriteAllLines(folder + "LuaToPythonVarTransformation.txt", new[] {
                "// CARA name = Python name", "spec.p1 = spectrometer.probe.p1", "spec.p1 = ignored", "", "not a mapping" });
            return new ImportFromLua(folder, out log);
        }

        [Fact]
        public void Constructor_ReadsTheMapAndLogsTheLinesItCannotRead()
        {
            LogBook<ImportFromLua.LogMessage> log;
            NewImporter(out log);
            Assert.Equal(new[] { "Reading Transformation data failed: not a mapping." }, Read(log, LogBookEntryType.Error));
        }

        [Fact]
        public void ConvertFromLuaToPython_WritesExpScopeCallsAndCollectsTheComponents()
        {
            LogBook<ImportFromLua.LogMessage> log;
            var importer = NewImporter(out log);
            // Empties the constructor's error about the unreadable map line, so the final
            // assertion sees only conversion errors.
            Read(log, LogBookEntryType.Error);
            var convert = typeof(ImportFromLua).GetMethod("ConvertFromLuaToPython", BindingFlags.NonPublic | BindingFlags.Instance);
            // args[1] receives the components list the method fills, because reflection writes
            // by-reference arguments back into the array.
            object[] args = { "macro = {\n [\"pulprog\"] = \"zg.x\", -- one pulse\n [\"spnam1\"] = \"gauss\",\n [\"p1\"] = spec.p1*2,\n [\"pl1\"] = cara.x,\n [\"ns\"] = 16,\n odd\n}", null, 0 };

            string python = (string)convert.Invoke(importer, args);

            // The dot in zg.x becomes an underscore under a components prefix, and the text after
            // the Lua -- is carried over as a Python comment.
            Assert.Contains("ExpScope.BrukerFileCommand(\"pulprog\", \"components.zg_x\") #   one pulse", python);
            Assert.Contains("ExpScope.BrukerFileCommand(\"spnam1\", \"components.gauss\")", python);
            // spec.p1 resolves to the first mapping in the file, not the later duplicate, and the
            // arithmetic after it is kept.
            Assert.Contains("ExpScope.BrukerCommand(\"p1\", ExpScope.GetValue(\"spectrometer.probe.p1\")*2)", python);
            Assert.Contains("ExpScope.BrukerCommand(\"ns\", 16)", python);
            // A line that is not a key-value pair is kept as a Python comment and also logged as
            // an error.
            Assert.Contains("# Unparsed lua code: odd.", python);
            var components = (List<ComponentItem>)args[1];
            // Only the pulse program and wave shape file commands produce components, in source
            // order.
            Assert.Equal(new[] { ComponentType.PulseProgram, ComponentType.WaveShape }, components.Select(c => c.Type).ToArray());
            // cara.x has no entry in the map, so it is reported rather than converted.
            Assert.Equal(new[] { "cara.x lua variable is not found in the transformation list.", "Unparsed lua code: odd." }, Read(log, LogBookEntryType.Error));
        }

        [Fact]
        public void ImportFromXML_FindsTheMacrosAndStopsOnlyWhereTheDatabaseIsOpened()
        {
            LogBook<ImportFromLua.LogMessage> log;
            var importer = NewImporter(out log);
            string doc = "<doc><object><field name=\"Type\">Macro</field><field name=\"Macro Name\">HSQC</field>" +
                "<field name=\"Body\">{ [\"ns\"] = 8 }</field><field name=\"Memo\">m</field><field name=\"Type (CARA)\">2D</field>" +
                "<field name=\"Dimension\">2D</field></object><object><field name=\"Type\">Spectrum</field></object></doc>";

            // The document holds one macro and one other object. Parsing succeeds, and the call
            // fails with EntityException only once it reaches the database, which serves as the
            // test's stopping point.
            Assert.Throws<EntityException>(() => importer.ImportFromXML(doc, "luaimporter"));

            var found = Read(log, LogBookEntryType.Information);
            // The count covers every object, not only macros.
            Assert.Equal("2 objects is found in masterContent.", found[0]);
            Assert.StartsWith("1 macro objects identified." + Environment.NewLine + "   1: HSQC.", found[1]);
        }

        [Fact]
        public void DimentionalityParse_ReadsTheNumberOfTheDimensionField()
        {
            // The trailing D is dropped and the rest parsed as a number. Surrounding whitespace is
            // allowed, and a non-digit throws.
            Assert.Equal(2, DimentionalityExtensions.Parse("2D"));
            Assert.Equal(3, DimentionalityExtensions.Parse(" 3 "));
            Assert.Throws<FormatException>(() => DimentionalityExtensions.Parse("nD"));
        }

        [Fact]
        public void CreateWikiPage_WritesThePageNamedAfterTheTypeAndId()
        {
            Guid id = Guid.NewGuid();
            // The page is written to a WikiPages folder relative to the working directory, named
            // by type, then _id_, then the id.
            WikiPagesManager.CreateWikiPage(ComponentType.CPD, id, "waltz16");
            string page = File.ReadAllText(Path.Combine("WikiPages", "CPD_id_" + id + ".txt"));
            Assert.Equal("Title: waltz16" + Environment.NewLine + "Category: CPD Scheme" + Environment.NewLine, page);
        }
    }
}
