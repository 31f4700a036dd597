/*
 * Renders a textarea capped at Length characters, with caller attributes appended verbatim and the
 * text HTML-encoded.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebMemoBox : AComponent
    {
        protected override void Field(HtmlTextWriter objTextWriter, string cAttributes, StreamContext objTrans)
        {
            objTextWriter.Write("<textarea name=\"{0}\" id=\"{0}\" maxlength=\"{1}\"{2}>{3}</textarea>", Name, Length, cAttributes, HttpUtility.HtmlEncode(Text));
        }
    }
}
