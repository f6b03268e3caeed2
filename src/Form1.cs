/*
 * Hosts one page at a time (home, extractor, converter or lyrics) inside the bottom panel,
 * swapping pages on tab and menu clicks and disposing the pages it replaces. Until a server check
 * has succeeded, every page switch first calls CheckForUpdates. That method downloads remote
 * version lists, may replace the updater and restart, compares program and library versions, and
 * returns false on any exception. Two flags are shared across handlers: networkUp records a
 * successful check, and updateColors records that an update was found. Each page gets a
 * pink-to-blue recolor when online, then a blue-to-purple pass when an update exists, in that
 * order.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Drawing;
using YoutubeExplode.Videos;
namespace DRALAVO
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Compared for exact string equality with the remote program version, and passed to Home
        /// and to the patch-notes lookup.
        /// </summary>
        string Version = "2.14.1";
        /// <summary>
        /// Consulted only when Version differs from the remote version; a mismatch here is treated
        /// as an update that needs a fresh install rather than the updater.
        /// </summary>
        string MajorVersion = "4";
        bool IsExpiremental = false;
        /// <summary>
        /// True only after a CheckForUpdates call has returned true; while false, each tab or Home
        /// click retries the check.
        /// </summary>
        bool networkUp = false;
        /// <summary>
        /// Set only by CheckForUpdates when an update is found, and nothing here sets it back, so
        /// every page built afterwards also gets the purple recolor.
        /// </summary>
        bool updateColors = false;
        Home homePage;
        ExtractorVideo extractorPage;
        MediaConverter converterPage;
        public DRALAVOCore.SongTags[] tagsList;
        LyricsPage lp;
        /// <summary>
        /// Registers this form with DRALAVOCore before the checks, so core code can reach it while
        /// the constructor is still running. Both warnings appear before the window is shown.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            DRALAVOCore.headerForm = this;
            // A DRALAVO subfolder next to the exe is taken as a sign of wrong placement; the
            // startup folder is opened in the shell before the warning.
            if (System.IO.Directory.Exists(Application.StartupPath + "\\DRALAVO"))
            {
                System.Diagnostics.Process.Start(Application.StartupPath);
                MessageBox.Show("Directory is mislocated, please move this .exe to the DRALAVO folder in the same directory or you may encounter errors.");
            }
            if (!DRALAVOCore.CoreFilesExist())
            {
                MessageBox.Show(@"Warning! Some key files could not be found, you may be unable to download videos as audio files.");
            }
        }
        public void Popup(string text)
        {
            Console.WriteLine("   >>> Popup: " + text);
            MessageBox.Show(text);
        }
        /// <summary>
        /// Embeds the lyrics page in the panel without clearing what is already there, then blocks
        /// until the page hides itself. After that it optionally writes the metadata of the first
        /// tags entry to that entry's file and shows oldForm again.
        /// </summary>
        public void InitLyricsPanel(DRALAVOCore.SongTags[] tagsList, Form oldForm, bool canChangeFileName, bool willTagInstantly, bool instantAutoLyrics)
        {
            lp = new LyricsPage(tagsList, canChangeFileName, instantAutoLyrics) { Dock = DockStyle.Fill, TopLevel = false, TopMost = true };
            lp.FormBorderStyle = FormBorderStyle.None;
            panel.Controls.Add(lp);
            lp.Show();
            // The lyrics page skips the pink-to-blue pass, so only its controls that already use
            // blue turn purple.
            if (updateColors) ColorMode(lp, Color.FromArgb(0, 125, 255), Color.FromArgb(125, 0, 255));
            while (lp.Visible) DRALAVOCore.Wait(1000);
            if (willTagInstantly)
            {
                DRALAVOCore.SetMetadata(tagsList[0].fileName, tagsList[0]);
            }
            oldForm.Show();
        }
        /// <summary>
        /// Swaps foreground colours by exact Color equality. It visits only the direct controls of
        /// this form, the top-level menu items (not dropdown entries) and the direct children of
        /// screen, so nested controls keep their colours.
        /// </summary>
        public void ColorMode(Form screen, Color fromC, Color toC)
        {
            foreach (Control control in this.Controls)
            {
                if (control.ForeColor == fromC)
                {
                    control.ForeColor = toC;
                }
            }
            foreach (ToolStripMenuItem item in menuStrip1.Items)
            {
                if (item.ForeColor == fromC)
                {
                    item.ForeColor = toC;
                }
            }
            foreach (Control control in screen.Controls)
            {
                if (control.ForeColor == fromC)
                {
                    control.ForeColor = toC;
                }
            }
            // Set unconditionally, so the nav underline takes toC even when no control matched
            // fromC.
            pnlNav.BackColor = toC;
        }
        /// <summary>
        /// Builds a fresh extractor page on every click, applies the colour passes, shows it, then
        /// disposes the other pages.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // With tab1 at 533 px wide, the underline becomes 518 px.
            pnlNav.Width = tab1.Width - 15;
            pnlNav.Top = tab1.Bottom;
            pnlNav.Left = tab1.Left;
            extractorPage = new ExtractorVideo() { Dock = DockStyle.Fill, TopLevel = false, TopMost = true };
            extractorPage.FormBorderStyle = FormBorderStyle.None;
            // If the check fails, the page keeps its pink scheme and networkUp stays false, so the
            // next click checks again.
            if (!networkUp)
            {
                if (CheckForUpdates(true, extractorPage, false))
                {
                    ColorMode(extractorPage, Color.FromArgb(255, 0, 125), Color.FromArgb(0, 125, 255));
                    networkUp = true;
                }
            }
            else
            {
                ColorMode(extractorPage, Color.FromArgb(255, 0, 125), Color.FromArgb(0, 125, 255));
            }
            ChangeScreen(extractorPage);
            if (updateColors) ColorMode(extractorPage, Color.FromArgb(0, 125, 255), Color.FromArgb(125, 0, 255));
            // Safe to dispose here because ChangeScreen has already cleared the old page from the
            // panel.
            if (homePage != null) homePage.Dispose();
            if (converterPage != null) converterPage.Dispose();
        }
        private void button2_Click(object sender, EventArgs e)
        {
            pnlNav.Width = tab2.Width;
            pnlNav.Top = tab2.Bottom;
            // Right minus Width equals tab2.Left, so the full-width underline sits under the
            // right-hand tab.
            pnlNav.Left = tab2.Right - tab2.Width;
            converterPage = new MediaConverter() { Dock = DockStyle.Fill, TopLevel = false, TopMost = true };
            converterPage.FormBorderStyle = FormBorderStyle.None;
            if (!networkUp)
            {
                if (CheckForUpdates(true, converterPage, false))
                {
                    ColorMode(converterPage, Color.FromArgb(255, 0, 125), Color.FromArgb(0, 125, 255));
                    networkUp = true;
                }
            }
            else
            {
                ColorMode(converterPage, Color.FromArgb(255, 0, 125), Color.FromArgb(0, 125, 255));
            }
            ChangeScreen(converterPage);
            if (updateColors) ColorMode(converterPage, Color.FromArgb(0, 125, 255), Color.FromArgb(125, 0, 255));
            if (homePage != null) homePage.Dispose();
            if (extractorPage != null) extractorPage.Dispose();
        }
        /// <summary>
        /// Controls.Clear only detaches the old page; disposing it is left to the callers.
        /// </summary>
        public void ChangeScreen(Form f)
        {
            panel.Controls.Clear();
            panel.Controls.Add(f);
            f.Show();
        }
        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            
        }
        /// <summary>
        /// The "runas" verb asks Windows for elevation. If the user declines or the start fails, an
        /// error box appears and the method returns normally, so callers that exit afterwards still
        /// close.
        /// </summary>
        void StartProcessAsAdmin(string exe)
        {
            System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo(exe);
            procInfo.Verb = "runas";
            try
            {
                System.Diagnostics.Process.Start(procInfo);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                MessageBox.Show("The application requires administrator privileges to run.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Strips every character in Path.GetInvalidFileNameChars, which includes control
        /// characters, so "1.2.0\r" from a CRLF remote list becomes "1.2.0".
        /// </summary>
        private static string RemoveInvalidFileNameChars(string input)
        {
            char[] invalidChars = Path.GetInvalidFileNameChars();
            return new string(input.Where(c => !invalidChars.Contains(c)).ToArray());
        }
        /// <summary>
        /// Returns "???" for a missing file; the caller then compares that value against a remote
        /// version.
        /// </summary>
        private static string GetFileVersion(string filePath)
        {
            if (File.Exists(filePath))
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(filePath);
                return versionInfo.FileVersion.ToString();
            }
            else
            {
                Console.WriteLine("File not found: " + filePath);
                return "???";
            }
        }
        /// <summary>
        /// Returns true whenever every download and comparison completes, whether or not updates
        /// exist, and false on any exception, which callers treat as offline. ShowPopup gates the
        /// update dialogs. redirect makes found updates act at once (website, updater, exit) and
        /// enables the up-to-date message.
        /// </summary>
        public bool CheckForUpdates(bool ShowPopup, Form form, bool redirect)
        {
            bool updatesFound = false;
            try
            {
                System.Net.WebClient w = new System.Net.WebClient();
                byte[] response;
                string status;

                // The server status text is stored in DRALAVOCore.status for other code to read.
                response = w.DownloadData("http://www.mediatools.example/dralavo/status.txt");
                status = System.Text.Encoding.UTF8.GetString(response);
                DRALAVOCore.status = status;

                response = w.DownloadData("http://www.mediatools.example/dralavo/installerversion.txt");
                status = System.Text.Encoding.UTF8.GetString(response);
                Console.WriteLine(status);
                // A missing updater, or one whose FileVersion differs from the remote installer
                // version, is downloaded again and the app restarts. If that download fails, the
                // app relaunches elevated and exits.
                if (!File.Exists(Application.StartupPath + "\\DRALAVOUpdater.exe") || FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\DRALAVOUpdater.exe").FileVersion != status)
                {
                    try
                    {
                        w.DownloadFile("https://www.mediatools.example/dralavo/DRALAVOUpdater.exe", Application.StartupPath + "\\DRALAVOUpdater.exe");
                        Console.WriteLine(Application.StartupPath + "\\DRALAVOUpdater.exe");
                        Application.Restart();
                    }
                    catch (Exception ex)
                    {
                        StartProcessAsAdmin(Application.StartupPath + "\\DRALAVO.exe");
                        Application.Exit();
                    }
                }

                response = w.DownloadData("http://www.mediatools.example/dralavo/exeversion.txt");
                status = System.Text.Encoding.UTF8.GetString(response);
                Console.WriteLine(status);
                // Any difference from Version, newer or older, counts as an update.
                if (status != Version)
                {
                    response = w.DownloadData("http://www.mediatools.example/dralavo/majorversion.txt");
                    string majorVersion = System.Text.Encoding.UTF8.GetString(response);
                    // A major mismatch only opens the downloads page, and only when redirect is
                    // set. A minor mismatch with redirect runs the updater elevated and exits.
                    if (majorVersion != MajorVersion)
                    {
                        updatesFound = true;
                        if(ShowPopup)
                        {
                            MessageBox.Show("A major update to version " + status + " has been found. A new installation will be needed");
                            DRALAVOCore.status = "Outdated";
                            if (redirect)
                            {
                                System.Diagnostics.Process.Start("http://mediatools.example/dralavo/home.aspx#downloads");
                            }
                        }
                        // Recolours the given form now; updateColors makes pages created later
                        // follow suit.
                        ColorMode(form, Color.FromArgb(0, 125, 255), Color.FromArgb(125, 0, 255));
                        updateColors = true;
                    }
                    else { 
                        updatesFound = true;
                        if (ShowPopup)
                        {
                            MessageBox.Show("An update to version " + status + " has been found.");
                            if (redirect)
                            {
                                Console.WriteLine(Application.StartupPath + "\\DRALAVOUpdater.exe");
                                StartProcessAsAdmin(Application.StartupPath + "\\DRALAVOUpdater.exe");
                                Application.Exit();
                            }
                        }
                        ColorMode(form, Color.FromArgb(0, 125, 255), Color.FromArgb(125, 0, 255));
                        updateColors = true;
                    }
                }

                status = System.Text.Encoding.UTF8.GetString(response);
                Console.WriteLine(status);

                response = w.DownloadData("http://www.mediatools.example/dralavo/libraryversion.txt");
                string libraryVersion = System.Text.Encoding.UTF8.GetString(response);

                response = w.DownloadData("http://www.mediatools.example/dralavo/libraries.txt");
                string libraries = System.Text.Encoding.UTF8.GetString(response);

                response = w.DownloadData("http://www.mediatools.example/dralavo/librariesversions.txt");
                string librariesVersions = System.Text.Encoding.UTF8.GetString(response);

                string path = Application.StartupPath + "\\YoutubeExplode.dll";
                string fileVer = GetFileVersion(path);
                // Prepending keeps both lists aligned by index. Entry 0 compares the local dll's
                // version with itself, except when the file is missing: the local side stays "???"
                // while the expected side loses its '?' characters, so it counts as a mismatch.
                libraries = "YoutubeExplode.dll\n" + libraries;
                librariesVersions = fileVer + "\n"+ librariesVersions;
                // RemoveEmptyEntries drops blank lines before pairing by index. If the versions
                // list has fewer lines than the files list, versions[i] throws and the method
                // returns false.
                string[] files = libraries.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                string[] versions = librariesVersions.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                bool frameworkUpdateShown = false;

                for (var i = 0; i < files.Length; i++)
                {
                    string libraryPath = Application.StartupPath + "\\" + RemoveInvalidFileNameChars(files[i]);
                    string localVersion = Regex.Replace(GetFileVersion(libraryPath), @"(\.0)+$", "");
                    if (localVersion != Regex.Replace(RemoveInvalidFileNameChars(versions[i]),@"(\.0)+$", ""))
                    {
                        Console.WriteLine("<" + files[i] + " " + localVersion + " vs " + Regex.Replace(RemoveInvalidFileNameChars(versions[i]), @"(\.0)+$", ""));
                        // The dialog appears at most once per call, while every mismatch still
                        // gets its own log entry.
                        if (!frameworkUpdateShown)
                        {
                            frameworkUpdateShown = true;
                            MessageBox.Show("Framework updates are needed.");
                        }
                        DRALAVOCore.log += Environment.NewLine + ">> UPDATE NEEDED: " + files[i] + ": " + localVersion + " != " + versions[i];
                        // With redirect, the first mismatch launches the updater, requests exit
                        // and stops the loop.
                        if (redirect)
                        {
                            Console.WriteLine("Version mismatch for " + files[i] + ": " + localVersion + " != " + versions[i]);
                            StartProcessAsAdmin(Application.StartupPath + "\\DRALAVOUpdater.exe");
                            Application.Exit();
                            break;
                        }
                    }
                }
                
                // Library mismatches do not set updatesFound, so this message depends only on the
                // program version check.
                if(!updatesFound && redirect)
                {
                    MessageBox.Show("You're up to date!");
                }
                return true;
            }
            catch { return false; }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void visitWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.mediatools.example/dralavo/home.aspx");
        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            License l = new License();
            l.Show();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            
        }

        /// <summary>
        /// Places a 57 px underline under the Home menu item, then rebuilds the home page with the
        /// same check and colour sequence as the tab handlers.
        /// </summary>
        private void homeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pnlNav.Width = 57;
            pnlNav.Location = new Point(5, 21);
            panel.Controls.Clear();
            homePage = new Home(Version,IsExpiremental) { Dock = DockStyle.Fill, TopLevel = false, TopMost = true };
            homePage.FormBorderStyle = FormBorderStyle.None;
            if (!networkUp)
            {
                if (CheckForUpdates(true, homePage, false))
                {
                    ColorMode(homePage, Color.FromArgb(255, 0, 125), Color.FromArgb(0, 125, 255));
                    networkUp = true;
                }
            }
            else
            {
                ColorMode(homePage, Color.FromArgb(255, 0, 125), Color.FromArgb(0, 125, 255));
            }
            panel.Controls.Add(homePage);
            // Patch notes are fetched only when a check has succeeded.
            if (networkUp) homePage.SetPatchNotes(DRALAVOCore.GetPatchNotes(Version));
            homePage.Show();
            if (updateColors) ColorMode(homePage, Color.FromArgb(0, 125, 255), Color.FromArgb(125, 0, 255));
            if (extractorPage != null) extractorPage.Dispose();
            if (converterPage != null) converterPage.Dispose();
        }

        private void panel_ControlAdded(object sender, ControlEventArgs e)
        {
            
        }

        private void webToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void patchNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.mediatools.example/dralavo/patch_notes.aspx");
        }

        /// <summary>
        /// Builds the first page once the window is visible. The network-availability test skips
        /// the server check when no interface is up; a failed check resets networkUp so later
        /// clicks retry.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            homePage = new Home(Version, IsExpiremental) { Dock = DockStyle.Fill, TopLevel = false, TopMost = true };
            homePage.FormBorderStyle = FormBorderStyle.None;
            networkUp = NetworkInterface.GetIsNetworkAvailable();
            if (networkUp)
            {
                if (CheckForUpdates(true, homePage, false)) ColorMode(homePage, Color.FromArgb(255, 0, 125), Color.FromArgb(0, 125, 255));
                else networkUp = false;
            }
            // Recolours the form's own tabs and menu. The home page gets its own pass after it has
            // been added to the panel.
            if (updateColors) ColorMode(this, Color.FromArgb(0, 125, 255), Color.FromArgb(125, 0, 255));
            panel.Controls.Clear();
            panel.Controls.Add(homePage);
            if (networkUp) homePage.SetPatchNotes(DRALAVOCore.GetPatchNotes(Version));
            homePage.Show();
            if (updateColors) ColorMode(homePage, Color.FromArgb(0, 125, 255), Color.FromArgb(125, 0, 255));
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("To get started with downloading a Youtube video as video or audio, click on the 'Media Extractor' tab at the top left. To convert file types, click on the 'File Conversion' tab at the top right. For more information about the DRALAVO, visit our website (Web > Visit Website). You may not use the DRALAVO if you have not accepted the license agreement (Info > EULA).");
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(@"Third-party framework files are available in the program files for the DRALAVO and may be modified if applicable under those frameworks' respective licenses.");
        }

        /// <summary>
        /// Exits whether or not elevation was granted.
        /// </summary>
        private void runUpdaterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartProcessAsAdmin(Application.StartupPath + "\\DRALAVOUpdater.exe");
            Application.Exit();
        }

        private void quickUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With redirect set, a found update acts immediately, and the result overwrites
            // networkUp.
            networkUp = CheckForUpdates(true, this, true);
            if(!networkUp)
            {
                // Turns blue back to pink, undoing the online colouring; controls already turned
                // purple keep that colour.
                ColorMode(this, Color.FromArgb(0, 125, 255), Color.FromArgb(255, 0, 125));
                MessageBox.Show("Unable to verify network status. Please confirm that your internet connection is working properly, then try again.");
            }
        }

        private void title_Click(object sender, EventArgs e)
        {
            
        }

        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the accumulated core log, including any "UPDATE NEEDED" lines written by
            // CheckForUpdates.
            MessageBox.Show(DRALAVOCore.log);
        }
    }
}
