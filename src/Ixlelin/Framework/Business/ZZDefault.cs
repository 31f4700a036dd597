/*
 * Fills empty values with ZZDEFTM defaults keyed by UID_CODE and column name, querying through
 * Trans on every call.
 */
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZDefault
    {
        public string UID_CODE = "";
        public string ZZLiveBlock = "";
        public StreamContext Trans;
        public string ZZLOGON_ID = "";

        public string getDefault(string cColumn, string cValue)
        {
            // A null or empty value is replaced by the stored default; when there is no row, the
            // original value comes back unchanged.
            return string.IsNullOrEmpty(cValue) ? Value(cColumn) ?? cValue : cValue;
        }
        public int getDefault(string cColumn, int iValue)
        {
            int intValue;
            // Only a zero is replaced, and only when the default parses as an integer, e.g. a
            // stored "5" gives 5 while a stored "x" keeps 0.
            return iValue == 0 && int.TryParse(Value(cColumn), out intValue) ? intValue : iValue;
        }
        private string Value(string cColumn)
        {
            VContexts objRow = Trans.Rows("SELECT DEF_VALUE FROM ZZDEFTM WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn).FirstOrDefault();
            return objRow == null ? null : objRow["DEF_VALUE"];
        }
    }
}
