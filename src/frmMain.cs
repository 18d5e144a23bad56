/*
 * Main window. On load it hooks the program's status callback, initialises the data, fills the
 * language and type lists and selects the first type. Choosing a type or language rebuilds the
 * item list through ShowStuff, which fills _stuff alongside lbStuff so a list index maps straight
 * back to an item. Choosing an item fills the name, texture and star strip through ShowItem. A
 * language change goes through Program.SetLang before the list is rebuilt, so the names are
 * translated again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Gunrox
{
    public partial class frmMain : Form
    {
        #region private variables

        /// <summary>
        /// Stuff shown in lbStuff, in the same order
        /// </summary>
        private List<cStuff> _stuff = new List<cStuff>();

        #endregion

        #region Constructors
        public frmMain()
        {
            InitializeComponent();
        }
        #endregion

        #region Form events

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Hooked before InitProgram so its loading messages reach the status bar.
            Program.OnStatusChanged = new EventHandler(Program_StatusChanged);
            if (!Program.InitProgram())
            {
                Close();
                return;
            }
            for (int i = 0; i < Program.Language.Count; i++)
            {
                cbLanguage.Items.Add(Program.Language[i].description);
            }
            // Selecting the current language fires cbLanguage_SelectedIndexChanged, which calls
            // SetLang and ShowStuff before any type is selected.
            cbLanguage.SelectedItem = Program.GetLang();
            cbType.Items.AddRange(Program.StuffType.ToArray());
            if (cbType.Items.Count > 0)
            {
                // Setting index 0 fires cbType_SelectedIndexChanged, which fills lbStuff.
                cbType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Show status text of loading in status bar
        /// </summary>
        private void Program_StatusChanged(object sender, EventArgs e)
        {
            // The status text arrives as the sender. Refresh repaints at once, so the text shows
            // while loading runs synchronously on the UI thread.
            lblStatus.Text = (string)sender;
            ssStatus.Refresh();
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowStuff();
        }

        private void lbStuff_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowItem();
        }

        private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.SetLang((string)cbLanguage.SelectedItem);
            ShowStuff();
        }

        #endregion

        #region Show methods

        /// <summary>
        /// List translated names of all stuff of selected type
        /// </summary>
        private void ShowStuff()
        {
            _stuff.Clear();
            lbStuff.Items.Clear();
            for (int i = 0; i < Program.Stuff.Count; i++)
            {
                if (Program.Stuff[i].type == (string)cbType.SelectedItem)
                {
                    _stuff.Add(Program.Stuff[i]);
                    lbStuff.Items.Add(Program.Translate(Program.Stuff[i].description));
                }
            }
            // Clearing lbStuff leaves no selection, so this empties the detail area until an item
            // is picked.
            ShowItem();
        }

        /// <summary>
        /// Show name, id, picture and required level stars of selected stuff
        /// </summary>
        private void ShowItem()
        {
            lblName.Text = string.Empty;
            pbTexture.Image = null;
            pbStars.Image = null;
            if (lbStuff.SelectedIndex == -1)
            {
                return;
            }
            cStuff item = _stuff[lbStuff.SelectedIndex];
            lblName.Text = Program.Translate(item.description) + " (id " + item.id.ToString() + ")";
            pbTexture.Image = item.Texture;
            int stars = item.GetInt("required_level");
            if (stars > 0)
            {
                pbStars.Image = Program.tStar.CloneByX(stars);
            }
        }

        #endregion
    }
}
