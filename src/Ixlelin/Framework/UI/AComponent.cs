/*
 * Base input field that renders either as a hidden input or as an input of InputType. It is
 * editable only when the current view status appears in STATUS_CODE, and subclasses can change
 * InputType or override Field or Render.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class AComponent
    {
        public string Name = "";
        public string Text = "";
        public string Caption = "";
        public string STATUS_CODE = "";
        public string OnBlurEvents = "";
        public int Length;
        public int Height;
        public int Decimal_Point;
        public int COLSPAN = 1;
        public int ROWSPAN = 1;
        public int Index;
        public bool Compulsory;
        public bool NEW_LINE;
        public bool NEW_CELL = true;
        public bool LINE_REVEAL;
        protected string InputType = "text";

        public virtual void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            // A status of "HIDDEN" overrides any view status and writes only the name and the
            // encoded value.
            if (STATUS_CODE == "HIDDEN")
                objTextWriter.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", Name, HttpUtility.HtmlEncode(Text));
            else
                Field(objTextWriter, ("," + STATUS_CODE + ",").Contains("," + cVIEW_STATUS_CODE + ",") ? "" : " readonly", objTrans);
        }
        protected virtual void Field(HtmlTextWriter objTextWriter, string cAttributes, StreamContext objTrans)
        {
            // Text and OnBlurEvents are HTML-encoded, while Name is written as given and used as
            // both the name and the id.
            objTextWriter.Write("<input type=\"{0}\" name=\"{1}\" id=\"{1}\" value=\"{2}\" maxlength=\"{3}\" onblur=\"{4}\"{5}>",
                InputType, Name, HttpUtility.HtmlEncode(Text), Length, HttpUtility.HtmlEncode(OnBlurEvents), cAttributes);
        }
    }
}
