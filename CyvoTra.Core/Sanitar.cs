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
            /// The pattern requires at least two characters, and \s allows spaces and other
            /// whitespace.
            /// </summary>
            public const String Regex = @"^[A-Za-z0-9\-][\-_\.0-9A-Za-z\s\-]+$";
            public const String RegexMsg = "The name must start with alphanumeric character and can contain only alphanumeric and '_', '-', '.' characters.";
        }
    }
}
