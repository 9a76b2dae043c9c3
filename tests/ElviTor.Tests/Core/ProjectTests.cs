/*
 * Tests creating, saving and reopening projects through ProjectDocument, both standalone under a
 * temporary root and through the program's shared Document state. Each project keeps its store,
 * stake and cross-section lists in files under its folder, and SaveProject writes the base station
 * and the truckpt settings. A fresh ProjectDocument opening the same path must read all of it
 * back, and Create must refuse a project that already exists.
 */
using System;
using System.IO;
using QUADATIA.Data;
using Xunit;

namespace ElviTor.Tests.Core
{
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own root, and Dispose
        /// removes it afterwards.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "elvitorprj" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root))
            {
                Directory.Delete(root, true);
            }
        }

        private string ProjectPath(string name)
        {
            // The project code takes Windows-style paths, so the parts are joined with a backslash
            // rather than Path.Combine.
            return root + @"\" + name;
        }

        [Fact]
        public void CreatedProjectReopensWithItsPointsAndSettings()
        {
            ProjectDocument project = new ProjectDocument();
            string path = ProjectPath("Road1");
            Assert.True(project.Create("Road1", path, path + @"\PointLibrary.lib", ""));

            StorePoint store = new StorePoint();
            store.PointName = "PT7";
            store.Xyh.x = 2560123.456;
            store.Xyh.y = 438765.432;
            store.Xyh.h = 12.5;
            project.ListStore.Add(store);
            // Add only changes the list in memory; AppendFile writes this record to the store
            // file.
            project.ListStore.AppendFile(store);

            StakePoint stake = new StakePoint();
            stake.PointName = "K1+200";
            stake.Xyh.x = 2560200.25;
            stake.Xyh.y = 438800.75;
            project.ListStake.Add(stake);
            // SaveFile writes the whole list to the stake file.
            project.ListStake.SaveFile();

            CrossSectionPoint section = new CrossSectionPoint();
            section.PointName = "CS1";
            section.DistanceOfCenter = -4.5;
            section.Station = 1200;
            project.ListCrossSection.Add(section);
            project.ListCrossSection.SaveFile();

            project.baseName = "BASE1";
            // The long radian values check that B and L survive the save to full double precision,
            // since basePosition is compared as a whole below.
            project.basePosition.B = 0.3951234567891234;
            project.basePosition.L = 1.989876543210987;
            project.basePosition.H = 55.125;
            project.truckpt.IsUsing = true;
            project.truckpt.Dx = 0.125;
            project.SaveProject();

            ProjectDocument reopened = new ProjectDocument();
            Assert.True(reopened.Open("Road1", path, path + @"\PointLibrary.lib"));

            Assert.Equal(1, reopened.ListStore.Count);
            Assert.Equal("PT7", reopened.ListStore[0].PointName);
            Assert.Equal(2560123.456, reopened.ListStore[0].Xyh.x, 6);
            Assert.Equal(438765.432, reopened.ListStore[0].Xyh.y, 6);
            Assert.Equal(1, reopened.ListStake.Count);
            Assert.Equal("K1+200", reopened.ListStake[0].PointName);
            Assert.Equal(438800.75, reopened.ListStake[0].Xyh.y, 6);
            Assert.Equal(1, reopened.ListCrossSection.Count);
            Assert.Equal(-4.5, reopened.ListCrossSection[0].DistanceOfCenter);
            Assert.Equal(1200, reopened.ListCrossSection[0].Station);
            Assert.Equal("BASE1", reopened.baseName);
            Assert.Equal(project.basePosition, reopened.basePosition);
            Assert.Equal(0.125, reopened.truckpt.Dx);
        }

        [Fact]
        public void ANewProjectOfTheProgramStaysInItsHistory()
        {
            EnvironmentSetting env = Document.EnvironmentSet;
            string old = env.ProjectName;
            string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                env.ProjectName = name;
                // This creates the project under the program's own project root, not the temporary
                // one, so the finally block must delete that folder too.
                Assert.True(Document.ProjectData.Create(name, env.ProjectPath, env.PointLibraryPath, ""));
                env.AddToProjectHistoryList(name);
                // CheckHistoryList runs after the name is added, and the new name is expected
                // first in the list.
                env.CheckHistoryList();
                Assert.Equal(name, env.HistoryPrjList[0]);
            }
            finally
            {
                // The shared EnvironmentSet and ProjectData are restored, and the old project
                // reopened, so later tests see the program as it was.
                env.ProjectName = old;
                Document.ProjectData.Open(old, env.ProjectPath, env.PointLibraryPath);
                env.HistoryPrjList.Remove(name);
                Directory.Delete(env.ProjectRoot + @"\" + name, true);
            }
        }

        [Fact]
        public void CreateLeavesAnExistingProjectAlone()
        {
            ProjectDocument project = new ProjectDocument();
            string path = ProjectPath("Road2");
            Assert.True(project.Create("Road2", path, path + @"\PointLibrary.lib", ""));
            StorePoint store = new StorePoint();
            store.PointName = "A1";
            project.ListStore.Add(store);
            project.ListStore.SaveFile();

            // A second Create on the same path returns false and leaves the saved store file
            // untouched, as the reopen below shows.
            Assert.False(new ProjectDocument().Create("Road2", path, path + @"\PointLibrary.lib", ""));

            ProjectDocument reopened = new ProjectDocument();
            Assert.True(reopened.Open("Road2", path, path + @"\PointLibrary.lib"));
            Assert.Equal(1, reopened.ListStore.Count);
        }

        [Fact]
        public void OpenFailsWhereThereIsNoProjectFile()
        {
            string path = ProjectPath("Missing");
            // The folder exists but holds no project file, and that alone must make Open fail.
            Directory.CreateDirectory(path);
            Assert.False(new ProjectDocument().Open("Missing", path, path + @"\PointLibrary.lib"));
        }
    }
}
