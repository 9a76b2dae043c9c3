/*
 * Internal contract with a single parameterless void method, RegGps.
 */
namespace ElviTor {

    internal interface IRegGps {
        void RegGps();
    }
}
