/*
 * Single shared instance. Its indexer opens a new StreamContext on DbName for each lookup and
 * returns the first ZZLIVETM row for a live block, or an empty VContexts when no row matches.
 */
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();
        public string DbName = "";

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }
        public VContexts this[string cLiveBlock]
        {
            get
            {
                return new StreamContext(DbName).Rows("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVETM WHERE LIVE_BLOCK = @p0", cLiveBlock).FirstOrDefault()
                    ?? new VContexts();
            }
        }
    }
}
