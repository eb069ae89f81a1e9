/*
 * Turns a set of components, scripts and parameters into one experiment script by running them all
 * in a single Python interpreter that shares one setup scope. CreateExperimentScript executes the
 * components, then the spectrometer, sample, parameter and setup code, in that order. ExecuteCode
 * turns each failure into a log entry instead of an exception, apart from the types it rethrows.
 * Any Error entry stops the run with null before the scope is asked to build the final script.
 */
namespace CyvoTra.Core
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using CyvoTra.ScriptingEngine;
    using CyvoTra.Utils;

    #endregion //Usings

    public class ExperimentBuilder : IExperimentBuilder
    {
        #region Fields

        /// <summary>
        /// Only the values are visited when the script is built; the run follows this dictionary's
        /// enumeration order and never reads the keys.
        /// </summary>
        private Dictionary<string, ComponentItem> _Components;
        private List<Parameter> _Parameters;

        #endregion //Fields
        
        #region IExperimentBuilder Members

        public string SpectrometerScript
        {
            get;
            set;
        }

        public string SampleScript
        {
            get;
            set;
        }

        public string SetupScript
        {
            get;
            set;
        }

        public int ComponentsNumber
        {
            get { return _Components.Count; }
        }

        public Dictionary<string, ComponentItem> Components
        {
            get { return _Components; }
        }

        public List<Parameter> Parameters
        {
            get { return _Parameters; }
        }

        /// <summary>
        /// Cleared at the start of every CreateExperimentScript call, so it holds only the latest
        /// run's entries, and its HasErrors decides whether a script is returned.
        /// </summary>
        public LogBook<string> Log
        {
            get;
            private set;
        }

        public string CreateExperimentScript(string name, string username)
        {
            // Resets entries and nesting depth so errors from an earlier run cannot block this
            // one.
            Log.Clear();
            Log.DefaultLevel = 0;
            Log.AddEntry("Starting Generating Experiments Script", LogBookEntryType.Checkpoint);

            var interpreter = new PythonInterpreter();
            // This name must match the literal ExpScope in the AddParameter code generated below.
            var scopeName = "ExpScope";
            var scope = new SetupScope(scopeName);
            interpreter.AddVariable("ScopeFunctions", new PythonScopeFunctions());
            interpreter.AddVariable(scopeName, scope.GetSecureScope());

            Log.AddEntry("Traversing through all components.", LogBookEntryType.General);
            Log.DefaultLevel++;

            foreach (var item in _Components.Values)
            {
                string wrapped = null;
                if (!item.IsIncludable)
                {
                    // A non-includable component without content is skipped and logged as a
                    // Warning, not as an Error.
                    if(string.IsNullOrEmpty(item.Content))
                    {
                        var msg = string.Format("The content of not includable component {0} is null or empty.", item.Identifier);
                        Log.AddEntry(msg, LogBookEntryType.Warning);
                        continue;
                    }
                    // The content goes to the scope, while the script itself runs inside the
                    // function built by WrapComponentScript.
                    scope.AddComponent(item.Identifier, item.Name, item.Content);
                    wrapped = WrapComponentScript(item.Script, item.Identifier);
                }
                else
                {
                    wrapped = item.Script;
                }
                ExecuteCode(interpreter, wrapped);
            }
            Log.DefaultLevel--;

            Log.AddEntry("Processing Spectrometer.", LogBookEntryType.Checkpoint);
            // A missing spectrometer, sample or setup script is logged as an Error, so later steps
            // still run but the result is null at the HasErrors check.
            if (string.IsNullOrEmpty(SpectrometerScript))
            {
                Log.AddEntry("Spectrometer script is null or empty.", LogBookEntryType.Error);
            }
            else
            {
                ExecuteCode(interpreter, SpectrometerScript);
            }

            Log.AddEntry("Processing Sample.", LogBookEntryType.Checkpoint);
            if (string.IsNullOrEmpty(SampleScript))
            {
                Log.AddEntry("Sample script is null or empty.", LogBookEntryType.Error);
            }
            else
            {
                ExecuteCode(interpreter, SampleScript);
            }

            Log.AddEntry("Processing Parameters.", LogBookEntryType.Checkpoint);
            Log.DefaultLevel++;

            foreach(var p in _Parameters)
            {
                // Pairs with an empty name or value are skipped without any log entry.
                if(!string.IsNullOrEmpty(p.Name) && !string.IsNullOrEmpty(p.Value))
                {
                    // Both strings are escaped so quotes or line breaks stay inside the Python
                    // literals; for example, name Freq and value 1"2 produce
                    // ExpScope.AddParameter("Freq", "1\"2").
                    var code = string.Format("ExpScope.AddParameter(\"{0}\", \"{1}\")", EscapePythonString(p.Name), EscapePythonString(p.Value));
                    ExecuteCode(interpreter, code);
                }
            }
            Log.DefaultLevel--;

            Log.AddEntry("Processing Setup.", LogBookEntryType.Checkpoint);
            if (string.IsNullOrEmpty(SetupScript))
            {
                Log.AddEntry("Setup script is null or empty.", LogBookEntryType.Error);
            }
            else
            {
                ExecuteCode(interpreter, SetupScript);
            }

            // Any Error entry logged so far, including those recorded by ExecuteCode, ends the run
            // here.
            if (Log.HasErrors) return null;

            // Reads the scope variable back from the interpreter after all scripts ran and reopens
            // it as a SetupScope to build the final script.
            scope = SetupScope.OpenSecuredSetupScope((SecuredSetupScope) interpreter.GetVariable(scopeName));

            try
            {
                return scope.CreateScript(name, username);
            }
            catch (ParameterException x)
            {
                String errorMessage = String.Format("In function {0} parameter {1} not found.", x.SourceFunctionName, x.ParameterName);
                Log.AddEntry(errorMessage, LogBookEntryType.Error);
                return null;
            }
        }

        #endregion //IExperimentBuilder Members

        #region Constructor

        public ExperimentBuilder()
        {
            _Components = new Dictionary<string, ComponentItem>();
            _Parameters = new List<Parameter>();
            Log = new LogBook<string>();
        }

        #endregion //Constructor

        #region Private functions

        /// <summary>
        /// Wraps a component script in a Python function named after the component, sets
        /// ComponentName inside it, then calls it once.
        /// </summary>
        private string WrapComponentScript(string script, string name)
        {
            // Indents every line after the first by four spaces; the first line takes its indent
            // from the template. With Environment.NewLine as \r\n, script a=1\r\nb=2 for name X
            // yields a func_X body holding a=1 and b=2, followed by the call func_X().
            string indented = script.Replace(Environment.NewLine, Environment.NewLine + "    ");
            string template = "def func_{0}():\n    ComponentName=\"components.{0}\"\n    {1}\nfunc_{0}()\n\n";
            return String.Format(template, name, indented).ToLocalNewLine();
        }

        private static string EscapePythonString(string value)
        {
            // Backslashes are doubled first; doing it later would also double the backslashes
            // added for quotes, CR and LF. For example, a"b becomes a\"b.
            return value
                .Replace("\\", "\\\\")
                .Replace("\"", "\\\"")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n");
        }

        /// <summary>
        /// Runs one code string and records exactly one log entry for it in the finally block,
        /// whether it succeeds, fails or throws.
        /// </summary>
        private void ExecuteCode(PythonInterpreter interpreter, string code)
        {
            string message = null;
            // Stays Error unless Evaluate returns, so every caught failure is logged as an Error
            // entry.
            LogBookEntryType status = LogBookEntryType.Error;
            try
            {
                interpreter.Evaluate(code);
                status = LogBookEntryType.Status;
                message = "Code executed correctly.";
            }
            catch (ParameterNotFoundException x)
            {
                message = string.Format("In function {0} parameter {1} not found.", x.SourceFunctionName, x.ParameterName);
            }
            catch (ParameterNullException x)
            {
                message = string.Format("In function {0} parameter is null or empty.", x.SourceFunctionName, x.ParameterName);
            }
            catch (ParameterException x)
            {
                message = string.Format("In function {0}; bad parameter {1}. {2}.", x.SourceFunctionName, x.ParameterName, x.Message);
            }
            catch (PythonSyntaxErrorException x)
            {
                message = string.Format("Syntax error.\n{0}.", x.Message);
            }
            catch (PythonRuntimeException x)
            {
                message = string.Format("Python runtime error.\n{0}", x.Message);
            }
            catch (ApplicationException x)
            {
                message = x.ToString();
                throw x;
            }
            catch (Exception x)
            {
                message = x.ToString();
                throw x;
            }
            finally
            {
                Log.AddEntry(message, status);
            }
        }

        #endregion //Private functions
    }
}
