/*
 * Defines a one-method contract: CloseCheck takes no arguments and returns a bool.
 */
namespace QUADATIA.UI.Controls
{
    public interface IClosecheckable
    {
        bool CloseCheck();
    }
}
