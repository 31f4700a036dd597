/*
 * Assembles a whole posted page from the panels, lookup, form, optional grid and toolbar handed to
 * it. OnInit reads the previous post back into those parts, so AddLookUp and AddWebForm must be
 * called first, and the lookup needs its XWebOption. Render writes the tabs, toolbar, lookup,
 * error lines, form and grid in that order. It then writes hidden fields that carry state to the
 * next post. The embedded script submits the single form, passing the event name, status and
 * options in hidden fields.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
    public class Window
    {
        /// <summary>
        /// ZZPost fills the event fields and submits, and on DEFAULT it first empties every input
        /// and textarea in the form block. ZZPage sets a NAME_PAGE field before posting. ZZTab
        /// retargets the post to the tab's page and keeps the query string. RefreshData copies the
        /// caption of the list option that matches an input's value into a sibling element.
        /// </summary>
        private const string SCRIPT = "function ZZPost(e,s,o){var f=document.forms[0];"
            + "if(e=='DEFAULT')f.querySelectorAll('#ZZXForm input,#ZZXForm textarea').forEach(function(x){x.value=''});"
            + "f.ZZEventArgs.value=e;f.ZZEventStatus.value=s;f.ZZEventOpts.value=o||'';f.submit()}"
            + "function ZZPage(n,p){document.forms[0][n+'_PAGE'].value=p;ZZPost('','')}"
            + "function ZZTab(u){document.forms[0].action=u+'.aspx'+location.search;ZZPost('RETRIEVE|ACTIVETAB','VIEW')}"
            + "function RefreshData(u,k,i){var f=document.getElementById(i),o=document.querySelector('#'+i+'_list option[value=\"'+f.value+'\"]');"
            + "document.getElementById(i+'_'+k).textContent=o?o.textContent:''}";
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup;
        private XForm _Form;
        private WebCellsPanel _Grid;
        private WebBTNS _ToolBar = new WebBTNS();
        public StreamContext Trans;
        public string DbName = "";
        public string ZZLiveBlock = "";
        public string LOGON_LANG = "";
        public string UID_CODE = "";
        public string Template = "";
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public XStatus WindowsStatus = new XStatus();
        public List<LogisticException> Exceptions = new List<LogisticException>();

        public void AddPanels(WebPanels objPanels)
        {
            _Panels = objPanels;
        }
        public void AddLookUp(WebLookup objLookup)
        {
            _Lookup = objLookup;
        }
        public void AddWebForm(XForm objForm)
        {
            _Form = objForm;
        }
        public void AddWxfPanel(WebCellsPanel objGrid)
        {
            _Grid = objGrid;
        }
        public void AddToolBar(WebBTNS objToolBar)
        {
            _ToolBar = objToolBar;
        }
        public void OnInit(HttpContext objHttpContext)
        {
            HttpRequest objRequest = objHttpContext.Request;
            _Panels.Load(objRequest["ZZPanels"]);
            _Lookup.Text = objRequest[WebLookup.NAME] ?? "";
            _Lookup.XWebOption.Text = objRequest[_Lookup.XWebOption.Name] ?? "";
            foreach (AComponent objComponent in _Form.Objects)
                objComponent.Text = objRequest[objComponent.Name] ?? "";
        }
        public void Render(HtmlTextWriter objTextWriter)
        {
            // An empty view status falls back to VIEW, which is then passed to both the toolbar
            // and the form.
            string strView = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
            ZZCaptions objCaptions = new ZZCaptions();
            objCaptions.DbName = DbName;
            objCaptions.LoadCaption();
            // Braces in the style block are doubled because the text is used as a format string.
            objTextWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{0}</title><style>.ZZPointer{{background:#ffd}}.error{{color:#c00}}.grid tr{{cursor:pointer}}</style><script>{1}</script></head><body><form method=\"post\"><div class=\"tabs\">",
                UID_CODE, SCRIPT);
            foreach (VContexts objTab in _Panels.Tabs)
                objTextWriter.Write("<a href=\"#\" onclick=\"ZZTab('{0}')\">{1}</a>", objTab["TAB_UID"], HttpUtility.HtmlEncode(objTab["TAB_CAPTION"]));
            objTextWriter.Write("</div>");
            _ToolBar.Render(objTextWriter, strView);
            _Lookup.Render(objTextWriter);
            // Each error shows its name, the caption looked up for this window's UID code, and its
            // reference.
            foreach (LogisticException objError in Exceptions)
                objTextWriter.Write("<p class=\"error\">{0}: {1} {2}</p>", objError.Name, HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, objError.Logistic)),
                    HttpUtility.HtmlEncode(objError.Refx));
            _Form.Render(objTextWriter, strView, Trans);
            if (_Grid != null)
                _Grid.Render(objTextWriter, objCaptions);
            // Event fields are emptied so a plain resubmit carries no event, and IsPostBack is
            // always Y. ZZPanels carries the serialized panel state that OnInit reloads, and the
            // remaining fields are copied from WindowsStatus by key.
            foreach (string strKey in new string[] { "ZZLiveBlock", "LOGON_LANG", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "ZZEventArgs", "ZZEventOpts",
                "ZZEventStatus", "ZZEventStage", "IsPostBack", "ZZPanels" })
            {
                string strValue = strKey.StartsWith("ZZEvent") ? "" : strKey == "IsPostBack" ? "Y" : strKey == "ZZPanels" ? _Panels.ToString() : WindowsStatus[strKey];
                objTextWriter.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", strKey, HttpUtility.HtmlEncode(strValue));
            }
            objTextWriter.Write("</form></body></html>");
        }
    }
}
