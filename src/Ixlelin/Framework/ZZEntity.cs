/*
 * Nests the enum eATVT_CODE, with values ADDNEW, UPDATE and DELETE.
 */
namespace Ixlelin.Framework
{
    public class ZZEntity
    {
        public enum eATVT_CODE { ADDNEW, UPDATE, DELETE }
    }
}
