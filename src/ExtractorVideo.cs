/*
 * Runs a borderless Windows Forms window that resolves a link, search term or playlist page to
 * YouTube watch links and downloads their streams through YoutubeExplode. A mode button switches
 * between single-item controls (preview, download preview, download as video or audio) and list
 * controls (add to list, remove, download all to a folder). Each download reads the stream
 * manifest and picks the best stream in the wanted container. If none exists, it downloads another
 * container to a temporary file under the user app-data folder and calls DRALAVOCore.ConvertMedia.
 * Audio downloads pass song tags to DRALAVOCore.headerForm; list mode keeps them in the shared
 * headerForm.tagsList from preload until the metadata is written.
 */
using AngleSharp.Common;
using AngleSharp.Html;
using AngleSharp.Text;
using AxWMPLib;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using YoutubeExplode;
using YoutubeExplode.Common;
using YoutubeExplode.Converter;
using YoutubeExplode.Exceptions;
using YoutubeExplode.Search;
using YoutubeExplode.Videos;
using YoutubeExplode.Videos.Streams;
using DialogResult = System.Windows.Forms.DialogResult;

namespace DRALAVO {
    public class ExtractorVideo : Form {
        /// <summary>
        /// Filled by previewVideoButton_Click with the video title and the muxed and audio streams
        /// chosen for the preview. DownloadPreview reads it, and input_TextChanged resets it.
        /// </summary>
        DRALAVOCore.StreamDetails previewDetails;
        AxWindowsMediaPlayer videoPlayer;
        TextBox input;
        Label result;
        ContextMenuStrip resultContext;
        ToolStripMenuItem readResultToolStripMenuItem;
        Button downloadVideoButton;
        Button downloadAudioButton;
        Button modeSwitch;
        ListBox list;
        Button addList;
        Button removeList;
        Button downloadVideoListButton;
        Button downloadAudioListButton;
        Button previewVideoButton;
        Button downloadPreviewButton;
        ToolStripMenuItem openResult;
        /// <summary>
        /// Order matters: the first entry becomes the save dialog's default extension, and the
        /// filters are listed in this order.
        /// </summary>
        string[] audioExtensions = new string[] { ".mp3", ".m4a", ".wav", ".wma", ".aac" };
        string[] videoExtensions = new string[] { ".mp4", ".mov", ".wmv", ".avi" };
        private IContainer components = null;

        public ExtractorVideo() {
            InitializeComponent();
        }

        /// <summary>
        /// Update forces the label to repaint at once, so each status step shows while the UI
        /// thread is still busy inside a long handler. The same text is echoed to the console.
        /// </summary>
        public void Res(string Result) {
            result.Text = Result;
            result.Update();
            Console.WriteLine("   < DRALAVO OUTPUT: " + Result + " >");
        }
        /// <summary>
        /// Hides this form and hands a single tag set to InitLyricsPanel with this form as the
        /// owner. The completion message is written as soon as InitLyricsPanel returns.
        /// </summary>
        private void SetDefaultTags(DRALAVOCore.SongTags tag) {
            Res("Awaiting QuickTag input...");
            Hide();
            DRALAVOCore.headerForm.InitLyricsPanel(new DRALAVOCore.SongTags[] { tag }, this, false, true, true);
            Res("QuickTag completed!");
        }
        /// <summary>
        /// Same as the single-tag overload but for a whole list, with a different set of flags
        /// passed to InitLyricsPanel.
        /// </summary>
        private void SetDefaultTags(DRALAVOCore.SongTags[] tagsList) {
            Res("Awaiting QuickTag input...");
            Hide();
            DRALAVOCore.headerForm.InitLyricsPanel(tagsList, this, true, false, false);
            Res("QuickTag completed!");
        }
        /// <summary>
        /// Picks the streams that DownloadPreview later saves, using fixed quality names. "Lowest"
        /// sorts the mp4 muxed streams by VideoQuality ascending and takes the first. For audio it
        /// sorts the mp3 audio-only streams by size and takes the smallest, or null when there are
        /// none. The other names pick by highest bitrate or highest video quality.
        /// </summary>
        private void PreparePreviewForSettings(StreamManifest streamManifest) {
            string videoQuality = "Lowest";
            string audioQuality = "Lowest";

            if (videoQuality == "Lowest") {
                previewDetails.muxedStreamInfo = streamManifest
                    .GetMuxedStreams()
                    .Where(v => v.Container.ToString().Equals("mp4"))
                    .OrderBy(v => v.VideoQuality)
                    .GetItemByIndex(0)
                    ;
            }
            else if (videoQuality == "Best Bitrate") {
                previewDetails.muxedStreamInfo = streamManifest.GetMuxedStreams()
                    .Where(v => v.Container.ToString().Equals("mp4"))
                    .GetWithHighestBitrate()
                    ;
            }
            else if (videoQuality == "Best Quality") {
                previewDetails.muxedStreamInfo = streamManifest
                    .GetMuxedStreams()
                    .Where(v => v.Container.ToString().Equals("mp4"))
                    .GetWithHighestVideoQuality()
                    ;
            }

            if (audioQuality == "Lowest") {
                previewDetails.audioStreamInfo = streamManifest
                    .GetAudioOnlyStreams()
                    .Where(v => v.Container.ToString().Equals("mp3"))
                    .OrderBy(v => v.Size)
                    .FirstOrDefault();
            }
            else if (audioQuality == "Highest") {
                previewDetails.audioStreamInfo = streamManifest
                    .GetAudioOnlyStreams()
                    .Where(v => v.Container.ToString().Equals("mp3"))
                    .GetWithHighestBitrate()
                    ;
            }
        }
        /// <summary>
        /// Saves the muxed stream that the last preview chose, defaulting the file name to the
        /// preview title, then plays the saved file. Cancelling the dialog does nothing, and any
        /// exception is shown in a message box instead of being thrown from this async void method.
        /// </summary>
        private async void DownloadPreview() {
            try {
                Res("Downloading preview as video...");

                var youtube = new YoutubeClient();
                var dialog = new CommonSaveFileDialog { DefaultFileName = previewDetails.videoTitle, AddToMostRecentlyUsedList = true, AlwaysAppendDefaultExtension = false, DefaultExtension = ".mp4" };
                dialog.Filters.Add(new CommonFileDialogFilter("MP4 video", ".mp4"));

                if (dialog.ShowDialog() == CommonFileDialogResult.Ok) {
                    Console.WriteLine(dialog.FileName);

                    Stream stream = await youtube.Videos.Streams.GetAsync(previewDetails.muxedStreamInfo);
                    stream.Dispose();
                    await youtube.Videos.Streams.DownloadAsync(previewDetails.muxedStreamInfo, dialog.FileName);
                    videoPlayer.URL = dialog.FileName;
                    Res("Video preview successful!");
                }
            }
            catch (Exception ex) {
                MessageBox.Show("Error while trying to download a preview as video: " + ex.ToString());
            }
        }
        /// <summary>
        /// downloadType must be "video" or "audio". Any other value leaves extensions null, so
        /// extensions[0] throws and the outer catch reports it. Flow: resolve the input to a link,
        /// load the video, ask for a target path, pick a stream by the chosen extension, download
        /// it, convert if needed, tag audio, then play the result.
        /// </summary>
        private async void DownloadMediaAs(string downloadType) {
            try {
                var youtube = new YoutubeClient();

                // Writing the resolved link back into the textbox matters because every later call
                // reads input.Text, not the local result.
                input.Text = await GetLinkForInputAsync(input.Text, youtube, true);

                Res("Preloading your video...");
                var video = await youtube.Videos.GetAsync(input.Text);

                string[] extensions = null;
                if (downloadType == "video") extensions = videoExtensions;
                else if (downloadType == "audio") extensions = audioExtensions;

                // The default name comes from DRALAVOCore.GetFixedVideoName using the title and
                // channel, so the user only picks a folder and a format.
                var dialog = new CommonSaveFileDialog { DefaultFileName = DRALAVOCore.GetFixedVideoName(video.Title, video.Author.ChannelTitle), AddToMostRecentlyUsedList = true, AlwaysAppendDefaultExtension = false, DefaultExtension = extensions[0] };

                // Builds one filter per extension. For example, ".mp3" with downloadType "audio"
                // gives the label ".MP3 audio".
                foreach (var e in extensions) {
                    dialog.Filters.Add(new CommonFileDialogFilter(e.ToUpper() + " " + downloadType, e));
                }

                if (dialog.ShowDialog() == CommonFileDialogResult.Ok) {
                    Res("Downloading " + video.Title + "...");

                    StreamManifest streamManifest = await youtube.Videos.Streams.GetManifestAsync(input.Text);
                    IStreamInfo streamInfo = null;
                    IStreamInfo[] streamInfos = null;
                    // Turns the chosen path into a bare container name for comparing with
                    // Container.ToString(). For example, "C:\a\song.m4a" becomes ".m4a" and then
                    // "m4a".
                    string selectedExtension = Path.GetExtension(dialog.FileName).Replace(".", string.Empty).Replace("*", string.Empty).Trim();
                    Console.WriteLine(selectedExtension);
                    bool conversionNeeded = false;

                    // Starts as the user's chosen path. The fallback branches redirect it to a
                    // temporary file, and ConvertMedia then writes the chosen path from it.
                    string fileOutput = dialog.FileName;

                    // Three levels of fallback, each reached when the previous pick throws because
                    // nothing matched. First, a muxed stream in the chosen container. Second, any
                    // muxed stream, saved to the temp file and converted. Third, the best separate
                    // audio and video streams, merged by the converter.
                    if (downloadType == "video") {
                        try {
                            streamInfo = streamManifest
                               .GetMuxedStreams()
                               .Where(v => v.Container.ToString().Equals(selectedExtension))
                               .GetWithHighestBitrate(); // MuxedStreamInfo = Audio & Video
                        }
                        catch (Exception ex) {
                            try {
                                streamInfo = streamManifest
                               .GetMuxedStreams()
                               .GetWithHighestBitrate(); // MuxedStreamInfo = Audio & Video
                                // Saved as samplevideo.<container>, the temporary file name that
                                // previews and the other fallbacks also use, so a later run
                                // overwrites it.
                                conversionNeeded = true;
                                fileOutput = Application.UserAppDataPath + "\\samplevideo." + streamInfo.Container.ToString();
                            }
                            catch {
                                Res("Safely downloading video...");
                                IStreamInfo audioStreamInfo = streamManifest
                                    .GetAudioStreams()
                                    .GetWithHighestBitrate();

                                IStreamInfo videoStreamInfo = streamManifest
                                    .GetVideoStreams()
                                    .GetWithHighestBitrate();

                                streamInfos = new IStreamInfo[] { audioStreamInfo, videoStreamInfo };
                                conversionNeeded = false;
                            }
                        }
                    }
                    else if (downloadType == "audio") {
                        // Audio-only streams only. When none is in the chosen container, the best
                        // audio-only stream of any container is saved to the temp file and
                        // converted.
                        try {
                            streamInfo = streamManifest
                               .GetAudioOnlyStreams()
                               .Where(v => v.Container.ToString().Equals(selectedExtension))
                               .GetWithHighestBitrate();
                        }
                        catch (Exception ex) {
                            streamInfo = streamManifest
                               .GetAudioOnlyStreams()
                               .GetWithHighestBitrate();
                            conversionNeeded = true;
                            fileOutput = Application.UserAppDataPath + "\\samplevideo." + streamInfo.Container.ToString();
                        }
                    }

                    // A null streamInfos means a single stream was chosen. Otherwise both streams
                    // go to YoutubeExplode.Converter, which runs FFmpeg to mux them into
                    // fileOutput.
                    if (streamInfos == null) {
                        Stream stream = await youtube.Videos.Streams.GetAsync(streamInfo);
                        stream.Dispose();
                        await youtube.Videos.Streams.DownloadAsync(streamInfo, fileOutput);
                    }
                    else {
                        await youtube.Videos.DownloadAsync(
                            streamInfos,
                            new ConversionRequestBuilder(fileOutput).Build());
                    }

                    if (conversionNeeded) {
                        Res("Converting stream to " + selectedExtension + "...");
                        // Converts the temp download into the path the user picked, so the final
                        // file always sits at dialog.FileName.
                        DRALAVOCore.ConvertMedia(fileOutput, dialog.FileName);
                    }

                    Res("Video successfully downloaded!");

                    // Only audio gets tags. The title and artist split from FixVideoTitleArtist
                    // fill two fields, and the other three are left empty.
                    if (downloadType == "audio") {
                        string[] tags = DRALAVOCore.FixVideoTitleArtist(video.Title, video.Author.ChannelTitle);
                        SetDefaultTags(new DRALAVOCore.SongTags(dialog.FileName, tags[0], tags[1], "", "", ""));
                    }

                    // Points the player at the final file, whichever of the three paths produced
                    // it.
                    videoPlayer.URL = dialog.FileName;
                }

            }
            catch (Exception ex) {
                MessageBox.Show("Error while attempting to download media: " + ex.ToString());
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Works in two passes over the list. The preload pass fetches each video and stores a
        /// SongTags entry per index in headerForm.tagsList, with the target path folder\name.ext.
        /// If the mode is audio, the tags go to the QuickTag editor next. The download pass then
        /// fetches each item, converts when needed, writes metadata for audio and asks the user how
        /// to handle each failure.
        /// </summary>
        private async void DownloadListAs(string downloadType) {

                var dialog = new CommonOpenFileDialog { AddToMostRecentlyUsedList = true, IsFolderPicker = true };

                if (dialog.ShowDialog() == CommonFileDialogResult.Ok) {
                    var youtube = new YoutubeClient();

                    // videos and tagsList share indexes with list.Items. A failed preload leaves
                    // both slots null, and the download pass then fails on that index and reaches
                    // its error dialog.
                    var videos = new Video[list.Items.Count];

                    DRALAVOCore.headerForm.tagsList = new DRALAVOCore.SongTags[list.Items.Count];
                    // List mode uses fixed containers, mp4 for video and mp3 for audio, instead of
                    // asking for a format per item.
                    string selectedExtension = "mp4";
                    if (downloadType.Equals("audio")) {
                        selectedExtension = "mp3";
                    }

                    Res("Preloading media...");
                    for (int i = 0; i < list.Items.Count; i++) {
                        try {
                            videos[i] = await youtube.Videos.GetAsync(list.Items[i].ToString());
                            Res(string.Format("Preloaded {0} ({1} / {2})...", videos[i].Title, (i + 1).ToString(), list.Items.Count));
                            string fixedVideoName = DRALAVOCore.GetFixedVideoName(videos[i].Title, videos[i].Author.ChannelTitle);
                            string[] titleArtist = DRALAVOCore.FixVideoTitleArtist(videos[i].Title, videos[i].Author.ChannelTitle);
                            DRALAVOCore.headerForm.tagsList[i] = new DRALAVOCore.SongTags(dialog.FileName + "\\" + fixedVideoName + "." + selectedExtension, titleArtist[0], titleArtist[1], "", "", "");
                        }
                        catch (Exception ex) {
                        }
                    }

                    // The tag editor runs between the two passes, so metadata written in the
                    // second pass uses whatever values tagsList holds after it.
                    if (downloadType == "audio") {
                        SetDefaultTags(DRALAVOCore.headerForm.tagsList);
                    }

                    for (int i = 0; i < list.Items.Count; i++) {
                        try {
                            var video = videos[i];
                            Res(String.Format("Downloading {0} ({1} / {2})...", video.Title, (i + 1).ToString(), list.Items.Count));

                            bool conversionNeeded = false;

                            string titleArtist = DRALAVOCore.GetFixedVideoName(video.Title, video.Author.ChannelTitle);

                            // Path for direct downloads. For example, folder "D:\Music" and
                            // cleaned name "Name" give "D:\Music\Name.mp4" in video mode.
                            string fileOutput = dialog.FileName + "\\" + DRALAVOCore.ReplaceIllegalCharacters(titleArtist) + "." + selectedExtension; // this extension part is actualaly quite important!

                            Console.WriteLine(fileOutput);

                            StreamManifest streamManifest = await youtube.Videos.Streams.GetManifestAsync(list.Items[i].ToString());

                            IStreamInfo streamInfo = null;
                            IStreamInfo[] streamInfos = null;
                            // The same three-level fallback as DownloadMediaAs, but the first pick
                            // always asks for mp4.
                            if (downloadType == "video") {
                                try {
                                    streamInfo = streamManifest
                                    .GetMuxedStreams()
                                    .Where(v => v.Container.ToString().Equals("mp4"))
                                    .GetWithHighestBitrate(); // MuxedStreamInfo = Audio & Video
                                }
                                catch (Exception ex) {
                                    try {
                                        streamInfo = streamManifest
                                    .GetMuxedStreams()
                                    .GetWithHighestBitrate(); // MuxedStreamInfo = Audio & Video
                                        conversionNeeded = true;
                                        fileOutput = Application.UserAppDataPath + "\\samplevideo." + streamInfo.Container.ToString();
                                    }
                                    catch {
                                        Res("Safely downloading video...");
                                        IStreamInfo audioStreamInfo = streamManifest
                                            .GetAudioStreams()
                                            .GetWithHighestBitrate();

                                        IStreamInfo videoStreamInfo = streamManifest
                                            .GetVideoStreams()
                                            .GetWithHighestBitrate();

                                        streamInfos = new IStreamInfo[] { audioStreamInfo, videoStreamInfo };
                                        conversionNeeded = false;
                                    }
                                }
                            }
                            else if (downloadType == "audio") {
                                try {
                                    streamInfo = streamManifest
                                   .GetAudioOnlyStreams()
                                   .Where(v => v.Container.ToString().Equals("mp3"))
                                   .GetWithHighestBitrate();
                                }
                                catch (Exception ex) {
                                    streamInfo = streamManifest
                                   .GetAudioOnlyStreams()
                                   .GetWithHighestBitrate();
                                    conversionNeeded = true;
                                    fileOutput = Application.UserAppDataPath + "\\samplevideo." + streamInfo.Container.ToString();
                                }
                            }

                            if (streamInfos == null) {
                                Stream stream = await youtube.Videos.Streams.GetAsync(streamInfo);
                                stream.Dispose();
                                await youtube.Videos.Streams.DownloadAsync(streamInfo, fileOutput);
                            }
                            else {
                                await youtube.Videos.DownloadAsync(
                                    streamInfos,
                                    new ConversionRequestBuilder(fileOutput).Build());
                            }

                            if (conversionNeeded) {
                                Res("Converting " + titleArtist + " to " + selectedExtension + "...");
                                // Converts into the path stored at preload, not into the local
                                // fileOutput, which points at the temp file at this point.
                                DRALAVOCore.ConvertMedia(fileOutput, DRALAVOCore.headerForm.tagsList[i].fileName);
                            }

                            if (downloadType == "audio") {
                            // The order here is lyrics, title, artist, album, year and then an
                            // empty entry, as SetMetadata receives it.
                            string[] metadata = new string[] { DRALAVOCore.headerForm.tagsList[i].lyrics, DRALAVOCore.headerForm.tagsList[i].title, DRALAVOCore.headerForm.tagsList[i].artist, DRALAVOCore.headerForm.tagsList[i].album, DRALAVOCore.headerForm.tagsList[i].year, "" };
                            DRALAVOCore.SetMetadata(DRALAVOCore.headerForm.tagsList[i].fileName, metadata);
                            }

                            streamInfo = null;
                            streamInfos = null;
                        }
                        catch (Exception ex) {
                            // An item whose preload failed has no video, so it is named by its link.
                            string itemName = videos[i]?.Title ?? list.Items[i].ToString();
                            DialogResult result = MessageBox.Show("Error while downloading " + itemName + ": " + ex.ToString(), "Download Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Hand);

                            // Retry decrements i so that the loop's increment repeats the same
                            // index. Abort returns at once, which skips the final message and
                            // leaves tagsList set. Ignore moves on to the next item.
                            switch (result) {
                                case DialogResult.Abort:
                                    Res("User aborted download process. Remaining videos have not been downloaded.");
                                    return;
                                case DialogResult.Retry:
                                    Res("Attempting to redownload " + itemName);
                                    i--;
                                    break;
                                case DialogResult.Ignore:
                                    Res("Skipped download of " + itemName);
                                    break;
                            }
                        }
                    }

                    Res(string.Format("Successfully downloaded all {0} items in the list!", list.Items.Count));
                    // Clears the shared tag list once every item has been handled, so a later
                    // single download starts without it.
                    DRALAVOCore.headerForm.tagsList = null;
                }
        }


        /// <summary>
        /// The status label uses AutoEllipsis, so this menu item shows the full status text when it
        /// is cut off.
        /// </summary>
        private void readResultToolStripMenuItem_Click(object sender, EventArgs e) {
            MessageBox.Show(result.Text);
        }

        /// <summary>
        /// Wired to modeSwitch. list.Visible serves as the mode flag: each branch shows one control
        /// set and hides the other, and some controls of the two sets share screen positions.
        /// </summary>
        private void button6_Click(object sender, EventArgs e) {
            if (list.Visible == false) {
                videoPlayer.Visible = false;
                addList.Visible = true;
                removeList.Visible = true;
                list.Visible = true;
                modeSwitch.Text = "Switch to Single Video Preview Mode";
                downloadVideoListButton.Visible = true;
                downloadAudioListButton.Visible = true;
                downloadVideoButton.Visible = false;
                downloadAudioButton.Visible = false;
                previewVideoButton.Visible = false;
                downloadPreviewButton.Visible = false;
                Res("Insert a link, search term, or public playlist (MAX 100) above, then click 'Add to List'. Then, select a button to extract all to a folder.");
            }
            else {
                videoPlayer.Visible = true;
                addList.Visible = false;
                removeList.Visible = false;
                list.Visible = false;
                modeSwitch.Text = "Switch to Video List Mode";
                downloadVideoListButton.Visible = false;
                downloadAudioListButton.Visible = false;
                downloadVideoButton.Visible = true;
                downloadAudioButton.Visible = true;
                previewVideoButton.Visible = true;
                downloadPreviewButton.Visible = true;
                Res("Paste a link or search term above, then select a button to extract.");
            }
        }

        /// <summary>
        /// Runs synchronously on the UI thread. A search term is first replaced by the first watch
        /// link scraped from the results page. A playlist link is expanded into its watch links,
        /// and any other remaining text is added as one item.
        /// </summary>
        private void addList_Click(object sender, EventArgs e) {
            if (input.Text.Length > 0) {
                // A search-term path. Any text that contains neither link form is sent as a search
                // query.
                if (!input.Text.Contains("youtube.com/watch?v=") && !input.Text.Contains("youtube.com/playlist?list=")) { // must be search term
                    result.Text = "Searching Youtube for a video using your specified query...";

                    string buffer = "";
                    int state = 0;
                    WebClient net = new WebClient();
                    byte[] raw_data = net.DownloadData("https://www.youtube.com/results?search_query=" + Uri.EscapeDataString(input.Text));
                    string input_data = Encoding.UTF8.GetString(raw_data);
                    for (int Start = 220000; Start < input_data.Length; Start++) {
                        buffer += input_data[Start];
                        if (state == 0 && buffer.Contains("watch?v=")) {
                            Console.WriteLine(buffer.Length);
                            state = 1;
                            buffer = "";
                            result.Text = "Getting link...";
                        }
                        if (state == 1 && (buffer.Contains("\"") || buffer.Contains("\\"))) {
                            state = 2;
                            buffer = buffer.Remove(buffer.Length - 1);
                            input.Text = "https://www.youtube.com/watch?v=" + buffer;
                            buffer = "";
                            result.Text = "Link found!";
                            break;
                        }
                    }
                }

                // Also runs when the search branch above scraped a playlist link into the input.
                // Scanning starts at offset 140000, and state goes back to 0 after each id so that
                // every entry on the page is visited.
                if (input.Text.Contains("youtube.com/playlist?list=")) {
                    result.Text = "Getting all videos in your playlist... This may take some time.";
                    int listVideosAdded = 0;
                    string buffer = "";
                    int state = 0;
                    WebClient net = new WebClient();
                    byte[] raw_data = net.DownloadData(input.Text);
                    string input_data = Encoding.UTF8.GetString(raw_data);
                    for (int Start = 140000; Start < input_data.Length; Start++) {
                        buffer += input_data[Start];
                        if (state == 0 && buffer.Contains("{\"webCommandMetadata\":{\"url\":\"/watch?v=")) {
                            Console.WriteLine(buffer.Length);
                            state = 1;
                            buffer = "";
                            result.Text = "Getting all videos in your playlist... This may take some time. (" + (listVideosAdded + 1).ToString() + ")";
                            Console.WriteLine(listVideosAdded.ToString());
                        }
                        if (state == 1 && (buffer.Contains("\""))) {
                            state = 0;
                            buffer = buffer.Remove(buffer.Length - 1);
                            if (!list.Items.Contains("https://www.youtube.com/watch?v=" + buffer)) {
                                if (buffer.Contains("index")) { // attempt at removing a bad URL
                                    list.Items.Add("https://www.youtube.com/watch?v=" + buffer.Substring(0, buffer.IndexOf('\\')));
                                    listVideosAdded++;
                                }
                            }
                            buffer = "";
                            result.Text = "Getting all videos in your playlist... This may take some time. (" + listVideosAdded.ToString() + " ✓)";
                        }


                    }
                    // Clearing the input here keeps the playlist link itself from also being added
                    // by the check below.
                    input.Text = "";
                }

                // Adds a direct link, or a scraped search result. If the search found nothing, the
                // search text itself is added.
                if (input.Text != "") {
                    list.Items.Add(input.Text);
                }

                input.Text = "";
            }
            else {
                Res("Insert a link, playlist, or search term in the text box first!");
            }
        }

        /// <summary>
        /// Any exception from Remove is swallowed, so a click with nothing selected leaves the list
        /// unchanged.
        /// </summary>
        private void removeList_Click(object sender, EventArgs e) {
            try {
                list.Items.Remove(list.SelectedItem);
            }
            catch (Exception ex) {

            }
        }

        private void openResult_Click(object sender, EventArgs e) {


        }

        /// <summary>
        /// Stops playback of the loaded file before the form closes.
        /// </summary>
        private void ExtractorVideo_FormClosing(object sender, FormClosingEventArgs e) {
            videoPlayer.URL = "";
        }

        /// <summary>
        /// Returns a valid link unchanged. Otherwise it scrapes the search results HTML, or, when
        /// fastDownload is false, uses the library search and returns the first result's URL. A
        /// null return is written into the textbox by both callers.
        /// </summary>
        private async ValueTask<string> GetLinkForInputAsync(string input, YoutubeClient youtube, bool fastDownload) {
            if (DRALAVOCore.CheckIfValidLink(input)) {
                return input;
            }
            else {
                Res("Searching for a video using search term '" + input + "'.");
                if (fastDownload) {
                    string html = DRALAVOCore.GetWebsiteData("https://www.youtube.com/results?search_query=" + Uri.EscapeDataString(input));
                    // The page is cut at 100000, and the search then starts at 100000 within that
                    // remainder. The link is therefore taken from character 200000 of the page
                    // onward. A page shorter than 100000 characters makes Substring throw into the
                    // caller's catch.
                    html = html.Substring(100000);

                    int point = html.IndexOf("watch?v=", 100000);
                    if (point == -1) {
                        return null;
                    }

                    // The length runs from the start of "watch?v=" to the next backslash. For
                    // example, watch?v=abc\ gives a size of 11 and the return value
                    // "youtube.com/watch?v=abc".
                    int size = (html.IndexOf('\\', point) - point);

                    if (size == -2) {
                        return null;
                    }

                    Console.WriteLine(html.Substring(point, size));

                    return "youtube.com/" + html.Substring(point, size);
                }
                var results = await youtube.Search.GetVideosAsync(input);
                return results[0].Url;
            }
        }

        /// <summary>
        /// Clears the player before downloading because the preview overwrites the same temp file
        /// the player may be holding. Assigning input.Text can fire input_TextChanged and reset
        /// previewDetails, so the details are filled only after that assignment.
        /// </summary>
        private async void previewVideoButton_Click(object sender, EventArgs e) {
            videoPlayer.URL = "";
            try {
                var youtube = new YoutubeClient();

                input.Text = await GetLinkForInputAsync(input.Text, youtube, true);

                Res("Preloading your video...");
                var video = await youtube.Videos.GetAsync(input.Text);
                previewDetails.videoTitle = video.Title;
                Res("Previewing " + video.Title + "...");

                StreamManifest streamManifest = await youtube.Videos.Streams.GetManifestAsync(input.Text);
                // The played preview is the smallest muxed stream by size.
                // PreparePreviewForSettings separately stores the stream that Download Preview
                // will save, which can differ from this one.
                MuxedStreamInfo streamInfo = streamManifest
                    .GetMuxedStreams()
                    .OrderBy(v => v.Size)
                    .GetItemByIndex(0);

                PreparePreviewForSettings(streamManifest);

                Stream stream = await youtube.Videos.Streams.GetAsync(streamInfo);
                stream.Dispose();
                string path = Application.UserAppDataPath + "\\samplevideo." + streamInfo.Container.ToString();
                await youtube.Videos.Streams.DownloadAsync(streamInfo, path);
                videoPlayer.URL = path;
                Res("Video preview successful!");
            }
            catch (Exception ex) {
                MessageBox.Show("Error while attempting to preview a video: " + ex.ToString());
            }
        }

        /// <summary>
        /// DownloadPreview is async void, so this handler returns before the save dialog's download
        /// finishes, and errors surface only in its own message box.
        /// </summary>
        private void downloadPreviewButton_Click(object sender, EventArgs e) {
            DownloadPreview();
        }

        /// <summary>
        /// Requires text first. The player is cleared so that the new download's file can be played
        /// when it finishes.
        /// </summary>
        private void downloadVideoButton_Click(object sender, EventArgs e) {
            if (input.Text.Length == 0) {
                MessageBox.Show("You need to enter a link or search term first!");
                return;
            }

            videoPlayer.URL = "";

            DownloadMediaAs("video");
        }

        /// <summary>
        /// Any edit drops the stored preview, so Download Preview only ever saves what the latest
        /// preview prepared.
        /// </summary>
        private void input_TextChanged(object sender, EventArgs e) {
            previewDetails.Reset();
        }

        /// <summary>
        /// Same guard as the video button, then runs the audio path, which also opens the QuickTag
        /// editor.
        /// </summary>
        private void downloadAudioButton_Click(object sender, EventArgs e) {
            if (input.Text.Length == 0) {
                MessageBox.Show("You need to enter a link or search term first!");
                return;
            }

            videoPlayer.URL = "";

            DownloadMediaAs("audio");
        }
        /// <summary>
        /// An empty list is rejected because DownloadListAs would otherwise open a folder picker
        /// and then download nothing.
        /// </summary>
        private void downloadVideoListButton_Click(object sender, EventArgs e) {
            if (list.Items.Count == 0) {
                MessageBox.Show("You need to add items to the list first!");
                return;
            }

            videoPlayer.URL = "";

            DownloadListAs("video");
        }

        /// <summary>
        /// Same guard as the video list button, then runs the audio list path.
        /// </summary>
        private void downloadAudioListButton_Click(object sender, EventArgs e) {
            if (list.Items.Count == 0) {
                MessageBox.Show("You need to add items to the list first!");
                return;
            }

            videoPlayer.URL = "";

            DownloadListAs("audio");
        }

        /// <summary>
        /// Releases the components container, which holds the status label's context menu, then
        /// lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control. List-mode buttons start hidden and occupy the same
        /// area as the single-mode buttons. The player's ActiveX state loads from the form
        /// resources, and each click, text-change and closing event is wired to the handlers above.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExtractorVideo));
            videoPlayer = new AxWindowsMediaPlayer();
            input = new TextBox();
            result = new Label();
            resultContext = new ContextMenuStrip(components);
            readResultToolStripMenuItem = new ToolStripMenuItem();
            openResult = new ToolStripMenuItem();
            downloadVideoButton = new Button();
            downloadAudioButton = new Button();
            modeSwitch = new Button();
            list = new ListBox();
            addList = new Button();
            removeList = new Button();
            downloadVideoListButton = new Button();
            downloadAudioListButton = new Button();
            previewVideoButton = new Button();
            downloadPreviewButton = new Button();
            ((ISupportInitialize)videoPlayer).BeginInit();
            resultContext.SuspendLayout();
            SuspendLayout();
            // 
            // videoPlayer
            // 
            videoPlayer.Enabled = true;
            videoPlayer.Location = new Point(351, 63);
            videoPlayer.Margin = new Padding(4);
            videoPlayer.Name = "videoPlayer";
            videoPlayer.OcxState = (AxHost.State)resources.GetObject("videoPlayer.OcxState");
            videoPlayer.Size = new Size(421, 298);
            videoPlayer.TabIndex = 0;
            // 
            // input
            // 
            input.Font = new Font("Corbel", 24F, FontStyle.Regular, GraphicsUnit.Point, 0);
            input.Location = new Point(16, 452);
            input.Margin = new Padding(4);
            input.Name = "input";
            input.Size = new Size(1016, 56);
            input.TabIndex = 12;
            input.TextChanged += new EventHandler(input_TextChanged);
            // 
            // result
            // 
            result.AutoEllipsis = true;
            result.ContextMenuStrip = resultContext;
            result.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            result.ForeColor = Color.FromArgb(255, 0, 125);
            result.Location = new Point(12, 513);
            result.Margin = new Padding(4, 0, 4, 0);
            result.Name = "result";
            result.Size = new Size(1013, 26);
            result.TabIndex = 13;
            result.Text = "Paste a link or type a search term in the text box above, then select a button to extract a video.\r\n";
            // 
            // resultContext
            // 
            resultContext.ImageScalingSize = new Size(20, 20);
            resultContext.Items.AddRange(new ToolStripItem[] { readResultToolStripMenuItem, openResult });
            resultContext.Name = "resultContext";
            resultContext.Size = new Size(159, 52);
            resultContext.Text = "Result";
            // 
            // readResultToolStripMenuItem
            // 
            readResultToolStripMenuItem.Name = "readResultToolStripMenuItem";
            readResultToolStripMenuItem.Size = new Size(158, 24);
            readResultToolStripMenuItem.Text = "Read Result";
            readResultToolStripMenuItem.Click += new EventHandler(readResultToolStripMenuItem_Click);
            // 
            // openResult
            // 
            openResult.Name = "openResult";
            openResult.Size = new Size(158, 24);
            openResult.Text = "Open Result";
            openResult.Visible = false;
            openResult.Click += new EventHandler(openResult_Click);
            // 
            // downloadVideoButton
            // 
            downloadVideoButton.BackColor = Color.FromArgb(25, 30, 55);
            downloadVideoButton.FlatStyle = FlatStyle.Flat;
            downloadVideoButton.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            downloadVideoButton.ForeColor = Color.FromArgb(255, 0, 125);
            downloadVideoButton.Location = new Point(16, 167);
            downloadVideoButton.Margin = new Padding(4);
            downloadVideoButton.Name = "downloadVideoButton";
            downloadVideoButton.Size = new Size(444, 86);
            downloadVideoButton.TabIndex = 16;
            downloadVideoButton.Text = "Download Youtube Video as Video";
            downloadVideoButton.UseVisualStyleBackColor = false;
            downloadVideoButton.Click += new EventHandler(downloadVideoButton_Click);
            // 
            // downloadAudioButton
            // 
            downloadAudioButton.BackColor = Color.FromArgb(25, 30, 55);
            downloadAudioButton.FlatStyle = FlatStyle.Flat;
            downloadAudioButton.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            downloadAudioButton.ForeColor = Color.FromArgb(255, 0, 125);
            downloadAudioButton.Location = new Point(16, 269);
            downloadAudioButton.Margin = new Padding(4);
            downloadAudioButton.Name = "downloadAudioButton";
            downloadAudioButton.Size = new Size(444, 86);
            downloadAudioButton.TabIndex = 18;
            downloadAudioButton.Text = "Download Youtube Video as Audio";
            downloadAudioButton.UseVisualStyleBackColor = false;
            downloadAudioButton.Click += new EventHandler(downloadAudioButton_Click);
            // 
            // modeSwitch
            // 
            modeSwitch.BackColor = Color.FromArgb(25, 30, 55);
            modeSwitch.FlatStyle = FlatStyle.Flat;
            modeSwitch.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            modeSwitch.ForeColor = Color.FromArgb(0, 255, 125);
            modeSwitch.Location = new Point(16, 12);
            modeSwitch.Margin = new Padding(4);
            modeSwitch.Name = "modeSwitch";
            modeSwitch.Size = new Size(1017, 58);
            modeSwitch.TabIndex = 20;
            modeSwitch.Text = "Switch to Video List Mode";
            modeSwitch.UseVisualStyleBackColor = false;
            modeSwitch.Click += new EventHandler(button6_Click);
            // 
            // list
            // 
            list.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            list.FormattingEnabled = true;
            list.HorizontalScrollbar = true;
            list.ItemHeight = 30;
            list.Location = new Point(468, 78);
            list.Margin = new Padding(4);
            list.Name = "list";
            list.Size = new Size(564, 304);
            list.TabIndex = 31;
            list.Visible = false;
            // 
            // addList
            // 
            addList.BackColor = Color.FromArgb(25, 30, 55);
            addList.FlatStyle = FlatStyle.Flat;
            addList.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            addList.ForeColor = Color.FromArgb(255, 0, 125);
            addList.Location = new Point(468, 398);
            addList.Margin = new Padding(4);
            addList.Name = "addList";
            addList.Size = new Size(277, 47);
            addList.TabIndex = 32;
            addList.Text = "Add to List";
            addList.UseVisualStyleBackColor = false;
            addList.Visible = false;
            addList.Click += new EventHandler(addList_Click);
            // 
            // removeList
            // 
            removeList.BackColor = Color.FromArgb(25, 30, 55);
            removeList.FlatStyle = FlatStyle.Flat;
            removeList.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            removeList.ForeColor = Color.FromArgb(255, 0, 125);
            removeList.Location = new Point(756, 398);
            removeList.Margin = new Padding(4);
            removeList.Name = "removeList";
            removeList.Size = new Size(277, 47);
            removeList.TabIndex = 34;
            removeList.Text = "Remove from List";
            removeList.UseVisualStyleBackColor = false;
            removeList.Visible = false;
            removeList.Click += new EventHandler(removeList_Click);
            // 
            // downloadVideoListButton
            // 
            downloadVideoListButton.BackColor = Color.FromArgb(25, 30, 55);
            downloadVideoListButton.FlatStyle = FlatStyle.Flat;
            downloadVideoListButton.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            downloadVideoListButton.ForeColor = Color.FromArgb(255, 0, 125);
            downloadVideoListButton.Location = new Point(16, 136);
            downloadVideoListButton.Margin = new Padding(4);
            downloadVideoListButton.Name = "downloadVideoListButton";
            downloadVideoListButton.Size = new Size(444, 117);
            downloadVideoListButton.TabIndex = 35;
            downloadVideoListButton.Text = "Download All as Video";
            downloadVideoListButton.UseVisualStyleBackColor = false;
            downloadVideoListButton.Visible = false;
            downloadVideoListButton.Click += new EventHandler(downloadVideoListButton_Click);
            // 
            // downloadAudioListButton
            // 
            downloadAudioListButton.BackColor = Color.FromArgb(25, 30, 55);
            downloadAudioListButton.FlatStyle = FlatStyle.Flat;
            downloadAudioListButton.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            downloadAudioListButton.ForeColor = Color.FromArgb(255, 0, 125);
            downloadAudioListButton.Location = new Point(16, 269);
            downloadAudioListButton.Margin = new Padding(4);
            downloadAudioListButton.Name = "downloadAudioListButton";
            downloadAudioListButton.Size = new Size(444, 117);
            downloadAudioListButton.TabIndex = 37;
            downloadAudioListButton.Text = "Download All as Audio";
            downloadAudioListButton.UseVisualStyleBackColor = false;
            downloadAudioListButton.Visible = false;
            downloadAudioListButton.Click += new EventHandler(downloadAudioListButton_Click);
            // 
            // previewVideoButton
            // 
            previewVideoButton.BackColor = Color.FromArgb(25, 30, 55);
            previewVideoButton.FlatStyle = FlatStyle.Flat;
            previewVideoButton.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            previewVideoButton.ForeColor = Color.FromArgb(255, 0, 125);
            previewVideoButton.Location = new Point(780, 167);
            previewVideoButton.Margin = new Padding(4);
            previewVideoButton.Name = "previewVideoButton";
            previewVideoButton.Size = new Size(253, 86);
            previewVideoButton.TabIndex = 38;
            previewVideoButton.Text = "Preview Video";
            previewVideoButton.UseVisualStyleBackColor = false;
            previewVideoButton.Click += new EventHandler(previewVideoButton_Click);
            // 
            // downloadPreviewButton
            // 
            downloadPreviewButton.BackColor = Color.FromArgb(25, 30, 55);
            downloadPreviewButton.FlatStyle = FlatStyle.Flat;
            downloadPreviewButton.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            downloadPreviewButton.ForeColor = Color.FromArgb(255, 0, 125);
            downloadPreviewButton.Location = new Point(780, 269);
            downloadPreviewButton.Margin = new Padding(4);
            downloadPreviewButton.Name = "downloadPreviewButton";
            downloadPreviewButton.Size = new Size(253, 86);
            downloadPreviewButton.TabIndex = 39;
            downloadPreviewButton.Text = "Download Preview";
            downloadPreviewButton.UseVisualStyleBackColor = false;
            downloadPreviewButton.Click += new EventHandler(downloadPreviewButton_Click);
            // 
            // ExtractorVideo
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(45, 50, 75);
            ClientSize = new Size(1045, 546);
            Controls.Add(removeList);
            Controls.Add(addList);
            Controls.Add(list);
            Controls.Add(modeSwitch);
            Controls.Add(downloadAudioButton);
            Controls.Add(downloadVideoButton);
            Controls.Add(result);
            Controls.Add(input);
            Controls.Add(videoPlayer);
            Controls.Add(downloadAudioListButton);
            Controls.Add(downloadVideoListButton);
            Controls.Add(previewVideoButton);
            Controls.Add(downloadPreviewButton);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(4);
            Name = "ExtractorVideo";
            Text = "ExtractorVideo";
            FormClosing += new FormClosingEventHandler(ExtractorVideo_FormClosing);
            ((ISupportInitialize)videoPlayer).EndInit();
            resultContext.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
