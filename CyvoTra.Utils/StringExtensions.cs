using System;

namespace CyvoTra.Utils {
    public static class StringExtensions {
        /// Replace the correctly all new lines in each OS.
        public static string ToLocalNewLine(this string text) {
            #region comment

            /*
             * 
             * operations for checking all version and substitute the platform string
             * 
             * 
             * */

            #endregion
            if (text.Contains("\r\n")) {
                // Pairs must become "\n" first, otherwise the next step would turn each "\r\n"
                // into two line breaks.
                text = text.Replace("\r\n", "\n");
            }
            if (text.Contains("\r")) {
                text = text.Replace("\r", "\n");
            }

            // After the two steps above every line break is a single "\n", so this maps all of
            // them to the local form.
            if (text.Contains("\n")) {
                text = text.Replace("\n", Environment.NewLine);
            }

            return text;
        }
    }
}
