/*
 * Cuts a string down to its first 15 characters with one static method.
 */
using System;

namespace CyvoTra.BrukerBugs
{
    public static class FixBrukerBug
    {
        private const int _cpdprgFilenameLength = 15;
        public static String FixCPDPRGFilenameLength(String longerValue)
        {
            // Input needs at least 15 characters; a shorter string or null throws an exception.
            return longerValue.Substring(0, _cpdprgFilenameLength);
        }
    }
}
