using System;
using System.Configuration;
using System.IO;

namespace CyvoTra.Core.Web
{
    /// <summary>
    /// Creates the wiki page of an object. The page is written as a file named after the page in
    /// the folder that the application's setting WikiPagesDirectory names.
    /// </summary>
    public static class WikiPagesManager
    {
        /// <summary>
        /// Writes the page &lt;type&gt;_id_&lt;id&gt;, titled with the name, in the wiki category of the type,
        /// e.g. "CPD_id_&lt;guid&gt;" in the category "CPD Scheme". The folder is created when missing and an existing page is replaced.
        /// </summary>
        public static void CreateWikiPage(ComponentType type, Guid id, string name)
        {
            string pageName = String.Format("{0}_id_{1}", type, id);
            string folder = ConfigurationManager.AppSettings["WikiPagesDirectory"];
            string text = String.Format("Title: {0}{1}Category: {2}{1}", name, Environment.NewLine, type.ToWikiCategoryName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, pageName + ".txt"), text);
        }
    }
}
