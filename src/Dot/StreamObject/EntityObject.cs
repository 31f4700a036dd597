/*
 * Base for mapped entities, with status enums and a verified flag.
 */
namespace Dot.StreamObject
{
    public class EntityObject
    {
        public enum eDATA_STATUS_CODE { Unproven, Verified }
        public enum eODTP_STATUS { Draft }

        public bool Verified;
    }
}
