using System.Text.RegularExpressions;
using System;

namespace CyvoTra.Core
{
    public static class Sanitar
    {
        public static class Name
        {
            public const Int32 MaxLength = 50;
            /// <summary>
            /// In A-z, the range between the upper and lower letters also takes "[", "\", "]", "^",
            /// "_" and "`". The pattern also requires at least two characters, and \s allows spaces
            /// and other whitespace.
            /// </summary>
            public const String Regex = @"^[A-z0-9\-][\-_\.0-9A-z\s\-]+$";
            public const String RegexMsg = "The name must start with alphanumeric character and can contain only alphanumeric and '_', '-', '.' characters.";
        }
    }
}
