/*
 * The form is built directly, without starting an application loop. The first test looks up each
 * named control among the form's direct children. The second test reaches the form's private
 * DataPrepper through reflection, fills its file list and rebinds the list box. It then clicks the
 * remove button and checks that the list and the list box both lost only the selected last row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FlexQTLDataPrepper.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void WindowOpensWithItsIconAndControls()
        {
            using (var form = new MainForm())
            {
                Assert.NotNull(form.Icon);
                foreach (var name in new[] { "textBoxMarkerFile", "buttonSelectMarkerFile", "textBoxPedigreeFile",
                             "buttonSelectPedigreeFile", "listBoxDataFiles", "buttonAddDataFile", "buttonRemoveDataFiles",
                             "textBoxOutputDirectory", "buttonSpecifyOutput", "checkBoxAddUnknownIndividuals",
                             "textBoxLog", "buttonGo", "buttonOpenGeneratedOutput" })
                {
                    Assert.NotNull(form.Controls[name]);
                }
            }
        }

        [Fact]
        public void RemoveSelectedRemovesTheLastRow()
        {
            using (var form = new MainForm())
            {
                // Showing the form gives the list box a binding context, so the data binding and
                // selection below take effect.
                form.Show();
                var dataPrepper = (DataPrepper)typeof(MainForm)
                    .GetField("_dataPrepper", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var listBox = (ListBox)form.Controls["listBoxDataFiles"];
                // As "Add data file" leaves them.
                dataPrepper.DataFiles.AddRange(new[] { "a.csv", "b.csv", "c.csv" });
                // A List<string> sends no change notifications, so the DataSource is cleared and
                // set again to make the list box show the new entries.
                listBox.DataSource = null;
                listBox.DataSource = dataPrepper.DataFiles;
                // Index 2 selects c.csv, the last of the three rows.
                listBox.SelectedIndex = 2;

                ((Button)form.Controls["buttonRemoveDataFiles"]).PerformClick();

                var expected = new List<string> { "a.csv", "b.csv" };
                Assert.Equal(expected, dataPrepper.DataFiles);
                Assert.Equal(expected, listBox.Items.Cast<string>());
            }
        }
    }
}
