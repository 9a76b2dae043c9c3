/*
 * Checks that releasing the soft-setting page writes its radio choices back into the shared
 * environment settings and also switches the GPS receiver into message mode. The page's Initialize
 * and Release are called by reflection in that order. Both settings are restored afterwards.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ElviTor.Tests.Jobs.Parameter
{
    public class SoftSettingTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Walks up from the runtime type to the first class that itself declares the method. A
        /// DeclaredOnly lookup does not see private methods inherited from a base class. If no type
        /// declares the method, t becomes null and the loop throws.
        /// </summary>
        static void Call(object o, string method)
        {
            Type t = o.GetType();
            while (t.GetMethod(method, Any | BindingFlags.DeclaredOnly) == null)
                t = t.BaseType;
            t.GetMethod(method, Any | BindingFlags.DeclaredOnly).Invoke(o, null);
        }

        static RadioButton Radio(object o, string field)
        {
            return (RadioButton)o.GetType().GetField(field, Any).GetValue(o);
        }

        /// <summary>Leaving the page writes its choices back; message mode goes on to the receiver.</summary>
        [Fact]
        public void LeavingThePageAppliesMessageModeAndQuickStart()
        {
            EnvironmentSetting env = Document.EnvironmentSet;
            bool mode = env.MessageMode, speed = env.SpeedForStart;
            try
            {
                // Both settings start false, so the assertions pass only if Release actually
                // writes them.
                env.MessageMode = env.SpeedForStart = false;
                ctl_Parameter_SoftSetting page = new ctl_Parameter_SoftSetting();
                Call(page, "Initialize");
                Radio(page, "radio_Message").Checked = true;
                Radio(page, "rbStart").Checked = true;
                Call(page, "Release");

                Assert.True(env.MessageMode);
                Assert.True(Document.Gps.IsMessageMode);
                Assert.True(env.SpeedForStart);
            }
            finally
            {
                env.MessageMode = mode;
                env.SpeedForStart = speed;
            }
        }
    }
}
