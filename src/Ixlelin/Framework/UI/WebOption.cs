/*
 * Holds value–caption pairs in the order added. Render writes them as a select list, or as a
 * single hidden input when STATUS_CODE is HIDDEN.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    public class WebOption
    {
        private List<string[]> _Items = new List<string[]>();
        public string Name = "";
        public string STATUS_CODE = "";
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public string Text = "";

        public void Add(string cValue, string cCaption)
        {
            _Items.Add(new string[] { cValue, cCaption });
        }
        public void Render(HtmlTextWriter objTextWriter)
        {
            if (STATUS_CODE == "HIDDEN")
            {
                // Hidden mode posts only the first item's value and ignores Text, so with no items
                // added, indexing the first item throws.
                objTextWriter.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", Name, HttpUtility.HtmlEncode(_Items[0][0]));
                return;
            }
            objTextWriter.Write("<select name=\"{0}\">", Name);
            foreach (string[] objItem in _Items)
                objTextWriter.Write("<option value=\"{0}\"{1}>{2}</option>", HttpUtility.HtmlEncode(objItem[0]), objItem[0] == Text ? " selected" : "",
                    HttpUtility.HtmlEncode(objItem[1]));
            objTextWriter.Write("</select>");
        }
    }
}
