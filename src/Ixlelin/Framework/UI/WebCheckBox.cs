/*
 * Renders a checkbox that posts Y and is ticked only when Text is exactly Y.
 */
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebCheckBox : AComponent
    {
        protected override void Field(HtmlTextWriter objTextWriter, string cAttributes, StreamContext objTrans)
        {
            // Non-empty attributes are not written; they only add onclick return false, which
            // stops clicks from toggling the box.
            objTextWriter.Write("<input type=\"checkbox\" name=\"{0}\" id=\"{0}\" value=\"Y\"{1}{2}>", Name, Text == "Y" ? " checked" : "",
                cAttributes == "" ? "" : " onclick=\"return false\"");
        }
    }
}
