/*
 * Loads every caption into a map keyed "UID_CODE.LABEL_ID", then looks captions up with a
 * fallback.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZCaptions
    {
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();
        public string DbName = "";

        public void LoadCaption()
        {
            foreach (VContexts objRow in new StreamContext(DbName).Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTM"))
                _Captions[objRow["UID_CODE"] + "." + objRow["LABEL_ID"]] = objRow["CAPTION"];
        }
        public string Caption(string cUID_CODE, string cLABEL_ID)
        {
            string strCaption;
            // Tries the given UID code's entry first, then the ".LABEL_ID" entry stored for an
            // empty UID code, and finally returns the label id itself, e.g. ("S1", "lbl_X") with
            // neither entry gives "lbl_X".
            if (_Captions.TryGetValue(cUID_CODE + "." + cLABEL_ID, out strCaption) || _Captions.TryGetValue("." + cLABEL_ID, out strCaption))
                return strCaption;
            return cLABEL_ID;
        }
    }
}
