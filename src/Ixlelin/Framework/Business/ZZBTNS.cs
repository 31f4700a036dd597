/*
 * Loads the button rows of one class whose code appears in a list separated by ';' or ',', in
 * ORDINAL order. They go into a WebBTNS that is created only when at least one row comes back.
 */
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework.Business
{
    public class ZZBTNS
    {
        public string BTNS_CODE = "";
        public string UID_CODE = "";
        public string BTN_CLASS_CODE = "";
        public StreamContext Trans;
        public string DATA_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public WebBTNS BTNS;

        public void Process()
        {
            foreach (VContexts objRow in Trans.Rows("SELECT * FROM ZZBTNSTM WHERE FIND_IN_SET(BTNS_CODE, @p0) AND BTN_CLASS_CODE = @p1 ORDER BY ORDINAL",
                BTNS_CODE.Replace(';', ','), BTN_CLASS_CODE))
            {
                BTNS = BTNS ?? new WebBTNS();
                // A button flagged NEED_RECORD gets a " disabled" attribute unless the data status
                // is "Verified"; WebBTNS writes that attribute into the button tag.
                if (objRow.getBoolean("NEED_RECORD") && DATA_STATUS_CODE != EntityObject.eDATA_STATUS_CODE.Verified.ToString())
                    objRow["DISABLED"] = " disabled";
                BTNS.Buttons.Add(objRow);
            }
        }
    }
}
