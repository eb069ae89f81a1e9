/*
 * Contract for an object that collects components, parameters and spectrometer, sample and setup
 * scripts, then produces an experiment script from them with CreateExperimentScript, reporting
 * problems through Log.
 */
namespace CyvoTra.Core
{
    #region Usings

    using System.Collections.Generic;

    #endregion //Usings

    public interface IExperimentBuilder
    {
        #region Properties

        string SpectrometerScript { get; set; }
        string SampleScript { get; set; }
        string SetupScript { get; set; }
        int ComponentsNumber { get; }
        Dictionary<string, ComponentItem> Components { get; }
        List<Parameter> Parameters { get; }
        LogBook<string> Log { get; }

        #endregion //Properties
        #region Methods

        string CreateExperimentScript(string name, string username);
        #endregion // Methods

    }
}
