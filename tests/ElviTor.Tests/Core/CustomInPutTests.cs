/*
 * Drives the private file reader of CustomInPut<HDPoint> directly, with no import form. An
 * instance is built without running its constructor, its private fields are filled by reflection
 * with a path, a separator, a column order and an angle type, and ReadFile is then invoked. The
 * test checks that the parsed points land in readPtList.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using QUADATIA.Data;
using Xunit;

namespace ElviTor.Tests.Core
{
    public class CustomInPutTests
    {
        /// <summary>
        /// An import in the state frmCustomImport leaves it after OK: the separator and the
        /// chosen columns in their order.
        /// </summary>
        private static CustomInPut<HDPoint> Import(string file, string separator, List<string> columns)
        {
            // GetUninitializedObject skips every constructor, so only the fields set below and
            // readPtList hold values; every other field stays at its default.
            CustomInPut<HDPoint> import = (CustomInPut<HDPoint>)FormatterServices.GetUninitializedObject(typeof(CustomInPut<HDPoint>));
            Set(import, "FilePath", file);
            Set(import, "SplitChar", separator);
            Set(import, "OutPutList", columns);
            Set(import, "agType", AngleType.dmm);
            import.readPtList = new List<HDPoint>();
            return import;
        }

        private static void Set(object target, string field, object value)
        {
            // GetField returns null for a name the class doesn't have, so a misspelt field ends
            // the test with a NullReferenceException.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        private static bool ReadFile(CustomInPut<HDPoint> import)
        {
            return (bool)import.GetType().GetMethod("ReadFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(import, null);
        }

        [Fact]
        public void ReadsTheChosenColumnsAndSkipsShortLines()
        {
            string file = Path.GetTempFileName();
            // "7,A2" has fewer fields than the four chosen columns and the empty line has none, so
            // only the A1 and A3 lines should become points.
            File.WriteAllLines(file, new string[] { "3.125,A1,101.5,202.25", "7,A2", "", "3,A3,1,2" });
            HDPoint.Isxyh = true;
            // With Isxyh set, StringList runs name, X, Y, H, as the A1 assertions below show:
            // 3.125 goes to h, 101.5 to x and 202.25 to y.
            List<string> columns = new HDPoint().StringList;
            // H, name, X, Y: the order the user put the columns in.
            CustomInPut<HDPoint> import = Import(file, ",", new List<string> { columns[3], columns[0], columns[1], columns[2] });

            Assert.True(ReadFile(import));
            File.Delete(file);

            Assert.Equal(2, import.readPtList.Count);
            Assert.Equal("A1", import.readPtList[0].PointName);
            Assert.Equal(101.5, import.readPtList[0].Xyh.x);
            Assert.Equal(202.25, import.readPtList[0].Xyh.y);
            Assert.Equal(3.125, import.readPtList[0].Xyh.h);
            Assert.Equal("A3", import.readPtList[1].PointName);
        }

        [Fact]
        public void AMissingFileIsAFailedRead()
        {
            HDPoint.Isxyh = true;
            CustomInPut<HDPoint> import = Import(Path.Combine(Path.GetTempPath(), "none.txt"), ",", new HDPoint().StringList);
            // ReadFile reports a missing file by returning false; it throws no exception the test
            // would see.
            Assert.False(ReadFile(import));
        }
    }
}
