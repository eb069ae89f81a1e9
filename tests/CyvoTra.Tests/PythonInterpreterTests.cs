/*
 * Checks that one interpreter keeps a single scope across Evaluate calls and returns a named
 * variable as text. Also checks that it exposes preloaded modules and wraps Python errors in its
 * own exception types.
 */
namespace CyvoTra.Tests
{
    using CyvoTra.ScriptingEngine;
    using Xunit;

    public class PythonInterpreterTests
    {
        [Fact]
        public void Evaluate_ReadsTheResultVariableFromTheSharedScope()
        {
            var python = new PythonInterpreter();
            python.AddVariable("given", 20);
            python.Evaluate("half = given / 8");
            // 20 / 8 is expected as 2.5, so the division here is not integer division. The comma
            // replacement tolerates a culture that writes a decimal comma.
            Assert.Equal("2.5", python.Evaluate("result = half", "result").Replace(',', '.'));
            Assert.Equal(20, python.GetVariable("given"));
            // A missing result variable yields a message instead of an exception, and the message
            // names FinalResult whatever name was asked for.
            Assert.Equal("The variable FinalResult is not defined in user code.", python.Evaluate("x = 1", "missing"));
            Assert.Equal("None", python.Evaluate("nothing = None", "nothing"));
        }

        [Fact]
        public void Evaluate_UsesThePreloadedModulesWithoutAnImport()
        {
            var python = new PythonInterpreter();
            // re and math are used here with no import statement.
            Assert.Equal("bbnbnb", python.Evaluate("text = re.sub('a', 'b', 'banana')", "text"));
            Assert.Equal("3", python.Evaluate("floor = math.floor(3.7)", "floor"));
        }

        [Fact]
        public void Evaluate_WrapsSyntaxAndNameErrors()
        {
            var python = new PythonInterpreter();
            var syntax = Assert.Throws<PythonSyntaxErrorException>(() => python.Evaluate("def f(:"));
            Assert.NotNull(syntax.InnerException);
            var runtime = Assert.Throws<PythonRuntimeException>(() => python.Evaluate("y = undefined_name"));
            Assert.Contains("undefined_name", runtime.Message);
        }
    }
}
