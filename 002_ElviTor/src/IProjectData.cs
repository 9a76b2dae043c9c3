/*
 * Contract to create, open and close a project from a name, project path and data path; it also
 * requires IDisposable.
 */
using System;

namespace ElviTor {

    public interface IProjectData : IDisposable {
        bool Create( string project, string projectPath, string dataPath );
        bool Open( string project, string projectPath, string dataPath );
        bool Close();
    }
}
