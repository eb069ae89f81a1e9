using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

namespace CyvoTra.Utils
{
    public static class Miscellaneous
    {
        #region Reflection

        public static string GetAssembliesList(Assembly ass)
        {
            return GetAssembliesList(ass, null);
        }

        public static string GetAssembliesList(Assembly ass, Dictionary<string, string> assList)
        {
            #region Comment

            /*
             * 
             * Get a text string listing all assemblies and versions on which the specified one depend on.
             * Recursively all versions for all children are set.
             * 
             * */



            #endregion

            //set the function return when all nested calls are executed and as first call come back here
            bool firstIteraction = false;

            // A null dictionary marks the outermost call, which alone builds and returns the text;
            // nested calls share the same dictionary and return an empty string.
            if (assList == null)
            {
                firstIteraction = true;
                assList = new Dictionary<string, string>();
            }

            //get the essembly name for the given assembly
            AssemblyName assName = ass.GetName();
            try
            {
                //add the parent assembly name in the list
                assList.Add(assName.Name, assName.Version.ToString());
            }
            catch
            {
                //in case already exist exception - just ignore is already there
            }


            Assembly childAss;

            //for each referenced assembly
            foreach (AssemblyName childAssName in ass.GetReferencedAssemblies())
            {
                // The load happens before the duplicate check, so every reference must be loadable
                // even if it was already listed; a failed load, here or in a nested call, is not
                // caught.
                childAss = Assembly.Load(childAssName);

                // The child is only recursed into when its name was newly added, so each assembly
                // is walked once and reference cycles terminate.
                try
                {
                    //add the child assembly name in the list
                    assList.Add(childAssName.Name, childAssName.Version.ToString());
                    //recursively call the function to retrieve all inner nested referenced assemblies.
                    GetAssembliesList(childAss, assList);

                }
                catch (ArgumentException)
                {
                    //in case already exist exception - just ignore is already there
                }
            }

            #region comment

            /*
             * Code for sorting the dictionary by the key (assembly name) and build the display string
             * 
             * */

            #region Comment

            /*
             * 
             * 
             * Sort the list by keys and fill our Tuple collection
             * */

            #endregion
            if (firstIteraction)
            {
                // Sorting by key gives a stable alphabetical order, so the output does not depend
                // on the order in which references were discovered.
                var assRef = from l in assList.OrderBy(l => l.Key)
                             select new Tuple<string, string>(l.Key, l.Value);

                #region Comment

                /*
                 * 
                 * 
                 * Get the longest assembly name string length
                 * Then append spaces at the end of each assembly name.
                 * Note that we should use the given string length plus 4, 
                 * this guarantee  that the version string will be stay apart by at least 4 spaces from the assembly name.
                 * */

                #endregion
                int longestLengthOfAssName = assList.Keys.Max(k => k.Length);
                // The padding width is the longest name plus 4, so with a longest name of 10
                // characters the format is "{0, -14}{1}\n" and every version starts in column 15.
                string assFormat = "{0, -" + (longestLengthOfAssName + 4).ToString() + "}{1}\n";

                StringBuilder strBuilder = new StringBuilder(); //for building the message
                foreach (Tuple<string, string> ass2 in assRef)
                {
                    strBuilder.AppendFormat(assFormat, ass2.Item1, ass2.Item2); //write each row    
                }

                return strBuilder.ToString(); //return the final message
            }
            else
            {
                return string.Empty;
            }

            #endregion
        }

        #endregion

        #region File and directory management

        /// <summary>
        /// The result has no date of day or seconds, so two calls in the same minute for the same
        /// user give the same name.
        /// </summary>
        public static string GetUniqueFileName(string userName)
        {
            StringBuilder strUniqueName = new StringBuilder();

            DateTime dateNow = DateTime.Now;

            #region Comments

            /*
             * Building the unique file name:
             * This string is formed by: hour, minute and month of two digits each, year and theusername. 
             * This combination without spaces of number and letter can be used as file name.
             * 
             * */

            #endregion


            strUniqueName.AppendFormat("_{0}{1}{2}{3}.{4}", dateNow.Hour.ToString("00"), dateNow.Minute.ToString("00"), dateNow.Month.ToString("00"), dateNow.Year.ToString(), userName.ToLower());

            return strUniqueName.ToString();
        }

        #endregion
    }
}
