/*
 * Writes the quick-search block. It holds a text input named by NAME, the WebBrowser output for
 * that name and text, the option list, and a button that posts RETRIEVE|LOOKUP with status VIEW
 * through ZZPost.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebLookup
    {
        public const string NAME = "Txt_Quick_Search";
        public string Text = "";
        public string UGET_CODE = "";
        public StreamContext Trans;
        public string DbName = "";
        /// <summary>
        /// Must be set before Render, which calls it with no null check.
        /// </summary>
        public WebOption XWebOption;

        public void Render(HtmlTextWriter objTextWriter)
        {
            // The list attribute points at NAME_list, and the current text is HTML-encoded into
            // the value.
            objTextWriter.Write("<div class=\"lookup\"><input name=\"{0}\" id=\"{0}\" value=\"{1}\" list=\"{0}_list\">", NAME, HttpUtility.HtmlEncode(Text));
            WebBrowser objBrowser = new WebBrowser();
            objBrowser.UGET_CODE = UGET_CODE;
            objBrowser.Render(objTextWriter, NAME, Text, Trans);
            XWebOption.Render(objTextWriter);
            objTextWriter.Write("<button type=\"button\" onclick=\"ZZPost('RETRIEVE|LOOKUP','VIEW')\">Lookup</button></div>");
        }
    }
}
