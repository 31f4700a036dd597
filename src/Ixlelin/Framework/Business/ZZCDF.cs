/*
 * Process replaces ZZCDFS with all ZZCDFTM rows for UID_CODE in ORDINAL order, read through Trans.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class ZZCDF
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        public List<VContexts> ZZCDFS = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = Trans.Rows("SELECT * FROM ZZCDFTM WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }
}
