/*
 * Keeps panel state as one flat key–value set whose keys join a UID code and a key with a dot.
 * ToString serializes it as Base64-encoded key=value pairs separated by pipes, and Load replaces
 * the whole set from such a string. A nested value set is stored the same way, as one encoded
 * string under a single composite key. Window reloads the state from the posted ZZPanels field and
 * writes ToString back into it.
 */
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Dot.StreamObject.Util;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class WebPanels
    {
        private VContexts _Values = new VContexts();
        /// <summary>
        /// Tabs are read when the page is rendered but are not part of the serialized state.
        /// </summary>
        public List<VContexts> Tabs = new List<VContexts>();

        public string this[string cUID_CODE, string cKey]
        {
            // For UID code A1 and key TAB, the stored key is A1.TAB.
            get { return _Values[cUID_CODE + "." + cKey]; }
            set { _Values[cUID_CODE + "." + cKey] = value; }
        }
        public void setValue(string cUID_CODE, string cKey, VContexts objValues)
        {
            this[cUID_CODE, cKey] = Encode(objValues);
        }
        public VContexts getVContexts(string cUID_CODE, string cKey)
        {
            return Decode(this[cUID_CODE, cKey]);
        }
        public override string ToString()
        {
            return Encode(_Values);
        }
        internal void Load(string cText)
        {
            _Values = Decode(cText);
        }
        private static string Encode(VContexts objValues)
        {
            return string.Join("|", objValues.Keys.Select(strKey => ZZGeneral.Base64Encoder(strKey + "=" + objValues[strKey])));
        }
        private static VContexts Decode(string cText)
        {
            Spliter objSpliter = new Spliter(cText);
            objSpliter.DecodeBase64 = true;
            objSpliter.Split();
            return objSpliter.Values;
        }
    }
}
