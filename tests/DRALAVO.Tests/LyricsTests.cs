/*
 * Checks the lyrics lookup and the tag editor. getLyrics returns lyrics, album and year as three
 * strings, and is called directly for songs found on the artist's page, found only by link, or not
 * found at all. Every test starts with the lyrics cache deleted, so any cache hit comes from pages
 * fetched earlier in the same test. The later tests make one-second mp3 files, list them in the
 * media converter through its file dialog, and check the tags that manual or smart tagging writes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRALAVO.Tests
{
    public class LyricsTests
    {
        /// <summary>
        /// The expected lyrics keep their leading and trailing newline.
        /// </summary>
        const string PaperLanterns = "\nWe folded the evening into paper lanterns\nand let the river carry what we could not say\nevery light a little promise drifting home\n";

        public LyricsTests()
        {
            // LyricsContent sits beside the app data folder. Removing it makes the second lookup
            // in the cache test prove that it read a page cached by the first.
            string cache = Directory.GetParent(Application.UserAppDataPath) + "/LyricsContent";
            if (Directory.Exists(cache)) Directory.Delete(cache, true);
            UI.MainWindow();
            UI.Answer();
            UI.Messages.Clear();
        }

        static string Mp3(string name)
        {
            string file = Path.Combine(UI.Temp("tags"), name + ".mp3");
            // Encodes a one-second sine tone to name.mp3 in a fresh folder. The name is in "artist
            // - title" form for the taggers to split.
            UI.Ffmpeg("-f lavfi -i sine=d=1 \"" + file + "\"");
            return file;
        }

        static MediaConverter Listing(string file)
        {
            // Lists the file through the converter's add dialog, which the queued answer fills in.
            var converter = new MediaConverter();
            converter.Show();
            UI.Answer(file);
            UI.Click(converter, "addList");
            return converter;
        }

        [Fact]
        public void ASongComesBackWithItsOwnLyricsAlbumAndYearAndTheSecondLookupReadsTheCache()
        {
            // The tests that expect the not-found popup pass true as the last argument, and the
            // others pass false.
            Assert.Equal(new[] { PaperLanterns, "Glass Harbor", "2019" }, DRALAVOCore.getLyrics("Paper Lanterns", "Lumen Grey", true, false));
            // The artist's page is replaced after the first lookup, so the second song's lyrics
            // and album can only come from the cache. The finally block restores the served page.
            UI.WebPage("www.azlyrics.com/l/lumengrey.html", "gone");
            try
            {
                Assert.Equal(new[] { "\nRun before the streetlights learn our names\nrun before the morning asks us why\n", "Glass Harbor", "2019" }, DRALAVOCore.getLyrics("Run", "Lumen Grey", true, false));
            }
            finally { UI.WebPage("www.azlyrics.com/l/lumengrey.html", null); }
        }

        [Fact]
        public void TheSameSongTypedInAnotherCaseFindsItsAlbum()
        {
            Assert.Equal(new[] { PaperLanterns, "Glass Harbor", "2019" }, DRALAVOCore.getLyrics("PAPER LANTERNS", "Lumen Grey", true, false));
        }

        [Fact]
        public void ASongMissingFromTheArtistsPageGivesThePopupAndNoLyrics()
        {
            // A miss gives three empty strings rather than null, along with the popup.
            Assert.Equal(new[] { "", "", "" }, DRALAVOCore.getLyrics("Unwritten Song", "Lumen Grey", true, true));
            Assert.Contains(UI.Messages, m => m.Contains("the song could not be found"));
        }

        [Fact]
        public void LyricsFoundOnlyByTheirLinkComeBackWithoutAnAlbum()
        {
            // Lyrics reached only through their link carry no album or year, so both come back
            // empty.
            Assert.Equal(new[] { "\nSalt on the window, cedar in the fire\nwe kept the winter out with borrowed songs\n", "", "" }, DRALAVOCore.getLyrics("Salt Cedar", "Lumen Grey", true, false));
        }

        [Fact]
        public void ASongUnderOtherSongsComesBackWithItsLyricsAndNoAlbum()
        {
            string[] details = DRALAVOCore.getLyrics("Winter Arcade", "Lumen Grey", true, false);
            // Only the lyrics and the album are checked, and the year is left unasserted.
            Assert.Equal(new[] { "\nCoins for the winter arcade\nwe played until the lights went out\n", "" }, details.Take(2));
        }

        [Fact]
        public void ASongWhoseNameIsInTheArtistsNameGetsItsOwnLyricsLink()
        {
            Assert.Equal(new[] { "\nGrey is the colour the harbor keeps\nwhen every lantern has gone out\n", "Northbound", "2021" }, DRALAVOCore.getLyrics("Grey", "Lumen Grey", true, false));
        }

        [Fact]
        public void AnArtistNotFoundFallsBackToThePageCachedUnderTheTitle()
        {
            // The first lookup is made only for what it caches. The second swaps the artist text
            // into the title and uses an unknown artist, and must still end in empty results and
            // the popup.
            DRALAVOCore.getLyrics("Paper Lanterns", "Lumen Grey, Guest", true, false);
            Assert.Equal(new[] { "", "", "" }, DRALAVOCore.getLyrics("Lumen Grey, Guest", "Lost Band", true, true));
            Assert.Contains(UI.Messages, m => m.Contains("the song could not be found"));
        }

        [Fact]
        public void ALookupFromTheTagEditorFillsLyricsAlbumAndYear()
        {
            // The one song starts with empty album, year and lyrics, so every value checked after
            // findLyrics was filled in by the lookup.
            var page = new LyricsPage(new[] { new DRALAVOCore.SongTags("x.mp3", "Hollow Sky", "Marrow, Finch", "", "", "") }, false, false);
            page.Show();
            UI.Click(page, "findLyrics");
            Assert.Contains("Under a hollow sky we counted every star", UI.Get<TextBox>(page, "lyricsBox").Text);
            Assert.Equal("Quiet Engines", UI.Get<TextBox>(page, "albumBox").Text);
            Assert.Equal("2018", UI.Get<TextBox>(page, "yearBox").Text);
            page.Close();
        }

        [Fact]
        public void ManualTagWritesWhatWasTypedIntoTheFile()
        {
            string file = Mp3("Someone - Something");
            var converter = Listing(file);
            // This is registered before manualTag is clicked because the editor opens inside that
            // handler. The artist box is filled from the part of the file name before " - ".
            UI.When(() => Application.OpenForms.OfType<LyricsPage>().Any(p => p.Visible), () =>
            {
                var page = Application.OpenForms.OfType<LyricsPage>().First(p => p.Visible);
                Assert.Equal("Someone", UI.Get<TextBox>(page, "artistBox").Text);
                UI.Get<TextBox>(page, "titleBox").Text = "Typed Title";
                UI.Get<TextBox>(page, "albumBox").Text = "Typed Album";
                UI.Get<TextBox>(page, "yearBox").Text = "1999";
                UI.Get<TextBox>(page, "lyricsBox").Text = "typed lyrics";
                UI.Click(page, "next");
            });
            UI.Click(converter, "manualTag");
            var tag = TagLib.File.Create(file).Tag;
            Assert.Equal(new object[] { "Typed Title", "Someone", "Typed Album", 1999u, "typed lyrics" }, new object[] { tag.Title, tag.FirstPerformer, tag.Album, tag.Year, tag.Lyrics });
            converter.Close();
        }

        [Fact]
        public void SmartTagWritesTitleArtistYearAndLyricsFromTheFileName()
        {
            string file = Mp3("Lumen Grey - Paper Lanterns");
            var converter = Listing(file);
            UI.Click(converter, "smartTag");
            var tag = TagLib.File.Create(file).Tag;
            // Smart tagging stores the current year as the year, read back as a uint.
            Assert.Equal(new object[] { "Paper Lanterns", "Lumen Grey", (uint)System.DateTime.Now.Year }, new object[] { tag.Title, tag.FirstPerformer, tag.Year });
            // Here the lyrics are expected to begin at their first word, with no leading newline.
            Assert.StartsWith("We folded the evening into paper lanterns", tag.Lyrics);
            converter.Close();
        }

        [Fact]
        public void TitlesSplitAtTheSpacedDashAndSmartTagGoesOnPastADashAtTheEdge()
        {
            // FixVideoTitleArtist gives the title first and then the artist. It splits at the
            // spaced dash only, so the hyphen inside the artist name stays.
            Assert.Equal(new[] { "Evensong", "Half-Light Choir" }, DRALAVOCore.FixVideoTitleArtist("Half-Light Choir - Evensong", ""));
            // The first listed file has a dash at its end and keeps "Encore-" as its title, while
            // the second, listed after it, must still be tagged.
            string edge = Mp3("Encore-"), hyphenated = Mp3("Half-Light Choir - Evensong");
            var converter = Listing(edge);
            UI.Answer(hyphenated);
            UI.Click(converter, "addList");
            UI.Click(converter, "smartTag");
            var tag = TagLib.File.Create(hyphenated).Tag;
            Assert.Equal(new[] { "Evensong", "Half-Light Choir" }, new[] { tag.Title, tag.FirstPerformer });
            Assert.Equal("Encore-", TagLib.File.Create(edge).Tag.Title);
            converter.Close();
        }
    }
}
