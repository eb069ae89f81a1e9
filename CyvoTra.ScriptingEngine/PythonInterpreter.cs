/*
 * Runs Python statements on one IronPython engine and a single scope, both built in the
 * constructor. Values go in with AddVariable, scripts run through Evaluate, and results come back
 * through GetVariable or the string that Evaluate returns. All calls share the scope, so names set
 * by one script stay visible to later ones.
 */
using System;
using System.Collections.Generic;
using IronPython;
using IronPython.Hosting;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;

namespace CyvoTra.ScriptingEngine
{
    public class PythonInterpreter
    {

        private ScriptEngine _engine;
        private ScriptScope _scope;

        public void AddVariable(string varName, object varObject)
        {
            // Replaces any existing binding of the same name, including a module that the
            // constructor preloaded.
            _scope.SetVariable(varName, varObject);
        }

        public object GetVariable(string varName)
        {
            return _scope.GetVariable(varName);
        }

        /// <summary>
        /// Runs the script only for its effects; the result looked up under the fixed name is
        /// discarded.
        /// </summary>
        public void Evaluate(string Instructions)
        {
            Evaluate(Instructions, "randomName");
        }

        public string Evaluate(string Instructions, string ResultVariableName)
        {
            string final_result;

            // The Statements kind accepts multi-line code but does not return a value, so a script
            // must assign its result to a variable.
            ScriptSource source = _engine.CreateScriptSourceFromString(Instructions, SourceCodeKind.Statements);

            try
            {
                source.Execute(_scope);
            }
            catch (SyntaxErrorException syntaxException)
            {
                // report any syntax error to the interpreter.
                var operations = _engine.GetService<ExceptionOperations>();
                string err = operations.FormatException(syntaxException);

                // Keeps the formatted message and passes the original exception on as the inner
                // exception; any other exception type from Execute propagates unchanged.
                throw new PythonSyntaxErrorException(err, syntaxException);
            }
            catch (IronPython.Runtime.UnboundNameException unboundNameException)
            {
                string err = String.Format("UnboundNameException was thrown during python script evaluation. Message: '{0}'.",
                    unboundNameException.Message);

                // Only the message is carried over, and no inner exception is attached.
                throw new PythonRuntimeException(err);
            }
            catch (ArgumentTypeException argTypeException)
            {
                string err = String.Format("ArgumentTypeException was thrown during python script evaluation. Message: '{0}'.",
                    argTypeException.Message);

                throw new PythonRuntimeException(err);
            }

            // For example, the script "total = 2 + 3" with the name "total" returns "5".
            if(_scope.ContainsVariable(ResultVariableName))
            {
                // None comes back as null and reads as Python's "None".
                final_result = (_scope.GetVariable<object>(ResultVariableName) ?? "None").ToString();
            }
            else
            {
                final_result = "The variable FinalResult is not defined in user code.";
            }
            return final_result;
        }

        public PythonInterpreter()
        {
            string[] importModules = new string[] { "math", "cmath", "datetime", "array", "re" };
            // set the division to floating by default.
            Dictionary<string, object> engineOptions = new Dictionary<string, object>();
            // With this option, 7 / 2 evaluates to 3.5 rather than 3.
            engineOptions["DivisionOptions"] = PythonDivisionOptions.New;

            _engine = Python.CreateEngine(engineOptions);
            _scope = _engine.CreateScope();

            foreach (string module in importModules)
            {
                // Imported once per engine at construction, before any script runs, and bound in
                // the shared scope under its own name.
                _scope.SetVariable(module, Python.ImportModule(_engine, module));
            }
        }

    }
}
