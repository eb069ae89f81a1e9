namespace CyvoTra.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using CyvoTra.Core;
    using CyvoTra.ScriptingEngine;
    using Xunit;

    public class ExperimentBuilderTests
    {
        internal static string SpectrometerScript(string home)
        {
            return "ExpScope.AddParameter(\"spectrometer.software.os\", \"Linux\")\n" +
                "ExpScope.AddParameter(\"spectrometer.software.homedir\", \"" + home + "\")\n" +
                "ExpScope.AddParameter(\"spectrometer.software.homedir.macro\", \"" + home + "mac/\")\n" +
                "ExpScope.AddParameter(\"spectrometer.software.homedir.pulprog\", \"" + home + "pp/\")\n";
        }

        private static ExperimentBuilder NewBuilder(string home)
        {
            var builder = new ExperimentBuilder();
            builder.Components.Add("helper", new ComponentItem { Identifier = "helper", IsIncludable = true,
                Script = "def Twice(x):\n    return 2 * x" });
            builder.Components.Add("zg", new ComponentItem { Identifier = "zg", Name = "zg", IsIncludable = false,
                Content = "1 ze\n2 go=2\nexit\n",
                Script = "ExpScope.AddParameter(ComponentName + \".scans\", 8)\nExpScope.AddParameter(\"setup.seen\", ComponentName)" });
            builder.SpectrometerScript = SpectrometerScript(home);
            builder.SampleScript = "ExpScope.AddParameter(\"sample.solvent\", \"D2O\")";
            builder.Parameters.Add(new Parameter { Name = "setup.title", Value = "water \"test\"" });
            builder.SetupScript = "ExpScope.BrukerCommand(\"solvent\", ExpScope.GetValue(\"sample.solvent\"))\n" +
                "ExpScope.BrukerFileCommand(\"pulprog\", ExpScope.GetValue(\"setup.seen\"))\n" +
                "ExpScope.BrukerCommand(\"ns\", Twice(ExpScope.GetValue(\"components.zg.scans\")))\n" +
                "ExpScope.BrukerCommand(\"title\", ExpScope.GetValue(\"setup.title\"))";
            return builder;
        }

        [Fact]
        public void CreateExperimentScript_GivesAScriptThatWritesTheMacroAndTheComponentFiles()
        {
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(home + "mac");
            Directory.CreateDirectory(home + "pp");
            var builder = NewBuilder(home);

            string script = builder.CreateExperimentScript("Exp", "Alice");

            Assert.False(builder.Log.HasErrors, string.Join("\n", builder.Log.Errors));
            Assert.Contains("# Exp.py\n", script);
            new PythonInterpreter().Evaluate(script);
            string macro = Directory.GetFiles(home + "mac").Single();
            string pulseProgram = Directory.GetFiles(home + "pp").Single();
            Assert.EndsWith(".alice.mac", macro);
            Assert.StartsWith("zg_", Path.GetFileName(pulseProgram));
            Assert.Equal("solvent D2O\npulprog " + Path.GetFileName(pulseProgram) + "\nns 16\ntitle water \"test\"\n", File.ReadAllText(macro));
            Assert.Equal("1 ze\n2 go=2\nexit\n", File.ReadAllText(pulseProgram));
            Directory.Delete(home, true);
        }

        [Theory]
        [InlineData("setup missing", "Setup script is null or empty.")]
        [InlineData("syntax error", "Syntax error.")]
        [InlineData("bad parameter", "bad parameter 1st")]
        [InlineData("unknown parameter", "parameter sample.pH not found")]
        public void CreateExperimentScript_ReturnsNullAndLogsTheError(string fault, string error)
        {
            var builder = NewBuilder("/tmp/");
            if (fault == "setup missing") builder.SetupScript = null;
            if (fault == "syntax error") builder.SetupScript = "ExpScope.BrukerCommand(\"ns\",";
            if (fault == "bad parameter") builder.Parameters.Add(new Parameter { Name = "1st", Value = "x" });
            if (fault == "unknown parameter") builder.SetupScript += "\nExpScope.LinkFields(\"setup.ph\", \"sample.pH\")";

            Assert.Null(builder.CreateExperimentScript("Exp", "alice"));
            Assert.Contains(builder.Log.Errors, e => e.Contains(error));
        }
    }
}
