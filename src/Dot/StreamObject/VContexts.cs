/*
 * String dictionary in which missing keys read as empty and null writes are stored as empty. Its
 * integer and yes/no helpers rely on that empty fallback.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class VContexts
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public string this[string cKey]
        {
            get { string strValue; return _Values.TryGetValue(cKey, out strValue) ? strValue : ""; }
            set { _Values[cKey] = value ?? ""; }
        }
        public int Count { get { return _Values.Count; } }
        public ICollection<string> Keys { get { return _Values.Keys; } }
        public string getValue(string cKey)
        {
            return this[cKey];
        }
        public int getInteger(string cKey)
        {
            int intValue;
            // A failed parse, including a missing key, leaves zero.
            int.TryParse(this[cKey], out intValue);
            return intValue;
        }
        public bool getBoolean(string cKey)
        {
            // Matches Y, YES, TRUE or 1 without regard to case; anything else, including a missing
            // key, is false.
            return Array.IndexOf(new string[] { "Y", "YES", "TRUE", "1" }, this[cKey].ToUpper()) >= 0;
        }
    }
}
