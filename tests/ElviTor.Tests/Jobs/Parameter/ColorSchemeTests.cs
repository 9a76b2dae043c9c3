/*
 * Checks that applying a listed colour scheme makes it the current scheme and recolours the main
 * window. The test sets the viewer's private option button and list box, calls its apply handler
 * by reflection, and closes the confirmation box from an idle handler. Afterwards it puts back the
 * previous scheme and main window, because both are shared static state.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.Jobs.Parameter
{
    public class ColorSchemeTests
    {
        /// <summary>
        /// Instance members of any visibility, so private designer fields and handlers can be
        /// reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Reads a named instance field and casts it to T. If the name is wrong, GetField returns
        /// null and the call throws, which fails the test.
        /// </summary>
        static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        /// <summary>A listed scheme becomes the current one and colours the page and the main window.</summary>
        [Fact]
        public void ApplyingAListedSchemeColoursTheScreens()
        {
            // The scheme and the main window are saved here so the finally block can restore them
            // for later tests.
            ColorScheme old = ColorSchemes.CurrentScheme;
            MainForm oldMain = Program.MainFrame;
            Form page = new Form();
            try
            {
                Program.MainFrame = new MainForm();
                ctlColorSchemeViewer viewer = new ctlColorSchemeViewer { Parent = page };
                Get<RadioButton>(viewer, "optSelect").Checked = true;
                // The assertions below expect scheme ID 2 after list index 2 is chosen.
                Get<ListBox>(viewer, "lstSchemes").SelectedIndex = 2;
                // The page confirms with a message box, closed here from inside its own loop.
                EventHandler close = null;
                // The delegate is declared as null first so that its body can refer to itself and
                // unsubscribe. It detaches before closing the box, so it acts only once.
                close = delegate
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                        {
                            Application.Idle -= close;
                            f.Close();
                            return;
                        }
                };
                Application.Idle += close;
                // The sender is null. The call blocks in the modal message box until the idle
                // handler closes it.
                viewer.GetType().GetMethod("btnApply_Click", Any).Invoke(viewer, new object[] { null, EventArgs.Empty });

                Assert.Equal(2, ColorSchemes.CurrentScheme.SchemeID);
                // The main window's back colour must equal the first entry of scheme 2's colour
                // list.
                Assert.Equal(ColorSchemes.FromID(2).ColorList[0], Program.MainFrame.BackColor);
            }
            finally
            {
                ColorSchemes.CurrentScheme = old;
                // The window created for this test is disposed before the previous one is put
                // back.
                Program.MainFrame.Dispose();
                Program.MainFrame = oldMain;
                page.Dispose();
            }
        }
    }
}
