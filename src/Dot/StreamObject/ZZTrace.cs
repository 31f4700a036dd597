/*
 * Writes DEBUG lines to standard error only while the static flag is set. ERROR lines are always
 * written, and both kinds are prefixed with the file name.
 */
using System;

namespace Dot.StreamObject
{
    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG;

        public static void Debug(string cFile, string cText)
        {
            if (IXLELIN_DEBUG_LOG)
                Console.Error.WriteLine(cFile + " DEBUG " + cText);
        }
        public static void Error(string cFile, object objError)
        {
            Console.Error.WriteLine(cFile + " ERROR " + objError);
        }
    }
}
