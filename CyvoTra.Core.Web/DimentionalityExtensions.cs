namespace CyvoTra.Core.Web
{
    public static class DimentionalityExtensions
    {
        /// <summary>
        /// Reads a setup's dimensionality from a macro's Dimension field, e.g. "2D" gives 2. Text
        /// that is not a number from 0 to 255 followed by an optional "D" throws.
        /// </summary>
        public static byte Parse(string text)
        {
            return byte.Parse(text.Trim().TrimEnd('D', 'd'));
        }
    }
}
