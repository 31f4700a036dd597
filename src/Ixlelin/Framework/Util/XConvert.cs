/*
 * Converts values to strings and ints, mapping missing input to empty text or zero.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class XConvert
    {
        public string ZZLiveBlock = "";
        public StreamContext Trans;

        public string ToDateTimeString(DateTime dValue)
        {
            // DateTime.MinValue is treated as no date and yields empty text.
            return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy/MM/dd HH:mm:ss");
        }
        public string ToString(object objValue)
        {
            return objValue == null ? "" : objValue.ToString();
        }
        public int ToInt(string cValue)
        {
            int intValue;
            // A failed parse leaves zero, so bad or null text returns 0.
            int.TryParse(cValue, out intValue);
            return intValue;
        }
    }
}
