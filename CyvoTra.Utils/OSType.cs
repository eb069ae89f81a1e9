/*
 * Enumerates three operating system families: Windows, Unix and Mac.
 */
namespace CyvoTra.Utils
{
    public enum OSType
    {
        Windows,
        Unix,
        Mac
    }

}
