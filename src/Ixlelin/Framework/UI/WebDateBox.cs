/*
 * Sets InputType to date on construction and otherwise behaves as AComponent.
 */
namespace Ixlelin.Framework.UI
{
    public class WebDateBox : AComponent
    {
        public WebDateBox()
        {
            InputType = "date";
        }
    }
}
