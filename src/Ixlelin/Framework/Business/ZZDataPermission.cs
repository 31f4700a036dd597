/*
 * Reads the ZZDATPTM row for the logon id and table and uses its SECURITY_RIGHT to narrow
 * conditions. The access, update and delete variants all add the same limit.
 */
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZDataPermission
    {
        public string ZZLiveBlock = "";
        public StreamContext Trans;
        public string TABLE_NAME = "";
        public string ZZLOGON_ID = "";
        public VContexts ACCESS_AUTH = new VContexts();

        public void DataAccessRight()
        {
            // When no row matches, ACCESS_AUTH is an empty VContexts rather than null.
            ACCESS_AUTH = Auth() ?? new VContexts();
        }
        public void AccessCondition(Condition objCondition)
        {
            Limit(objCondition);
        }
        public void UpdateCondition(Condition objCondition)
        {
            Limit(objCondition);
        }
        public void DeleteCondition(Condition objCondition)
        {
            Limit(objCondition);
        }
        private void Limit(Condition objCondition)
        {
            // Runs the query again on every call; when there is no row, the condition is left
            // unchanged.
            VContexts objAuth = Auth();
            if (objAuth != null)
                objCondition.LessThan("ZSECURITY_RIGHT", objAuth.getInteger("SECURITY_RIGHT") + 1);
        }
        private VContexts Auth()
        {
            return Trans.Rows("SELECT * FROM ZZDATPTM WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME).FirstOrDefault();
        }
    }
}
