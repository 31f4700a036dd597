/*
 * Gathers the query string and form values of a request into one set, with form values replacing
 * query values of the same name. The values are then read or set through the indexer.
 */
using System.Collections.Specialized;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class XStatus
    {
        private VContexts _Values = new VContexts();

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (NameValueCollection objValues in new NameValueCollection[] { objHttpContext.Request.QueryString, objHttpContext.Request.Form })
                foreach (string strKey in objValues.AllKeys)
                    if (strKey != null)
                        _Values[strKey] = objValues[strKey];
        }
        public string this[string cKey] { get { return _Values[cKey]; } set { _Values[cKey] = value; } }
    }
}
