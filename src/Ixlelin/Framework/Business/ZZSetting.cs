/*
 * getBoolean reads SET_VALUE for a code, or uses the given default when there is no row; only the
 * exact text "YES" counts as true.
 */
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZSetting
    {
        public string ZZLOGON_ID = "";
        public StreamContext Trans;

        public bool getBoolean(string cSET_CODE, string cDefault)
        {
            VContexts objRow = Trans.Rows("SELECT SET_VALUE FROM ZZSETTM WHERE SET_CODE = @p0", cSET_CODE).FirstOrDefault();
            return (objRow == null ? cDefault : objRow["SET_VALUE"]) == "YES";
        }
    }
}
