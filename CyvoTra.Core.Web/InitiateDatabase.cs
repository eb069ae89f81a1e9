/*
 * Reads a text file embedded under this assembly's ExampleSetup resource namespace and returns its
 * contents with line endings converted by ToLocalNewLine.
 */
using System.IO;
using System.Reflection;
using CyvoTra.Utils;


namespace CyvoTra.Core.Web
{
    public class InitiateDatabase
    {
        public static string LoadScript(string fileName)
        {
            const string resourceNamespace = "CyvoTra.Core.Web.ExampleSetup";
            string scriptFetchName = resourceNamespace + "." + fileName;
            using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(scriptFetchName)))
                return reader.ReadToEnd().ToLocalNewLine();
        }


    }
}
