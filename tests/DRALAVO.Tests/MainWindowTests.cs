/*
 * Starts the program through its private static Main and checks which window appears, depending on
 * whether the licence file exists. It also checks the home panel's version, server status and
 * patch notes, and CheckForUpdates against served files. Pages are swapped in with UI.WebPage and
 * always reset in finally, so later tests see the usual content.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DRALAVO.Tests
{
    public class MainWindowTests
    {
        static Form StartForm()
        {
            // Main is called on this thread, so a timer ticking every 500 ms closes the first
            // License or Form1 it sees. The form seen last is returned once Main returns.
            Form shown = null;
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is License || f is Form1);
                shown?.Close();
            };
            timer.Start();
            typeof(Form1).Assembly.GetType("DRALAVO.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            timer.Stop();
            return shown;
        }

        [Fact]
        public void TheMainWindowOpensOnlyAfterTheEulaIsAgreedTo()
        {
            // Without the agreement file, the start must show the licence window instead of the
            // main one.
            File.Delete(Application.UserAppDataPath + "\\licenseAgreement.txt");
            Assert.IsType<License>(StartForm());
            UI.MainWindow();
            var license = new License();
            license.Show();
            // Agreeing must dispose the licence window, and the next start then opens Form1.
            UI.Click(license, "agree");
            Assert.True(license.IsDisposed);
            Assert.IsType<Form1>(StartForm());
        }

        [Fact]
        public void HomeShowsTheVersionTheServerStatusAndThisVersionsPatchNotes()
        {
            var main = new Form1();
            main.Show();
            var panel = UI.Get<Panel>(main, "panel");
            // The Home control is only added to the panel some time after the window shows, so the
            // test polls for it.
            UI.Until(() => panel.Controls.OfType<Home>().Any());
            var home = panel.Controls.OfType<Home>().First();
            Assert.Contains("2.14.1", UI.Get<Label>(home, "versionLabel").Text);
            Assert.Contains(File.ReadAllText(UI.Repo("stubs/web/www.mediatools.example/dralavo/status.txt")), UI.Get<Label>(home, "statusLabel").Text);
            Assert.StartsWith("2.14.1: ", UI.Get<Label>(home, "patchNotes").Text);
            main.Close();
        }

        [Fact]
        public void CheckForUpdatesReadsTheServerStatusAndReportsANewerVersion()
        {
            var main = UI.MainWindow();
            // The status is set to a known value first, so the equality check shows that
            // CheckForUpdates read the served status file.
            DRALAVOCore.status = "Unknown";
            UI.Messages.Clear();
            Assert.True(main.CheckForUpdates(true, main, false));
            Assert.Equal(File.ReadAllText(UI.Repo("stubs/web/www.mediatools.example/dralavo/status.txt")), DRALAVOCore.status);
            Assert.Empty(UI.Messages);
            UI.WebPage("www.mediatools.example/dralavo/exeversion.txt", "2.14.12");
            try
            {
                // The responder must be running to close the update message box and record its
                // text.
                UI.Answer();
                Assert.True(main.CheckForUpdates(true, main, false));
                Assert.Contains("An update to version 2.14.12 has been found.", UI.Messages);
            }
            finally { UI.WebPage("www.mediatools.example/dralavo/exeversion.txt", null); }
        }
    
        [Fact]
        public void PatchNotesAreThoseOfThisVersionEvenBelowANewerOne()
        {
            // The served page is replaced by one whose top entry is a newer version. The notes
            // returned must still start with this version's entry.
            UI.WebPage("www.patchnotes.example/dralavo/patch_notes.aspx", File.ReadAllText(UI.Repo("stubs/web-update/www.patchnotes.example/dralavo/patch_notes.aspx")));
            try
            {
                Assert.StartsWith("2.14.1: ", DRALAVOCore.GetPatchNotes("2.14.1"));
            }
            finally { UI.WebPage("www.patchnotes.example/dralavo/patch_notes.aspx", null); }
        }
    }
}
