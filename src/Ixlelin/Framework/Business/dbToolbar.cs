/*
 * Process runs ZZBTNS with class "TOOL" and the toolbar's codes and data status, then keeps the
 * resulting buttons.
 */
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework.Business
{
    public class dbToolbar
    {
        public string BTNS_CODE = "";
        public string UID_CODE = "";
        public StreamContext Trans;
        public string DATA_STATUS_CODE = "";
        public WebBTNS XWebBTNS;

        public void Process()
        {
            ZZBTNS objButtons = new ZZBTNS();
            objButtons.BTNS_CODE = BTNS_CODE;
            objButtons.UID_CODE = UID_CODE;
            objButtons.BTN_CLASS_CODE = "TOOL";
            objButtons.Trans = Trans;
            objButtons.DATA_STATUS_CODE = DATA_STATUS_CODE;
            objButtons.Process();
            // ZZBTNS leaves BTNS null when no rows match, so this falls back to an empty WebBTNS
            // and XWebBTNS is never null afterwards.
            XWebBTNS = objButtons.BTNS ?? new WebBTNS();
        }
    }
}
