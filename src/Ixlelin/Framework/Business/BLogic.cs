/*
 * Holds a live block, a transaction context and a logon id.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        public string ZZLiveBlock = "";
        public StreamContext Trans;
        public string ZZLOGON_ID = "";
    }
}
