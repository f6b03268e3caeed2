/*
 * Works the program's WinForms windows from the UI thread. Tests queue dialog answers before
 * clicking the button that opens a dialog, and a single shared timer then answers file and folder
 * dialogs in queue order and closes every message box, recording its text. Timers tick only while
 * messages are pumped, either by a modal dialog's own loop or by Until calling DoEvents. The
 * answer queue, Messages, the timer and the process's current directory are shared static state,
 * which is why the assembly turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRALAVO.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: clicks its buttons and answers the dialogs
    /// and message boxes it opens, in the order given.
    /// </summary>
    static class UI
    {
        /// <summary>
        /// Paths waiting for the next file, save or folder dialogs, taken oldest first.
        /// </summary>
        static readonly Queue<string> answers = new Queue<string>();
        /// <summary>
        /// The text of every message box the responder closed. Tests clear it in their setup.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Created by the first Answer call and never stopped, so it keeps answering for every
        /// later test.
        /// </summary>
        static Timer timer;

        /// <summary>
        /// Resolves a path five directories above the startup folder.
        /// </summary>
        public static string Repo(string path) => Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../../..", path));

        /// <summary>Replaces a page of the web stand-in (null: back to the shipped one).</summary>
        public static void WebPage(string hostAndPath, string content)
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("DRALAVO_WEB_DATA"), hostAndPath);
            // Creates the host and path folders before writing. With null, the file is deleted so
            // that test's override goes away.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            if (content == null) File.Delete(file); else File.WriteAllText(file, content);
        }

        public static Form1 MainWindow()
        {
            // Reuses the open main window, and otherwise shows a new Form1 and returns whatever
            // headerForm then holds.
            if (DRALAVOCore.headerForm == null || DRALAVOCore.headerForm.IsDisposed) new Form1().Show();
            return DRALAVOCore.headerForm;
        }

        public static string Temp(string name)
        {
            // Six hex digits of a new GUID keep folders apart between calls, e.g. Temp("video")
            // gives something like dralavo-tests/video-3f9a1c. The folders are not removed
            // afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "dralavo-tests", name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>File and save dialogs get the path typed in; folder dialogs open at the
        /// current directory, which is set to the answer.</summary>
        public static void Answer(params string[] paths)
        {
            foreach (var p in paths) answers.Enqueue(p);
            // Even with no paths given, this points the current directory at the head of the queue
            // and makes sure the timer is running.
            OpenFoldersAtNextAnswer();
            if (timer != null) return;
            timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) => Respond();
            timer.Start();
        }

        static void OpenFoldersAtNextAnswer()
        {
            // Only peeks at the head. The answer stays queued until Respond hands it to the folder
            // dialog that opens there.
            if (answers.Count > 0 && Directory.Exists(answers.Peek())) Environment.CurrentDirectory = answers.Peek();
        }

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        static void Respond()
        {
            // The list is copied because closing forms changes OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                string type = f.GetType().Name;
                if (type == "MessageBoxForm")
                {
                    // The message text is read from a private field by reflection, falling back to
                    // the window caption when the field is missing.
                    var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add((string)field?.GetValue(f) ?? f.Text);
                    f.DialogResult = DialogResult.OK;
                    f.Close();
                }
                else if (type.Contains("DialogForm") && answers.Count > 0)
                {
                    string answer = answers.Dequeue();
                    var combo = All(f).OfType<ComboBox>().FirstOrDefault(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown);
                    // A visible editable combo box holds the typed path, except in dialogs with a
                    // tree view, which pick the current directory instead.
                    if (combo != null && !All(f).OfType<TreeView>().Any()) combo.Text = answer;
                    // Mnemonic ampersands are stripped before matching the button text. First
                    // throws if no Open, Save or OK button exists.
                    var ok = All(f).OfType<Button>().First(b => new[] { "Open", "Save", "OK" }.Contains(b.Text.Replace("&", "")));
                    ok.PerformClick();
                    OpenFoldersAtNextAnswer();
                }
            }
        }

        /// <summary>Runs the action once, as soon as the condition holds (while a button's own
        /// loop runs).</summary>
        public static void When(Func<bool> condition, Action action)
        {
            var t = new Timer { Interval = 200 };
            // The timer stops before the action runs, so the action fires once even if it blocks
            // or pumps messages. The condition is polled every 200 ms with no time limit.
            t.Tick += (s, e) => { if (condition()) { t.Stop(); action(); } };
            t.Start();
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            // Looks up a private instance field by name, not Control.Name. An unknown name makes
            // GetField return null and the next call throw.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Until(Func<bool> done, int seconds = 60)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                // DoEvents lets the responder and When timers tick while this thread waits, and
                // the 20 ms sleep keeps the loop from spinning.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public static string Ffmpeg(string args)
        {
            // Runs ffmpeg from PATH and overwrites any existing output. The exit code is not
            // checked, and the arguments are returned as given.
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ffmpeg", "-nostdin -y -loglevel error " + args) { UseShellExecute = false });
            p.WaitForExit();
            return args;
        }
    }
}
