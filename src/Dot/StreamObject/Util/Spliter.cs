/*
 * Parses "key=value" pairs separated by '|' into a VContexts, optionally decoding each part from
 * Base64 as UTF-8 first. Both separators can be changed before Split is called.
 */
using System;
using System.Text;

namespace Dot.StreamObject.Util
{
    public class Spliter
    {
        private string _Text;
        public char Separator = '|';
        public char Separatorb = '=';
        public bool DecodeBase64;
        public VContexts Values = new VContexts();

        public Spliter(string cText)
        {
            _Text = cText ?? "";
        }
        public void Split()
        {
            foreach (string strPart in _Text.Split(new char[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each part is decoded on its own, so the outer separator is matched before
                // decoding and the '=' is matched after it.
                string strPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(strPart)) : strPart;
                int intAt = strPair.IndexOf(Separatorb);
                // Parts without '=' are skipped. Only the first '=' splits, so "a=b=c" gives key a
                // with value "b=c", and a repeated key keeps its last value.
                if (intAt >= 0)
                    Values[strPair.Substring(0, intAt)] = strPair.Substring(intAt + 1);
            }
        }
        public string this[string cKey] { get { return Values[cKey]; } }
    }
}
