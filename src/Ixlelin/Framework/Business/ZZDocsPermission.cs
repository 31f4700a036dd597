/*
 * AccessRight is true when at least one ZZUSRRTM row matches the UID code, logon id and right
 * code.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZDocsPermission
    {
        public string ZZLiveBlock = "";
        public StreamContext Trans;

        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
        {
            return Trans.Rows("SELECT 1 FROM ZZUSRRTM WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
                cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
        }
    }
}
