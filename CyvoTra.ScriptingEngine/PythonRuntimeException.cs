/*
 * Evaluate throws this exception when a script fails at run time with an unbound name or an
 * argument type error. The parameterless constructor supplies a default message, and the protected
 * one supports serialization.
 */
namespace CyvoTra.ScriptingEngine
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class PythonRuntimeException : ApplicationException
    {
        public PythonRuntimeException()
            : base("Error executing python script.")
        {
        }

        public PythonRuntimeException(string message)
            : base(message)
        {
        }

        public PythonRuntimeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected PythonRuntimeException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
