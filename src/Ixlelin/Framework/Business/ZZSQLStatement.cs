/*
 * Process loads the USQL_TEXT stored under a code and wraps it in a new ZZQLite that uses Restrict
 * as its row limit. The code must exist, because the first row is read directly.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZSQLStatement
    {
        public StreamContext Trans;
        public string UID_CODE = "";
        public string ZZLiveBlock = "";
        public int Restrict;
        public ZZQLite oZZQLite;

        public void Process(string cUSQL_CODE)
        {
            oZZQLite = new ZZQLite(Trans.Rows("SELECT USQL_TEXT FROM ZZUSQLTM WHERE USQL_CODE = @p0", cUSQL_CODE)[0]["USQL_TEXT"], Restrict);
        }
    }
}
