/*
 * Checks that EnvironmentSetting persists settings and log text to disk. The config test writes
 * one set of flags through SaveConfig, flips them all in memory, then calls LoadConfig and expects
 * the saved values back. The flags span EnvironmentSetting, SurveySetting and the static
 * AcceleratorManager, so the single save and load must carry all of them. The log test points the
 * private log path at a temp file by reflection and reads back what was written.
 */
using System.IO;
using System.Reflection;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.Core
{
    public class ConfigTests
    {
        [Fact]
        public void SavedFlagsComeBackOnTheNextLoad()
        {
            EnvironmentSetting env = Document.EnvironmentSet;
            SurveySetting survey = Document.SurveySet;
            // A Windows-style path under ApplicationPath; finally deletes it so that runs do not
            // see each other's file.
            string config = env.ApplicationPath + @"\Config.ini";
            try
            {
                env.IsUsingVirtualKeyBoard = true;
                env.IsKeepBackLightOn = true;
                env.IsShowHpcConfig = false;
                AcceleratorManager.Enabled = true;
                survey.IsSoundon = false;
                survey.IsStakeNearestPoint = true;
                survey.AverageLimit.IsReachRMS = true;
                Assert.True(env.SaveConfig());

                // Every flag is set to the opposite of its saved value, so any value LoadConfig
                // fails to read shows up as a failure.
                env.IsUsingVirtualKeyBoard = false;
                env.IsKeepBackLightOn = false;
                env.IsShowHpcConfig = true;
                AcceleratorManager.Enabled = false;
                survey.IsSoundon = true;
                survey.IsStakeNearestPoint = false;
                survey.AverageLimit.IsReachRMS = false;
                Assert.True(env.LoadConfig());

                Assert.True(env.IsUsingVirtualKeyBoard);
                Assert.True(env.IsKeepBackLightOn);
                Assert.False(env.IsShowHpcConfig);
                Assert.True(AcceleratorManager.Enabled);
                Assert.False(survey.IsSoundon);
                Assert.True(survey.IsStakeNearestPoint);
                Assert.True(survey.AverageLimit.IsReachRMS);
            }
            finally
            {
                File.Delete(config);
            }
        }

        /// <summary>
        /// Two log writes in a row: each closes the log file, so the second can open it again and
        /// both texts are in it.
        /// </summary>
        [Fact]
        public void LogWritesReachTheLogFile()
        {
            EnvironmentSetting env = Document.EnvironmentSet;
            // The log path is private, so it is set by reflection; afterwards it is reset to an
            // empty string because the setting object is shared through Document.
            FieldInfo path = typeof(EnvironmentSetting).GetField("_logFilePath", BindingFlags.Instance | BindingFlags.NonPublic);
            string log = Path.GetTempFileName();
            path.SetValue(env, log);
            try
            {
                Assert.True(env.LogWrite("a"));
                Assert.True(env.LogWriteLine("b"));
                // LogWrite adds no line break and LogWriteLine adds Environment.NewLine, giving
                // "ab" plus one newline.
                Assert.Equal("ab" + System.Environment.NewLine, File.ReadAllText(log));
            }
            finally
            {
                path.SetValue(env, string.Empty);
                File.Delete(log);
            }
        }
    }
}
