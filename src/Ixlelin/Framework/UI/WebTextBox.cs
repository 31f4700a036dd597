/*
 * Renders a text input. When a Browser is attached, it also links the input to a list named after
 * the field and renders the Browser right after it.
 */
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebTextBox : AComponent
    {
        public WebBrowser Browser;
        public string UGET_CODE = "";

        protected override void Field(HtmlTextWriter objTextWriter, string cAttributes, StreamContext objTrans)
        {
            if (Browser == null)
            {
                base.Field(objTextWriter, cAttributes, objTrans);
                return;
            }
            base.Field(objTextWriter, cAttributes + " list=\"" + Name + "_list\"", objTrans);
            Browser.Render(objTextWriter, Name, Text, objTrans);
        }
    }
}
