/*
 * Carries event codes, a sender, a row limit and string data for an event.
 */
namespace Dot.StreamObject
{
    public class XEventArgs
    {
        public string UDEF_CODE = "";
        public string Events = "";
        public string STATUS_CODE = "";
        public string Sender = "";
        public int Top;
        public VContexts Data = new VContexts();
    }
}
