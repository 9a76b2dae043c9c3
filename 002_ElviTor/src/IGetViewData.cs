/*
 * Single-method contract; implementers decide what a true or false result means.
 */
namespace ElviTor {

    public interface IGetViewData {
        bool GetViewData();
    }
}
