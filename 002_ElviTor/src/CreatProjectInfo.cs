/*
 * Value type that bundles a project name, project path, point library path and datum name.
 */
namespace ElviTor {

    public struct CreatProjectInfo {
        public string ProjectName;
        public string ProjectPath;
        public string PointLibraryPath;
        public string DatumName;
    }
}
