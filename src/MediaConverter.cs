/*
 * Lets the user build a list of media files and folders, then either converts each entry to the
 * format in the format box or writes tags to it. Audio/video conversion calls ffmpeg.exe from the
 * startup folder, one file at a time, from the click handler. Image targets go to ImageMagick on
 * background tasks that are all awaited at the end. Tagging derives artist and title from the file
 * name: the smart path also looks up lyrics online and saves, while the manual path hides this
 * form and passes the parsed tags to another panel. Res sets every status message and repaints it
 * at once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Threading.Tasks;
using Microsoft.WindowsAPICodePack.Dialogs;
using Javi.FFmpeg;

namespace DRALAVO
{
    public partial class MediaConverter : Form
    {

        /// <summary>
        /// Target formats that send a file through ImageMagick instead of ffmpeg. They are matched
        /// case-insensitively against the chosen target format, not the source file, so choosing
        /// "PNG" routes every listed file to the image path.
        /// </summary>
        string[] imageFiles = new string[]{
                            "jpeg",
                            "jpg",
                            "gif",
                            "png",
                            "bmp",
                            "tif",
                            "tiff",
                            "raw",
                            "heic",
                            "hdr",
                            "dng",
                            "heif"};

        public MediaConverter()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Preselects the target format. Any text is accepted because the format box is editable.
        /// </summary>
        public MediaConverter(string defaultExt)
        {
            InitializeComponent();
            ext.Text = defaultExt;
        }
        /// <summary>
        /// Update forces an immediate repaint. The conversion and tagging loops run inside click
        /// handlers, so without it the label would only change after the whole run finished.
        /// </summary>
        public void Res(string Result)
        {
            this.result.Text = Result;
            this.result.Update();
        }
        /// <summary>
        /// Spins until the given milliseconds have passed, calling DoEvents on each pass so the
        /// form keeps painting and handling input. For example, Wait(5000) keeps the UI live for
        /// five seconds.
        /// </summary>
        public void Wait(int ms)
        {
            DateTime now = DateTime.Now;
            while ((DateTime.Now - now).TotalMilliseconds < ms) { Application.DoEvents(); }
        }

        /// <summary>
        /// Returns true once the ffmpeg call returns and false if anything throws. That includes a
        /// missing ffmpeg.exe beside the application, in which case no status text is set.
        /// </summary>
        public bool ConvertMedia(string source, string target)
        {
            try
            {
                Console.WriteLine(target);
                using (var ffmpeg = new FFmpeg(Application.StartupPath + "\\ffmpeg.exe"))
                {
                    // Both paths are quoted so spaces survive. ffmpeg picks the output format from
                    // the target's extension.
                    var parameters = @"-i " + "\"" + source + "\" " + "\"" + target + "\"";
                    Res("Converting " + Path.GetFileNameWithoutExtension(source) + "...");
                    ffmpeg.Run(source, target, parameters, default);
                    Res("Successfully converted " + source + "!");
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// AdvancedTags false looks the tags up online and saves them. True hides this form and
        /// hands the parsed title and artist to InitLyricsPanel without saving here. The artist
        /// argument is kept only when the cleaned title has no " - ".
        /// </summary>
        public void SetDefaultTags(string fileName, string videoName, bool AdvancedTags, string artist)
        {
            // Smart branch: cleans the name, looks up lyrics, and saves all tags itself.
            if (!AdvancedTags)
            {
                Res("Adding media tags...");
                var tags = TagLib.File.Create(fileName);
                string title = videoName;
                // Bracket stripping: remInd holds the latest opening bracket, and each closing
                // bracket removes the span back to it. For "Song (Official) [HD]", the first pass
                // removes "(Official)", and the scan ends because the string shrank to 10 chars.
                // The second pass removes "[HD]", leaving "Song  ".
                int remInd = 0;
                while (title.Contains("(") || title.Contains(")") || title.Contains("[") || title.Contains("]"))
                {
                    int oldLength = title.Length;
                    for (int itr = 0; itr < title.Length; itr++)
                    {
                        if (title[itr].Equals('(') || title[itr].Equals('['))
                        {
                            remInd = itr;
                        }
                        if (title[itr].Equals(')') || title[itr].Equals(']'))
                        {
                            title = title.Remove(remInd, itr - remInd + 1);
                        }
                    }
                    // An unmatched bracket such as "Song (Live" removes nothing. The unchanged
                    // length ends the loop instead of repeating it forever.
                    if (title.Length == oldLength) break;
                }
                // Splits at the first " - " and expects "Artist - Title". For "Artist - Song" the
                // dash is at index 7, so the title drops 9 chars to leave "Song". The artist
                // collects "Artist -" and loses its last 2 chars to become "Artist".
                if (title.Contains(" - "))
                {
                    artist = "";
                    for (int itr = 0; itr < title.Length; itr++)
                    {
                        artist += title[itr];
                        if (title[itr].Equals('-') && itr == title.IndexOf(" - ") + 1)
                        {
                            title = title.Remove(0, itr + 2);
                            artist = artist.Remove(artist.Length - 2, 2);
                            break;
                        }
                    }
                }
                // \p{C} strips Unicode control, format and other invisible characters before they
                // reach the tag.
                tags.Tag.Title = Regex.Replace(title, @"\p{C}+", string.Empty);
                artist = artist.Replace(" - Topic", "");
                tags.Tag.Performers = new string[] { Regex.Replace(artist, @"\p{C}+", string.Empty) };
                tags.Tag.Album = "";
                // The year tag is the year at tagging time, not anything read from the file.
                tags.Tag.Year = (uint)DateTime.Now.Year;
                string lyrics = "";
                try
                {
                    // The query is the cleaned title and artist joined by a space and escaped for
                    // use in a URL.
                    string lurl = "https://search.azlyrics.com/search.php?q=" + Uri.EscapeDataString(Regex.Replace(title, @"\p{C}+", string.Empty) + " " + Regex.Replace(artist, @"\p{C}+", string.Empty));
                    string src = "";
                    WebClient wc = new WebClient();
                    byte[] raw = wc.DownloadData(lurl);
                    string webData = Encoding.UTF8.GetString(raw);
                    string temp = "";
                    bool found = false;
                    // Scans the results page one char at a time. When the buffer holds the lyrics
                    // page prefix, it is cleared and the text up to the next ".html" becomes the
                    // page name. For "...prefix" followed by "abc/def.html", src becomes prefix +
                    // "abc/def.html". Only the first result is used.
                    foreach (char chr in webData)
                    {
                        temp += chr;
                        if (temp.Contains("https://www.azlyrics.com/lyrics/"))
                        {
                            temp = "";
                            found = true;
                        }
                        if (found && temp.Contains(".html"))
                        {
                            src = "https://www.azlyrics.com/lyrics/" + temp;
                            break;
                        }
                    }
                    // With no result link, lyrics stay empty and the tags are still saved.
                    if (src != "")
                    {
                        raw = wc.DownloadData(src);
                        webData = Encoding.UTF8.GetString(raw);
                        temp = "";
                        found = false;
                        foreach (char chr in webData)
                        {
                            temp += chr;
                            // Collection starts after the "that. -->" comment marker and stops at
                            // the first closing div.
                            if (temp.Contains("that. -->"))
                            {
                                temp = "";
                                found = true;
                            }
                            if (found && temp.Contains(@"</div>"))
                            {
                                temp = temp.Replace(@"</div>", string.Empty);
                                // Removing \p{C} also drops the page's own line breaks. The <br>
                                // tags then become the only line breaks in the stored lyrics.
                                temp = Regex.Replace(temp, @"\p{C}+", string.Empty);
                                temp = temp.Replace(@"<br>", Environment.NewLine);
                                lyrics = temp;
                                break;
                            }
                        }
                    }
                }
                catch (Exception) { }
                tags.Tag.Lyrics = lyrics;
                tags.Save();
                Res("Media tags added!");
            }
            else
            {
                // Manual branch: performs the same cleaning and artist split as above but saves
                // nothing here. The opened tag object is not used further.
                var tags = TagLib.File.Create(fileName);
                string title = videoName;
                int remInd = 0;
                while (title.Contains("(") || title.Contains(")") || title.Contains("[") || title.Contains("]"))
                {
                    int oldLength = title.Length;
                    for (int itr = 0; itr < title.Length; itr++)
                    {
                        if (title[itr].Equals('(') || title[itr].Equals('['))
                        {
                            remInd = itr;
                        }
                        if (title[itr].Equals(')') || title[itr].Equals(']'))
                        {
                            title = title.Remove(remInd, itr - remInd + 1);
                        }
                    }
                    if (title.Length == oldLength) break;
                }
                if (title.Contains(" - "))
                {
                    artist = "";
                    for (int itr = 0; itr < title.Length; itr++)
                    {
                        artist += title[itr];
                        if (title[itr].Equals('-') && itr == title.IndexOf(" - ") + 1)
                        {
                            title = title.Remove(0, itr + 2);
                            artist = artist.Remove(artist.Length - 2, 2);
                            break;
                        }
                    }
                }
                // Strips a leftover ".mp4" text from the title.
                title = title.Replace(".mp4", "");
                artist = artist.Replace(" - Topic", "");
                Res("Awaiting details...");
                // Hides this form before passing a single SongTags for this file, with empty
                // remaining fields, to the lyrics panel. The form itself is passed along too.
                this.Hide();
                DRALAVOCore.headerForm.InitLyricsPanel(new DRALAVOCore.SongTags[]{ new DRALAVOCore.SongTags(fileName,
                                                                                        title,
                                                                                        artist, "", "", "") }, this, false, true, false);
                // Pumps messages for a second so the panel can appear before the caller moves on.
                Wait(1000);
            }
        }

        /// <summary>
        /// Adds every chosen file as a list entry. Duplicates are not filtered.
        /// </summary>
        public void AddList()
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.AddToMostRecentlyUsedList = true;
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                foreach (String file in dialog.FileNames) { this.list.Items.Add(file); }
            }
        }

        private void addList_Click(object sender, EventArgs e)
        {
            AddList();
        }

        /// <summary>
        /// Removes only the single selected entry. Any exception from the removal is swallowed.
        /// </summary>
        private void removeList_Click(object sender, EventArgs e)
        {
            try
            {
                this.list.Items.Remove(this.list.SelectedItem);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Asks for an output folder first. Cancelling that dialog converts nothing.
        /// </summary>
        private void convert_Click(object sender, EventArgs e)
        {

            try
            {
                CommonOpenFileDialog dialog = new CommonOpenFileDialog();
                dialog.AddToMostRecentlyUsedList = true;
                dialog.IsFolderPicker = true;
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    List<Task> taskBin = new List<Task>();
                    int index = 0;
                    // index counts list entries, not files, so a folder entry advances it once
                    // while its own files report progress per folder.
                    foreach (string path in list.Items)
                    {
                        FileAttributes attr = File.GetAttributes(path);
                        index++;
                        if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            // Only the folder's top-level files are taken. Subfolders are not
                            // searched.
                            string[] fileArr = Directory.GetFiles(path);
                            for (int itr2 = 0; itr2 < fileArr.Length; itr2++)
                            {
                                string file = fileArr[itr2];
                                bool isImage = Array.Exists(imageFiles, element => element.Equals(this.ext.Text, StringComparison.OrdinalIgnoreCase));
                                if (isImage)
                                {
                                    try
                                    {
                                        // The format text is copied before queueing, so the task
                                        // uses the format chosen when it was queued.
                                        string newExt = this.ext.Text;
                                        taskBin.Add(Task.Run(() =>
                                        {
                                            FileInfo sourceFile = new FileInfo(file);
                                            using (var image = new ImageMagick.MagickImage(sourceFile.FullName))
                                            {
                                                image.Write(Path.Combine(dialog.FileName, Path.GetFileNameWithoutExtension(file) + "." + newExt));
                                            }
                                        }));
                                        Res("Image in folder preloaded! (" + (itr2 + 1) + "/" + fileArr.Length + ")");
                                    }
                                    catch { }
                                    continue;
                                }
                                // Audio/video output keeps the source base name in the chosen
                                // folder. For "C:\in\a.wav" with format mp3 and output "D:\out",
                                // the target is "D:\out\a.mp3".
                                string dst = dialog.FileName + "\\" + Path.GetFileNameWithoutExtension(file) + "." + this.ext.Text;
                                Console.WriteLine(Path.GetFileNameWithoutExtension(file));
                                ConvertMedia(file, dst);
                                Res("Audio/video in folder converted! (" + (itr2 + 1) + "/" + fileArr.Length + ")");
                            }
                        }
                        else
                        {
                            bool isImage = Array.Exists(imageFiles, element => element.Equals(this.ext.Text, StringComparison.OrdinalIgnoreCase));
                            if (isImage)
                            {
                                try
                                {
                                    string newExt = this.ext.Text;
                                    taskBin.Add(Task.Run(() =>
                                    {
                                        FileInfo sourceFile = new FileInfo(path);
                                        using (var image = new ImageMagick.MagickImage(sourceFile.FullName))
                                        {
                                            image.Write(Path.Combine(dialog.FileName, Path.GetFileNameWithoutExtension(path) + "." + newExt));
                                        }
                                    }));
                                    Res("Image file preloaded! (" + (index) + "/" + list.Items.Count + ")");
                                }
                                catch { }
                                continue;
                            }
                            string dst = dialog.FileName + "\\" + Path.GetFileNameWithoutExtension(path) + "." + this.ext.Text;
                            Console.WriteLine(Path.GetFileNameWithoutExtension(path));
                            ConvertMedia(path, dst);
                            Res("Audio/video file converted! (" + (index) + "/" + list.Items.Count + ")");
                        }
                    }
                    if (taskBin.Count > 0)
                    {
                        // The estimate assumes one second per queued image. For example, 30 images
                        // show a time 30 seconds from now.
                        DateTime end = DateTime.Now.AddSeconds(taskBin.Count);
                        Res("Converting all images... Estimated completion time: " + end.ToString("hh:mm:ss tt"));
                        // Blocks until every image task ends. A failure in any task surfaces here
                        // as an exception and leads to the failure message below.
                        Task.WaitAll(taskBin.ToArray());
                    }
                    // Reached only if no exception escaped the loop. ConvertMedia failures return
                    // false rather than throw, so they do not change this message.
                    Res("All files in list successfully converted!");
                }
            }
            catch (Exception)
            {
                Res("Some files in list may have failed to convert.");
            }

        }

        /// <summary>
        /// Folders are stored as single entries and only expanded into files during conversion or
        /// tagging.
        /// </summary>
        private void addFolder_Click(object sender, EventArgs e)
        {
            var dialog = new CommonOpenFileDialog();
            dialog.AddToMostRecentlyUsedList = true;
            dialog.IsFolderPicker = true;
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                foreach (String file in dialog.FileNames) { this.list.Items.Add(file); }
            }
        }

        /// <summary>
        /// Runs the manual branch of SetDefaultTags for each file. After each file, messages are
        /// pumped for 50 ms inside folders and 5 seconds for single list entries, giving time to
        /// the panel that branch opens.
        /// </summary>
        private void manualTag_Click(object sender, EventArgs e)
        {
            try
            {
                int index = 0;
                foreach (string path in list.Items)
                {
                    FileAttributes attr = File.GetAttributes(path);
                    index++;
                    if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        string[] fileArr = Directory.GetFiles(path);
                        foreach (string file in fileArr)
                        {
                            Console.WriteLine(Path.GetFileNameWithoutExtension(file));
                            // A file the tag library cannot open throws here and ends the run for
                            // every remaining entry.
                            SetDefaultTags(file, Path.GetFileNameWithoutExtension(file), true, "");
                            Wait(50);
                            Res("File in folder tagged!");
                        }
                    }
                    else
                    {
                        Console.WriteLine(Path.GetFileNameWithoutExtension(path));
                        SetDefaultTags(path, Path.GetFileNameWithoutExtension(path), true, "");
                        Wait(5000);
                        Res("File tagged! (" + index + "/" + list.Items.Count + ")");
                    }
                }
                Res("All files in list successfully tagged!");
            }
            catch (Exception)
            {
                Res("Some files in list may have failed to tag.");
            }
        }

        /// <summary>
        /// Runs the smart branch for each file in turn. Each file does its own lyrics lookup and
        /// save before the next starts.
        /// </summary>
        private void smartTag_Click(object sender, EventArgs e)
        {
            try
            {
                int index = 0;
                foreach (string path in list.Items)
                {
                    FileAttributes attr = File.GetAttributes(path);
                    index++;
                    if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        string[] fileArr = Directory.GetFiles(path);
                        foreach (string file in fileArr)
                        {
                            Console.WriteLine(Path.GetFileNameWithoutExtension(file));
                            SetDefaultTags(file, Path.GetFileNameWithoutExtension(file), false, "");
                            Res("File in folder tagged!");
                        }
                    }
                    else
                    {
                        Console.WriteLine(Path.GetFileNameWithoutExtension(path));
                        SetDefaultTags(path, Path.GetFileNameWithoutExtension(path), false, "");
                        Res("File tagged! (" + (index) + "/" + list.Items.Count + ")");
                    }
                }
                Res("All files in list successfully tagged!");
            }
            catch (Exception)
            {
                Res("Some files in list may have failed to tag.");
            }

        }

        private void MediaConverter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lists the formats the routing understands. Any other typed format is passed straight to
        /// ffmpeg as the output extension.
        /// </summary>
        private void formatHint_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Select the format to convert all items in a list to. You may also type unlisted formats." + Environment.NewLine +
                "Audio/Video File Formats: mp3, aac, ogg, wma, wav, mp4, avi, wmv, mov, webm, mpg, mpeg, etc." + Environment.NewLine +
                @"Image File Formats: jpeg, jpg, gif, png, bmp, tif, tiff, raw, heic, hdr, dng, heif");
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
    }
}
