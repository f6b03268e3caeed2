/*
 * Drives the video extractor window end to end: each test types a link or search term into the
 * input box, queues the save path or folder the dialogs will be given, clicks a download, preview
 * or list button, and polls the result label. It then checks the saved file with ffprobe or
 * TagLib. xUnit builds a new instance for each test, so the constructor opens a fresh extractor,
 * and Dispose closes it. Tag editor pages that open during a button's handler are answered by
 * UI.When actions, which are registered before the click.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRALAVO.Tests
{
    public class ExtractorTests : System.IDisposable
    {
        readonly ExtractorVideo extractor;

        /// <summary>
        /// Showing the main window and calling UI.Answer with no paths starts the dialog responder.
        /// Clearing Messages keeps message boxes from earlier tests out of this test's assertions.
        /// </summary>
        public ExtractorTests()
        {
            extractor = new ExtractorVideo();
            extractor.Show();
            UI.MainWindow();
            UI.Answer();
            UI.Messages.Clear();
        }

        public void Dispose() => extractor.Close();

        /// <summary>
        /// Reads the private "result" label, whose text the tests poll to see when a button's work
        /// has finished.
        /// </summary>
        string Result => UI.Get<Label>(extractor, "result").Text;

        static string Probe(string file)
        {
            // Runs ffprobe from PATH and prints one CSV line for each stream's codec type, then
            // the container's format names. A name list with commas is quoted, so an mp4 with
            // video and audio gives "video audio \"mov,mp4,m4a,3gp,3g2,mj2\"" once the newlines
            // become spaces.
            var p = Process.Start(new ProcessStartInfo("ffprobe", "-v error -show_entries format=format_name:stream=codec_type -of csv=p=0 \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Replace("\n", " ").Trim();
        }

        void Download(string input, string button, string file)
        {
            UI.Get<TextBox>(extractor, "input").Text = input;
            UI.Answer(file);
            UI.Click(extractor, button);
            // The wait also stops on any message box, and the assertion that follows turns an
            // error popup into a failure showing its text, rather than a 60-second timeout.
            UI.Until(() => Result == "Video successfully downloaded!" || UI.Messages.Any());
            Assert.Empty(UI.Messages);
        }

        [Fact]
        public void DownloadAsVideoFromALinkSavesAPlayableMp4()
        {
            string file = Path.Combine(UI.Temp("video"), "clip.mp4");
            Download("https://www.youtube.com/watch?v=LgPaperLan1", "downloadVideoButton", file);
            Assert.Equal("video audio \"mov,mp4,m4a,3gp,3g2,mj2\"", Probe(file));
        }

        [Fact]
        public void DownloadAsVideoFromASearchTermSavedAsAviIsAnAviFile()
        {
            // The save path's .avi extension is the only thing that selects the container, so
            // ffprobe must report avi rather than mp4.
            string file = Path.Combine(UI.Temp("video"), "clip.avi");
            Download("running late", "downloadVideoButton", file);
            Assert.Equal("video audio avi", Probe(file));
        }

        /// <summary>
        /// Returns the first visible tag editor page, or null while none is open.
        /// </summary>
        static LyricsPage Page() => Application.OpenForms.OfType<LyricsPage>().FirstOrDefault(p => p.Visible);

        [Fact]
        public void DownloadAsAudioTagsTheMp3WithWhatTheTagEditorLookedUp()
        {
            string file = Path.Combine(UI.Temp("audio"), "song.mp3");
            string shown = null;
            // This is registered before the click because the page opens inside the button's
            // handler. A filled year box shows that the lookup has finished, and only then are the
            // title and artist captured and the page moved on.
            UI.When(() => Page() != null && UI.Get<TextBox>(Page(), "yearBox").Text != "", () =>
            {
                shown = UI.Get<TextBox>(Page(), "titleBox").Text + "|" + UI.Get<TextBox>(Page(), "artistBox").Text;
                UI.Click(Page(), "next");
            });
            UI.Get<TextBox>(extractor, "input").Text = "https://www.youtube.com/watch?v=LgPaperLan1";
            UI.Answer(file);
            UI.Click(extractor, "downloadAudioButton");
            UI.Until(() => Result == "QuickTag completed!");
            Assert.Equal("Paper Lanterns|Lumen Grey", shown);
            Assert.Equal("audio mp3", Probe(file));
            var tag = TagLib.File.Create(file).Tag;
            // TagLib's Year is a uint, and a boxed int would not equal it, hence 2019u.
            Assert.Equal(new object[] { "Paper Lanterns", "Lumen Grey", "Glass Harbor", 2019u }, new object[] { tag.Title, tag.FirstPerformer, tag.Album, tag.Year });
            // Carriage returns are stripped so the check does not depend on the line endings
            // stored in the tag.
            Assert.StartsWith("\nWe folded the evening", tag.Lyrics.Replace("\r", ""));
        }

        [Fact]
        public void PreviewThenDownloadPreviewSavesThePreviewedVideo()
        {
            // Before any preview exists, downloading the preview must give an error popup rather
            // than a file.
            UI.Answer(Path.Combine(UI.Temp("nopreview"), "none.mp4"));
            UI.Click(extractor, "downloadPreviewButton");
            UI.Until(() => UI.Messages.Any());
            Assert.StartsWith("Error while trying to download a preview as video", UI.Messages[0]);
            UI.Get<TextBox>(extractor, "input").Text = "hollow sky";
            UI.Click(extractor, "previewVideoButton");
            UI.Until(() => Result == "Video preview successful!");
            // The preview is written to samplevideo.mp4 under the user app data path, and the
            // later download copies it out from there.
            Assert.True(File.Exists(Application.UserAppDataPath + "/samplevideo.mp4"));
            string file = Path.Combine(UI.Temp("preview"), "Hollow Sky.mp4");
            UI.Answer(file);
            UI.Click(extractor, "downloadPreviewButton");
            // The label keeps its preview text after the download, so waiting also needs the file
            // to exist.
            UI.Until(() => File.Exists(file) && Result == "Video preview successful!");
            Assert.Equal("video audio \"mov,mp4,m4a,3gp,3g2,mj2\"", Probe(file));
        }

        [Fact]
        public void ListModeAddsASearchResultAndEveryVideoOfAPlaylist()
        {
            // The mode switch hides the single-video preview button and brings up the list
            // controls.
            UI.Click(extractor, "modeSwitch");
            Assert.False(UI.Get<Button>(extractor, "previewVideoButton").Visible);
            var input = UI.Get<TextBox>(extractor, "input");
            input.Text = "static bloom";
            UI.Click(extractor, "addList");
            input.Text = "https://www.youtube.com/playlist?list=PLdralavoEvening01";
            UI.Click(extractor, "addList");
            // A search term adds one watch link and a playlist adds each of its videos in order.
            // Items are compared by video id once the link prefix is stripped.
            Assert.Equal(new[] { "NlStaticBlm", "LgPaperLan1", "MfHollowSky", "PoLumenLive" },
                UI.Get<ListBox>(extractor, "list").Items.Cast<string>().Select(i => i.Replace("https://www.youtube.com/watch?v=", "")));
        }

        [Fact]
        public void DownloadAllReportsAnItemThatCouldNotBePreloadedAndGoesOn()
        {
            UI.Click(extractor, "modeSwitch");
            // Items are put straight into the list, skipping addList, so the unresolvable first id
            // is only met during the download.
            UI.Get<ListBox>(extractor, "list").Items.AddRange(new object[] { "https://www.youtube.com/watch?v=NoSuchVid00", "https://www.youtube.com/watch?v=MfHollowSky" });
            string folder = UI.Temp("skip");
            UI.Answer(folder);
            UI.Click(extractor, "downloadVideoListButton");
            UI.Until(() => Result.StartsWith("Successfully downloaded all"));
            // Exactly one error message is expected, for the bad item, and the next item is still
            // saved under "artist - title".
            Assert.StartsWith("Error while downloading https://www.youtube.com/watch?v=NoSuchVid00: ", Assert.Single(UI.Messages));
            Assert.True(File.Exists(Path.Combine(folder, "Marrow, Finch - Hollow Sky.mp4")));
        }

        [Fact]
        public void DownloadAllAsAudioTagsEveryFileUnderTheNameLeftInTheTagEditor()
        {
            UI.Click(extractor, "modeSwitch");
            var list = UI.Get<ListBox>(extractor, "list");
            list.Items.AddRange(new object[] { "https://www.youtube.com/watch?v=MfHollowSky", "https://www.youtube.com/watch?v=PoLumenLive" });
            string folder = UI.Temp("all");
            int pages = 0;
            System.Action next = null;
            // Each When arms one page, and the action re-arms it until two pages are handled.
            // Trace: on the first page, pages++ == 0 holds and pages becomes 1, so the page is
            // renamed and gets "Album 1". The second page gets "Album 2", and since pages < 2 now
            // fails, no third When is armed.
            next = () => UI.When(() => Page() != null, () =>
            {
                if (pages++ == 0) UI.Get<TextBox>(Page(), "fileNameBox").Text = Path.Combine(folder, "renamed.mp3");
                UI.Get<TextBox>(Page(), "albumBox").Text = "Album " + pages;
                UI.Click(Page(), "next");
                if (pages < 2) next();
            });
            next();
            UI.Answer(folder);
            UI.Click(extractor, "downloadAudioListButton");
            UI.Until(() => Result.StartsWith("Successfully downloaded all"));
            var first = TagLib.File.Create(Path.Combine(folder, "renamed.mp3")).Tag;
            // The second page's file name was left alone, so its default "artist - title" name,
            // braces included, must be kept.
            var second = TagLib.File.Create(Path.Combine(folder, "Pale Orchard - Lumen {Live}.mp3")).Tag;
            Assert.Equal(new[] { "Hollow Sky", "Marrow, Finch", "Album 1", "Lumen {Live}", "Pale Orchard", "Album 2" },
                new[] { first.Title, first.FirstPerformer, first.Album, second.Title, second.FirstPerformer, second.Album });
        }
    }
}
