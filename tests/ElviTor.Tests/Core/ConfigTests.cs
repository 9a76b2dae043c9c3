/*
 * Checks that EnvironmentSetting.SaveConfig writes survey flags and the static AcceleratorManager
 * switch along with its own flags, and that LoadConfig reads them all back. The test works on the
 * shared settings objects of Document.
 */
using System.IO;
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
            // Config.ini lives under the application path, and the finally block deletes it even
            // when an assertion fails.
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

                // Every flag is set to the opposite of the saved value, so only a load that really
                // restores it lets the assertions below pass.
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
    }
}
