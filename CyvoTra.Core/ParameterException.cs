/*
 * Exceptions raised when a setup parameter is missing, null or malformed, carrying the offending
 * parameter name and the operation that failed. The two subclasses only fix constructor arguments,
 * so catching ParameterException catches both.
 */
using System;

namespace CyvoTra.Core
{
    /// <summary>
    /// Exception thrown by the class SetupScope in case a GetParameterElement
    /// does not return a valid parameter in the current context.
    /// </summary>
    public class ParameterException : ApplicationException
    {
        private string _parametername;
        private string _sourceFunction;

        public string ParameterName { get { return _parametername; } }
        public string SourceFunctionName { get { return _sourceFunction; } }

        public ParameterException(string message, string parameterName, string sourceFunction)
            : base(message)
        {
            this._parametername = parameterName;
            this._sourceFunction = sourceFunction;
        }

        /// <summary>
        /// SourceFunctionName stays null.
        /// </summary>
        public ParameterException(string message, string parameterName)
            : base(message)
        {
            this._parametername = parameterName;
        }

        public ParameterException()
            : base("Setup Scope Bad Parameter exception") { }

        public ParameterException(string message)
            : base(message) { }

        /// <summary>
        /// Both names stay null; wraps a lower-level failure.
        /// </summary>
        public ParameterException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Supports the base exception's serialization; the two extra fields are not read back
        /// here.
        /// </summary>
        protected ParameterException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

    }

    public class ParameterNotFoundException : ParameterException
    {
        public ParameterNotFoundException(string message, string parameterName, string sourceFunction)
            : base(message, parameterName, sourceFunction) { }
    }

    public class ParameterNullException : ParameterException
    {
        /// <summary>
        /// ParameterName is always null here; the message and operation identify the failure.
        /// </summary>
        public ParameterNullException(string message, string sourceFunction)
            : base(message, null, sourceFunction) { }

        public ParameterNullException()
            : base("SetupScope: parameter is null.") { }
    }
}
