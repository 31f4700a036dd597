/*
 * Process replaces Depends with the FIELD_NAME and DEPEND_FIELD rows for UID_CODE, read through
 * Trans, which must be set first.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class XDepend
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        public List<VContexts> Depends = new List<VContexts>();

        public void Process()
        {
            Depends = Trans.Rows("SELECT FIELD_NAME, DEPEND_FIELD FROM ZZDEPTM WHERE UID_CODE = @p0", UID_CODE);
        }
    }
}
