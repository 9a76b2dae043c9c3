/*
 * Builds every control class that has a .resx beside it, in the ElviTor screens folder and the
 * QUADATIA controls folder, and walks each control tree, collecting layout problems in one list.
 * CheckOwnSize compares the size stored in the layout with the built size. Check lays out each
 * level and compares every pair of visible siblings through Covers and against the parent's client
 * area, then recurses into containers. The test fails once at the end and lists every problem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Xunit;

namespace ElviTor.Tests.Layout
{
    public class ScreenOverlapTests
    {
        // Its designer code takes the resource names from hidden strings, and no job reaches it.
        static readonly string[] HiddenNames = { "frmIRTKCfgDetail" };

        /// <summary>
        /// Control.Visible reads false for every control on a form that is never shown, so each
        /// control's visible flag is read through the internal IArrangedElement interface instead.
        /// </summary>
        static readonly PropertyInfo OwnVisible = typeof(Control).Assembly
            .GetType("System.Windows.Forms.Layout.IArrangedElement").GetProperty("Visible");

        static string Here([CallerFilePath] string path = null)
        {
            return path;
        }

        /// <summary>
        /// Value types come back zeroed and strings empty. Other types with a public parameterless
        /// constructor are freshly built, and anything else is null.
        /// </summary>
        static object Default(Type type)
        {
            if (type.IsValueType)
                return Activator.CreateInstance(type);
            if (type == typeof(string))
                return "";
            if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(type);
            return null;
        }

        /// <summary>
        /// Picks the constructor with the fewest parameters, public or not, and fills each
        /// parameter through Default; a constructor taking (string, int) is called with ("", 0).
        /// </summary>
        static Control Open(Type type)
        {
            ConstructorInfo ctor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .OrderBy(c => c.GetParameters().Length).First();
            return (Control)ctor.Invoke(ctor.GetParameters().Select(p => Default(p.ParameterType)).ToArray());
        }

        /// <summary>
        /// Children shown together must not cover each other and must lie inside their parent.
        /// Panels with the same bounds are alternates that the code shows one at a time; a page
        /// docked to fill is checked through its own children.
        /// </summary>
        static void Check(Control parent, string path, List<string> faults)
        {
            // Layout has to run first, so that docked and anchored children have their final
            // Bounds before they are compared.
            parent.PerformLayout();
            List<Control> kids = parent.Controls.Cast<Control>().Where(c => (bool)OwnVisible.GetValue(c, null)).ToList();
            // An auto-scrolling parent may place children beyond its client area, so the
            // containment check is skipped for it.
            bool scrolls = parent is ScrollableControl && ((ScrollableControl)parent).AutoScroll;
            foreach (Control kid in kids)
            {
                if (!scrolls && !parent.ClientRectangle.Contains(kid.Bounds))
                    faults.Add(path + "/" + kid.Name + " " + kid.Bounds + " outside " + parent.ClientRectangle);
                // Each pair is compared once: for children A, B and C the pairs are A with B, A
                // with C and B with C.
                foreach (Control other in kids.Skip(kids.IndexOf(kid) + 1))
                {
                    if (kid.Bounds != other.Bounds && Covers(kid, other))
                        faults.Add(path + ": " + kid.Name + " " + kid.Bounds + " over " + other.Name + " " + other.Bounds);
                }
                // Only the program's own controls and the standard containers are walked into;
                // other library controls are treated as leaves.
                if (kid.GetType().Assembly == typeof(MainForm).Assembly || kid is Panel || kid is GroupBox || kid is TabControl || kid is TabPage)
                    Check(kid, path + "/" + kid.Name, faults);
            }
        }

        /// <summary>
        /// A Fill-docked control that has children is replaced by its visible children, moved into
        /// the parent's coordinates. A page at (0, 20) holding a child at (5, 5) sized 50 by 10
        /// gives (5, 25, 50, 10). Any other control counts as its own bounds.
        /// </summary>
        static IEnumerable<Rectangle> Parts(Control c)
        {
            if (c.Dock != DockStyle.Fill || c.Controls.Count == 0)
                return new[] { c.Bounds };
            return c.Controls.Cast<Control>().Where(k => (bool)OwnVisible.GetValue(k, null))
                .Select(k => new Rectangle(c.Left + k.Left, c.Top + k.Top, k.Width, k.Height));
        }

        /// <summary>
        /// Rectangles that only share an edge do not intersect, so (0, 0, 10, 10) and (10, 0, 10,
        /// 10) are not reported.
        /// </summary>
        static bool Covers(Control a, Control b)
        {
            return Parts(a).Any(x => Parts(b).Any(y => x.IntersectsWith(y)));
        }

        /// <summary>
        /// A screen whose layout gives its own size has that size (a layout that its designer code
        /// cannot reach leaves the default).
        /// </summary>
        static void CheckOwnSize(Control screen, List<string> faults)
        {
            ResourceSet layout = new ComponentResourceManager(screen.GetType()).GetResourceSet(CultureInfo.InvariantCulture, true, true);
            object size = layout.GetObject("$this.Size");
            // A screen whose layout stores no "$this.Size" is not checked; otherwise a stored 240
            // by 300 against a built 240 by 320 is recorded.
            if (size != null && screen.Size != (Size)size)
                faults.Add(screen.GetType().Name + " " + screen.Size + " not " + size);
        }

        [Fact]
        public void EveryScreenShowsItsControlsApartAndInside()
        {
            string root = Path.Combine(Path.GetDirectoryName(Here()), "..", "..", "..");
            List<string> faults = new List<string>();
            // Every screen opens from the main window, and some size themselves after it.
            if (Program.MainFrame == null)
                Program.MainFrame = new MainForm();
            // Each entry pairs a source folder with the namespace prefix and the assembly of its
            // classes; the prefix plus the file name gives the type name.
            var folders = new[]
            {
                Tuple.Create(Path.Combine(root, "002_ElviTor", "src"), "ElviTor.", typeof(MainForm).Assembly),
                Tuple.Create(Path.Combine(root, "006_QUADATIA", "src", "QUADATIA", "UI", "Controls"), "QUADATIA.UI.Controls.", typeof(QUADATIA.UI.Controls.ctlReceiverBatteryStatusIndicator).Assembly)
            };
            foreach (var folder in folders)
            foreach (string file in Directory.GetFiles(folder.Item1, "*.resx"))
            {
                Type type = folder.Item3.GetType(folder.Item2 + Path.GetFileNameWithoutExtension(file));
                // Files with no matching type, types that are not controls and names in
                // HiddenNames are skipped.
                if (type == null || !typeof(Control).IsAssignableFrom(type) || HiddenNames.Contains(type.Name))
                    continue;
                Control screen = Open(type);
                CheckOwnSize(screen, faults);
                Check(screen, type.Name, faults);
            }
            Assert.True(faults.Count == 0, string.Join("\n", faults));
        }
    }
}
