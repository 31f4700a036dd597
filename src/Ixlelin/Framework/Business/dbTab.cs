/*
 * Create fills the panel's tabs with the TAB_UID and TAB_CAPTION rows for UID_CODE, in ORDINAL
 * order.
 */
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework.Business
{
    public class dbTab
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        public WebPanels Panels = new WebPanels();

        public void Create()
        {
            Panels.Tabs = Trans.Rows("SELECT TAB_UID, TAB_CAPTION FROM ZZTABTM WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }
}
