/*
 * Reflects over the UI assembly's internal Resources class and expects 47 static entries besides
 * ResourceManager and Culture, each loading non-null. It also expects ColorWheel to be a
 * 183-pixel-wide bitmap. Creating and disposing the battery indicator checks that its own
 * resources load.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.UI
{
    public class UIResourcesTests
    {
        [Fact]
        public void EveryEntryComesBackFromTheResourceManager()
        {
            System.Type resources = typeof(CustomListView).Assembly.GetType("QUADATIA.UI.Properties.Resources");
            PropertyInfo[] entries = resources.GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.Name != "ResourceManager" && p.Name != "Culture").ToArray();
            Assert.Equal(47, entries.Length);
            foreach (PropertyInfo p in entries)
            {
                Assert.True(p.GetValue(null) != null, p.Name);
            }
            Assert.Equal(183, ((Bitmap)resources.GetProperty("ColorWheel", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Width);
            // The indicator's InitializeComponent reads its own .resx.
            new ctlReceiverBatteryStatusIndicator().Dispose();
        }
    }
}
