/*
 * Holds a UID code and a transaction context, with no behaviour of its own.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class XOption
    {
        public string UID_CODE = "";
        public StreamContext Trans;
    }
}
