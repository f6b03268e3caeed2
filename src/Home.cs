using System;
using System.Windows.Forms;

namespace DRALAVO
{
    public partial class Home : Form
    {
        public Home(string version, bool isExperimental)
        {
            InitializeComponent();
            versionLabel.Text = "Version " + version + (isExperimental ? " (Experimental)" : "");
        }

        /// <summary>
        /// Shows the notes the main window fetched for this version, or the fetch error message.
        /// </summary>
        public void SetPatchNotes(string notes)
        {
            patchNotes.Text = notes;
        }

        private void Home_Load(object sender, EventArgs e)
        {
            // CheckForUpdates sets the status after this page is created and before it is shown.
            statusLabel.Text = "Server status: " + DRALAVOCore.status;
        }
    }
}
