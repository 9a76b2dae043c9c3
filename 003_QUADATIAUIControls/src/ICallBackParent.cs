/*
 * Defines a one-method contract: CallBack takes no arguments and returns a bool.
 */
namespace QUADATIA.UI.Controls
{
    public interface ICallBackParent
    {
        bool CallBack();
    }
}
