/*
 * Holds a form's field components and lays them out as tables inside a div with id ZZXForm, which
 * the page script clears on a DEFAULT event. Regular objects are ordered by Index, and AuthObjects
 * follow in a second table in the order they were added. AddXDepend wires dependent fields so that
 * leaving one field blanks another.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class XForm
    {
        public string UID_CODE = "";
        public string DbName = "";
        public List<AComponent> Objects = new List<AComponent>();
        public List<AComponent> AuthObjects = new List<AComponent>();

        public void AddObject(AComponent objComponent)
        {
            Objects.Add(objComponent);
        }
        public void AuthObject(AComponent objComponent)
        {
            AuthObjects.Add(objComponent);
        }
        public void AddXDepend(List<VContexts> objDepends)
        {
            foreach (VContexts objDepend in objDepends)
                foreach (AComponent objComponent in Objects.Where(objItem => objItem.Name == objDepend["FIELD_NAME"]))
                    objComponent.OnBlurEvents += "document.getElementById('" + objDepend["DEPEND_FIELD"] + "').value='';";
        }
        public void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            objTextWriter.Write("<div id=\"ZZXForm\">");
            Layout(objTextWriter, Objects.OrderBy(objItem => objItem.Index), cVIEW_STATUS_CODE, objTrans);
            Layout(objTextWriter, AuthObjects, cVIEW_STATUS_CODE, objTrans);
            objTextWriter.Write("</div>");
        }
        private static void Layout(HtmlTextWriter objTextWriter, IEnumerable<AComponent> objComponents, string cVIEW_STATUS_CODE, StreamContext objTrans)
        {
            objTextWriter.Write("<table><tr>");
            foreach (AComponent objComponent in objComponents)
            {
                // Hidden components skip row breaks and captions but are still rendered through
                // their own Render.
                if (objComponent.STATUS_CODE != "HIDDEN")
                {
                    if (objComponent.NEW_LINE)
                        objTextWriter.Write("</tr><tr>");
                    string strCaption = HttpUtility.HtmlEncode(objComponent.Caption) + (objComponent.Compulsory ? " *" : "");
                    if (objComponent.NEW_CELL)
                        objTextWriter.Write("<th>{0}</th><td colspan=\"{1}\">", strCaption, objComponent.COLSPAN * 2 - 1);
                    else
                        objTextWriter.Write(" {0} ", strCaption);
                }
                objComponent.Render(objTextWriter, cVIEW_STATUS_CODE, objTrans);
            }
            objTextWriter.Write("</tr></table>");
        }
    }
}
