/*
 * Lists five averaging choices, numbered 0 to 4, ending with Manual.
 */
namespace ElviTor {

    public enum AverageMethod {
        Average = 0,
        AverageWeight = 1,
        AvaerageWindow = 2,
        AverageMedianFilter = 3,
        Manual = 4,
    }
}
