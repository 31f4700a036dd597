/*
 * Renders a toolbar div with one button for each row whose VIEW_STATUS list contains the current
 * view status.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebBTNS
    {
        public List<VContexts> Buttons = new List<VContexts>();

        public void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE)
        {
            objTextWriter.Write("<div class=\"toolbar\">");
            foreach (VContexts objButton in Buttons)
                if (("," + objButton["VIEW_STATUS"] + ",").Contains("," + cVIEW_STATUS_CODE + ","))
                    objTextWriter.Write("<button type=\"button\" onclick=\"ZZPost('{0}','{1}')\"{2}>{3}</button>", objButton["BTN_EVENT"],
                        objButton["BTN_STATUS"], objButton["DISABLED"], HttpUtility.HtmlEncode(objButton["BTN_CAPTION"]));
            objTextWriter.Write("</div>");
        }
    }
}
