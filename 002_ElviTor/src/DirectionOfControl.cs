/*
 * Four directions, Left, Right, Up and Down, with values 0 to 3.
 */
namespace ElviTor {

    public enum DirectionOfControl {
        Left = 0,
        Right = 1,
        Up = 2,
        Down = 3,
    }
}
