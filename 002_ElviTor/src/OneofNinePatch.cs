/*
 * Nine entries, Project through Exit, numbered 0 to 8; Nothing takes -1, outside that range.
 */
namespace ElviTor {

    public enum OneofNinePatch {
        Nothing = -1,
        Project = 0,
        GPS = 1,
        Setting = 2,
        Wizard = 3,
        Survey = 4,
        Profession = 5,
        COGO = 6,
        Parameter = 7,
        Exit = 8,
    }
}
