/*
 * HTTP handler skeleton. ProcessRequest calls OnInit, then Process, then writes UTF-8 HTML through
 * Render. Process splits ZZEventArgs at '|' and passes the first part to one of the virtual On
 * handlers, which are empty here. ZZEventArgs and ZZVIEW_STATUS_CODE must be set by OnInit or
 * earlier, since Process reads them next.
 */
using System.Text;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class BaseAction : IHttpHandler
    {
        public StreamContext Trans;
        public string DbName = "";
        public string ZZEventArgs = "";
        public string ZZVIEW_STATUS_CODE = "";

        /// <summary>
        /// Returns false, so the instance and the request state in its fields are not reused across
        /// requests.
        /// </summary>
        public bool IsReusable { get { return false; } }
        public void ProcessRequest(HttpContext objHttpContext)
        {
            OnInit(objHttpContext);
            Process();
            objHttpContext.Response.ContentType = "text/html";
            objHttpContext.Response.ContentEncoding = Encoding.UTF8;
            HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
            Render(objTextWriter);
            objTextWriter.Flush();
        }
        public virtual void Process()
        {
            // Appending "|" guarantees that objArgs[1] exists: "RETRIEVE" gives ["RETRIEVE", ""],
            // and "RETRIEVE|PICKUP" passes PICKUP as the code.
            string[] objArgs = (ZZEventArgs + "|").Split('|');
            switch (objArgs[0])
            {
                // An empty event is handled the same as RETRIEVE.
                case "":
                case "RETRIEVE":
                    OnRetrieve(objArgs[1]);
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                case "SAVE":
                    // SAVE becomes an add when the view status is "ADDNEW" and an update
                    // otherwise.
                    if (ZZVIEW_STATUS_CODE == "ADDNEW")
                        OnAddNew();
                    else
                        OnUpdate();
                    break;
                default:
                    // Any other action code is passed to OnUserDef together with its second part.
                    OnUserDef(objArgs[0], objArgs[1]);
                    break;
            }
        }
        public virtual void OnInit(HttpContext objHttpContext) { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }
    }
}
