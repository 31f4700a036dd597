/*
 * Component that ignores view status and editability and writes its encoded text in a span whose
 * id is its name.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebCaption : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            objTextWriter.Write("<span id=\"{0}\">{1}</span>", Name, HttpUtility.HtmlEncode(Text));
        }
    }
}
