/*
 * Operations a scope offers to Python code: Bruker commands with string or numeric values,
 * optionally with precision, file commands per component, parameter registration, field linking
 * and value lookup. The code ExperimentBuilder generates calls AddParameter with two strings.
 */
namespace CyvoTra.Core
{
    #region Usings

    using System;

    #endregion //Usings

    public interface IPythonExecutionScope
    {
        #region Methods

        void BrukerFileCommand(String commandName, String componentName);

        void BrukerCommand(String commandName, String parameterValue);

        void BrukerCommand(String commandName, Double parameterValue);

        void BrukerCommand(String commandName, Double parameterValue, Int32 precision);

        void AddParameter(String parameterName, String parameterValue);

        void AddParameter(String parameterName, Double parameterValue);

        void LinkFields(String sourceField, String targetField);

        Object GetValue(String parameterName);

        #endregion //Methods
    }
}
