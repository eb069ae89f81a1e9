namespace CyvoTra.Examples
{
    #region Usings

    using System;
    using System.IO;
    using CyvoTra.Core;

    #endregion //Usings

    /// <summary>
    /// Builds an experiment script from a spectrometer, a sample and a setup script and any
    /// component files, and prints it, or prints the errors of the log.
    /// Usage: BuildExperiment spectrometer.py sample.py setup.py [component file ...]
    /// A component is named after its file without the extension, e.g. zg30.pp is components.zg30.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Usage: BuildExperiment spectrometer.py sample.py setup.py [component file ...]");
                return 2;
            }

            var builder = new ExperimentBuilder();
            builder.SpectrometerScript = File.ReadAllText(args[0]);
            builder.SampleScript = File.ReadAllText(args[1]);
            builder.SetupScript = File.ReadAllText(args[2]);
            for (int i = 3; i < args.Length; i++)
            {
                var item = new ComponentItem();
                item.Id = Guid.NewGuid();
                item.Identifier = Path.GetFileNameWithoutExtension(args[i]);
                item.Name = Path.GetFileName(args[i]);
                item.Content = File.ReadAllText(args[i]);
                item.Script = "# Not applicable.";
                builder.Components.Add(item.Identifier, item);
            }

            string script = builder.CreateExperimentScript("Example", Environment.UserName);
            if (script == null)
            {
                foreach (string error in builder.Log.Errors)
                    Console.Error.WriteLine(error);
                return 1;
            }
            Console.Write(script);
            return 0;
        }
    }
}
