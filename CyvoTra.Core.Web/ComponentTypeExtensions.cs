namespace CyvoTra.Core.Web
{
    using System;
    using System.Web;

    /// <summary>
    /// General Component extensions
    /// </summary>
    public static class ComponentTypeExtensions
    {
        /// <summary>
        /// Convetrs ComponentType to a related system type
        /// </summary>
        /// <param name="c">ComponentType</param>
        /// <returns>Related System.Type (e.g. Cpd for ComponentType.Cpd)</returns>
        public static Type GetSystemType(this ComponentType c)
        {
            // Indexed by the enum value, so this order must follow ComponentType; an out-of-range
            // value throws IndexOutOfRangeException.
            Type[] systemTypes = new Type[] { typeof(Setup), typeof(Pulseprogram), typeof(Wave), typeof(Cpd), typeof(Script) };
            return systemTypes[(int)c];
        }

        /// <summary>
        /// Convetrs ComponentType to a Wiki Category name
        /// </summary>
        /// <param name="c">ComponentType</param>
        /// <returns>Related wiki category (e.g. CPD Scheme for ComponentType.Cpd)</returns>
        public static string ToWikiCategoryName(this ComponentType c)
        {
            // Same order as GetSystemType, one category name per ComponentType value.
            string[] categories = new string[] { "Setup", "Pulse Program", "Wave Shape", "CPD Scheme", "Script" };
            return categories[(int)c];
        }
    }
}
