/*
 * Starts the app, showing Form1 only when the license file in the user's app data contains the
 * agreement sentence, and License otherwise.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace DRALAVO
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string licenseFile = Application.UserAppDataPath + "\\licenseAgreement.txt";

            // A missing file and a file without that exact sentence both lead to License.
            if (File.Exists(licenseFile) && File.ReadAllText(licenseFile).Contains("The user of this software has agreed to the terms and conditions for this software")) Application.Run(new Form1()); else Application.Run(new License());
        }
    }
}
