using System;
using System.Windows.Forms;

namespace DRALAVO
{
    /// <summary>
    /// The tag editor. It shows the entries of the caller's tagsList one at a time and stores
    /// each edited entry back into that same array; after the last entry it hides itself, which
    /// lets Form1.InitLyricsPanel go on.
    /// </summary>
    public partial class LyricsPage : Form
    {
        readonly DRALAVOCore.SongTags[] tagsList;
        readonly bool instantAutoLyrics;
        int index = 0;

        public LyricsPage(DRALAVOCore.SongTags[] tagsList, bool canChangeFileName, bool instantAutoLyrics)
        {
            InitializeComponent();
            this.tagsList = tagsList;
            this.instantAutoLyrics = instantAutoLyrics;
            fileNameBox.ReadOnly = !canChangeFileName;
        }

        private void LyricsPage_Load(object sender, EventArgs e)
        {
            ShowEntry();
        }

        void ShowEntry()
        {
            DRALAVOCore.SongTags tags = tagsList[index];
            entryLabel.Text = "Entry " + (index + 1) + " of " + tagsList.Length;
            fileNameBox.Text = tags.fileName;
            titleBox.Text = tags.title;
            artistBox.Text = tags.artist;
            albumBox.Text = tags.album;
            yearBox.Text = tags.year;
            lyricsBox.Text = tags.lyrics;
            if (instantAutoLyrics) FindLyrics();
        }

        void FindLyrics()
        {
            // Only the on-disk cache path exists, and it runs when LowMemoryMode is true.
            string[] details = DRALAVOCore.getLyrics(titleBox.Text, artistBox.Text, true, true, this);
            if (details == null) return;
            lyricsBox.Text = details[0];
            albumBox.Text = details[1];
            yearBox.Text = details[2];
        }

        /// <summary>
        /// Called by DRALAVOCore.getLyrics when the match was found with artist and title the
        /// other way round.
        /// </summary>
        public void SwapArtistAndTitle()
        {
            string title = titleBox.Text;
            titleBox.Text = artistBox.Text;
            artistBox.Text = title;
        }

        private void findLyrics_Click(object sender, EventArgs e)
        {
            FindLyrics();
        }

        private void next_Click(object sender, EventArgs e)
        {
            tagsList[index] = new DRALAVOCore.SongTags(fileNameBox.Text, titleBox.Text, artistBox.Text, albumBox.Text, lyricsBox.Text, yearBox.Text);
            index++;
            if (index < tagsList.Length) ShowEntry();
            else Hide();
        }
    }
}
