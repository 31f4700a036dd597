/*
 * Forwards to string.IsNullOrEmpty, which is true for null or zero-length text.
 */
namespace Ixlelin.Framework.Util
{
    public static class Util
    {
        public static bool IsNullOrEmpty(string cText)
        {
            return string.IsNullOrEmpty(cText);
        }
    }
}
