/*
 * Numbers four compass directions 0 to 3, then ahead, back, left and right 4 to 7.
 */
namespace ElviTor {

    public enum DIRECT {
        EAST = 0,
        SOUTH = 1,
        WEST = 2,
        NORTH = 3,
        AHEAD = 4,
        BACK = 5,
        LEFT = 6,
        RIGHT = 7,
    }
}
