/*
 * Subclasses AComponent without adding or overriding any member.
 */
namespace Ixlelin.Framework.UI
{
    public class WebHideBox : AComponent
    {
    }
}
