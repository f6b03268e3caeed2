using System;
using System.IO;
using System.Windows.Forms;

namespace DRALAVO
{
    public partial class License : Form
    {
        public License()
        {
            InitializeComponent();
        }

        private void agree_Click(object sender, EventArgs e)
        {
            // The same file and sentence that Program.Main checks before it opens the main window.
            File.WriteAllText(Application.UserAppDataPath + "\\licenseAgreement.txt", "The user of this software has agreed to the terms and conditions for this software");
            // Form1 sets headerForm when it is created; without it License was the start form, so
            // the program starts again and Program.Main now opens the main window.
            if (DRALAVOCore.headerForm == null) Application.Restart();
            else Close();
        }

        private void decline_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
