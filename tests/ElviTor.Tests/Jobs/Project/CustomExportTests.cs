/*
 * Checks that the separator picked from the custom export dialog's context menu is stored in the
 * environment's splitter index, and that it is offered again when the dialog next opens. Two
 * dialogs are opened one after the other with the same field lists. The saved index is restored
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Project
{
    /// <summary>The custom export's format dialog (frmCustomExport), as CustomOutPut opens it.</summary>
    public class CustomExportTests
    {
        static frmCustomExport Open()
        {
            // Two field names, the single index 0 and a tag, followed by the dialog's Initialize,
            // called by reflection.
            frmCustomExport form = new frmCustomExport(new List<string> { "Name", "X" }, new List<int> { 0 }, "tag");
            Call(form, "Initialize");
            return form;
        }

        /// <summary>The separator picked from the menu by its caption is the one the next export starts with.</summary>
        [Theory]
        [InlineData(" ")]
        [InlineData(",")]
        public void ThePickedSeparatorIsTheNextExportsSeparator(string caption)
        {
            int saved = Document.EnvironmentSet.SplitterIndex;
            try
            {
                using (frmCustomExport form = Open())
                {
                    // Single fails if no menu caption, or more than one, equals the separator.
                    Get<ContextMenu>(form, "contextMenu1").MenuItems.Cast<MenuItem>().Single(m => m.Text == caption).PerformClick();
                    Click(form, "btnOK_Click");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                // A new dialog must start with the separator picked in the first one.
                using (frmCustomExport form = Open())
                {
                    Assert.Equal(caption, form.SplitChar);
                }
            }
            finally
            {
                Document.EnvironmentSet.SplitterIndex = saved;
            }
        }
    }
}
