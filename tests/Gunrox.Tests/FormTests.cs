/*
 * UI test that opens the main window on the game directory in Stub.GameDir and drives it through
 * its combo boxes and list box. It checks the type list, the item names, the detail area and a
 * language switch. Controls are found by name because the designer fields are private.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Gunrox.Tests
{
    public class FormTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls recursively and takes the first match; a missing name throws
            // IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ShowsTypesItemsPicturesStarsAndLanguages()
        {
            Program.Config.GAMEDIR = Stub.GameDir;
            using (frmMain form = new frmMain())
            {
                form.Show();
                ComboBox cbType = Find<ComboBox>(form, "cbType");
                ListBox lbStuff = Find<ListBox>(form, "lbStuff");
                ComboBox cbLanguage = Find<ComboBox>(form, "cbLanguage");
                Assert.Equal(new object[] { "armor", "note", "weapon" }, cbType.Items.Cast<object>());
                Assert.Equal(0, cbType.SelectedIndex);
                Assert.Equal(Program.GetLang(), cbLanguage.SelectedItem);

                // The language is set first so the weapon names below come out in English.
                cbLanguage.SelectedItem = "English";
                cbType.SelectedItem = "weapon";
                // Sorted because the list order follows Program.Stuff, not the names.
                Assert.Equal(new object[] { "Colt", "Shotgun" }, lbStuff.Items.Cast<object>().OrderBy(o => o));

                lbStuff.SelectedItem = "Colt";
                Assert.Equal("Colt (id 101)", Find<Label>(form, "lblName").Text);
                Assert.Equal(new Size(28, 12), Find<PictureBox>(form, "pbTexture").Image.Size);
                Assert.Equal(new Size(32, 16), Find<PictureBox>(form, "pbStars").Image.Size);

                lbStuff.SelectedItem = "Shotgun";
                Assert.Null(Find<PictureBox>(form, "pbStars").Image);

                cbLanguage.SelectedItem = "Russian";
                Assert.Equal(new object[] { "Дробовик", "Кольт" }, lbStuff.Items.Cast<object>().OrderBy(o => o));
                Assert.Equal("Russian", Program.GetLang());
            }
        }
    }
}
