/*
 * Sets InputType to number on construction and otherwise behaves as AComponent.
 */
namespace Ixlelin.Framework.UI
{
    public class WebDigitBox : AComponent
    {
        public WebDigitBox()
        {
            InputType = "number";
        }
    }
}
