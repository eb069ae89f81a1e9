/*
 * Evaluate throws this exception when a script cannot be parsed, carrying the engine's formatted
 * error text and the original syntax exception. The parameterless constructor uses a default
 * message, and the protected one restores instances during serialization.
 */
namespace CyvoTra.ScriptingEngine
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class PythonSyntaxErrorException : ApplicationException
    {
        public PythonSyntaxErrorException()
            : base("Syntax error in the python script.")
        {
        }

        public PythonSyntaxErrorException(string message)
            : base(message)
        {
        }

        public PythonSyntaxErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected PythonSyntaxErrorException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
