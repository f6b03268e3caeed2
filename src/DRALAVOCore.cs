/*
 * Finds lyrics, album and year for a song by scraping AZLyrics, converts media with the ffmpeg
 * tools, and writes tags into audio files with TagLib. getLyrics is the entry point for lyrics. It
 * calls generateArtistDetailsIfNeeded to fill a disk cache of artist lists and artist pages, then
 * getArtistDetails to read that cache and pull out the song's lyrics. When the artist is not found
 * but a cached entry matches the song name, the two calls share the static useAltSearchChar flag.
 * The flag tells getLyrics to swap artist and title, so it must be read right after
 * generateArtistDetailsIfNeeded returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;
using YoutubeExplode.Videos.Streams;

namespace DRALAVO
{
    public class DRALAVOCore
    {
        /// <summary>
        /// Form used to show popups from the lyrics code, so it must be set before any lookup runs
        /// with popups enabled.
        /// </summary>
        public static Form1 headerForm;
        /// <summary>
        /// Page from the getLyrics overload, kept so its artist and title can be swapped
        /// mid-lookup; every return path of getLyrics sets it back to null.
        /// </summary>
        public static LyricsPage lastKnownLyricsPage = null;
        public static string status = "Unknown";
        public static string log = "Log";
        /// <summary>
        /// Set true by generateArtistDetailsIfNeeded when the given artist is really the song
        /// title, and read by getLyrics right after that call; both reset it to false before a
        /// lookup.
        /// </summary>
        private static bool useAltSearchChar = false;

        /// <summary>
        /// Holds the chosen muxed and audio streams and the title for one video; Reset clears all
        /// three so the value can be reused for the next video.
        /// </summary>
        public struct StreamDetails
        {
            public IStreamInfo muxedStreamInfo;
            public IStreamInfo audioStreamInfo;
            public string videoTitle;

            public void Reset()
            {
                muxedStreamInfo = null;
                audioStreamInfo = null;
                videoTitle = null;
            }
        }

        /// <summary>
        /// Tag values for one song, in the shape SetMetadata(string, SongTags) turns into the
        /// positional array SetMetadataFile expects.
        /// </summary>
        public struct SongTags
        {
            public string fileName;
            public string title;
            public string artist;
            public string album;
            public string lyrics;
            public string year;

            public SongTags(string fN, string t, string ar, string al, string l, string y)
            {
                fileName = fN; title = t; artist = ar; album = al; lyrics = l; year = y;
            }
        }

        /// <summary>
        /// Returns false as soon as one of the three ffmpeg tool executables is missing from the
        /// startup folder.
        /// </summary>
        public static bool CoreFilesExist()
        {
            string essentialFilesPath = Application.StartupPath + "\\";
            string[] essentialFiles = new string[]
            {
                essentialFilesPath + "ffmpeg.exe",
                essentialFilesPath + "ffplay.exe",
                essentialFilesPath + "ffprobe.exe"
            };
            foreach (string essentialFile in essentialFiles)
            {
                if (!File.Exists(essentialFile)) return false;
            }
            return true;
        }

        /// <summary>
        /// Drops each invalid file name character, for example "AC/DC" becomes "ACDC"; contrast
        /// ReplaceIllegalCharacters, which keeps the length by writing '_'.
        /// </summary>
        public static string RemoveInvalidFileNameChars(string input)
        {
            var invalidChars = Path.GetInvalidFileNameChars();
            return new string((from c in input where !invalidChars.Contains(c) select c).ToArray());
        }

        /// <summary>
        /// True only when the whole file text is exactly "true", so a trailing newline or "True"
        /// reads as false; a missing file throws FileNotFoundException from File.ReadAllText.
        /// </summary>
        public static bool GetLowMemoryModeEnabled()
        {
            if(File.ReadAllText(Application.UserAppDataPath + "\\LMM.txt") == "true")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule as GetLowMemoryModeEnabled, for the quick-tag setting in QT.txt.
        /// </summary>
        public static bool GetQuickTagEnabled()
        {
            if (File.ReadAllText(Application.UserAppDataPath + "\\QT.txt") == "true")
            {
                return true;
            }
            return false;
        }

        public static string GetWebsiteData(string websiteLink)
        {
            // Decodes the response as UTF-8 whatever charset the server declares.
            return Encoding.UTF8.GetString(GetWebsiteByteData(websiteLink));
        }

        /// <summary>
        /// Downloads the whole response into memory with a new WebClient and logs the URL first;
        /// network errors propagate to the caller.
        /// </summary>
        static byte[] GetWebsiteByteData(string websiteLink)
        {
            Console.WriteLine(websiteLink);
            WebClient myWebClient = new WebClient();
            return myWebClient.DownloadData(websiteLink);
        }

        /// <summary>
        /// Returns false on any exception, including a missing ffmpeg.exe; ffmpeg picks the output
        /// format from the target file's extension.
        /// </summary>
        public static bool ConvertMedia(string source, string target)
        {
            try
            {
                Console.WriteLine(target);
                using (var ffmpeg = new Javi.FFmpeg.FFmpeg(Application.StartupPath + "\\ffmpeg.exe"))
                {
                    // Paths are quoted so spaces survive.
                    string args = @"-i " + "\"" + source + "\"" + " \"" + target + "\"";
                    ffmpeg.Run(source, target, args);
                    return true;
                }
            } catch
            {
                return false;
            }
        }

        /// <summary>
        /// The term is appended to the query string as given.
        /// </summary>
        static string GetSearchDataFromTerm(string term)
        {
            return GetWebsiteData("https://www.youtube.com/results?search_query=" + term);
        }

        /// <summary>
        /// Busy-waits while pumping the message loop so the UI stays responsive; ms of zero or less
        /// returns at once.
        /// </summary>
        public static void Wait(int ms)
        {
            DateTime start = DateTime.Now;
            while ((DateTime.Now - start).TotalMilliseconds < ms) Application.DoEvents();
        }

        public static bool CheckIfValidLink(string link)
        {
            // A plain substring test, so any URL containing the watch path passes, including ones
            // with extra parameters.
            if (link.Contains("youtube.com/watch?v=")) return true;
            return false;
        }

        /// <summary>
        /// Expects at least six entries in the order lyrics, title, performer, album, year, genre.
        /// Fewer entries throw before Save, so the file is left unchanged.
        /// </summary>
        static void SetMetadataFile(string fileName, string[] metadata)
        {
                TagLib.File tagFile = TagLib.File.Create(fileName);
                tagFile.Tag.Lyrics = metadata[0];
                // \p{C} strips Unicode control, format and private-use characters, which scraped
                // titles can carry; lyrics at index 0 are kept as they are so their line breaks
                // survive.
                tagFile.Tag.Title = Regex.Replace(metadata[1], @"\p{C}+", string.Empty);
                tagFile.Tag.Performers = new string[] { Regex.Replace(metadata[2], @"\p{C}+", string.Empty) };
                tagFile.Tag.Album = Regex.Replace(metadata[3], @"\p{C}+", string.Empty);
                try
                {
                    // A year that does not parse, such as "" or "n/a", is ignored and the file's
                    // existing year is kept.
                    tagFile.Tag.Year = uint.Parse(Regex.Replace(metadata[4], @"\p{C}+", string.Empty));
                } catch { }
                tagFile.Tag.Genres = new string[] { Regex.Replace(metadata[5], @"\p{C}+", string.Empty) };
                tagFile.Save();
        }

        public static void SetMetadata(string[] metadata)
        {
            // Tags the Metadata.txt file under the per-user app data folder, which TagLib must be
            // able to open as a media file.
            SetMetadataFile(Application.UserAppDataPath + "\\Metadata.txt", metadata);
        }

        public static void SetMetadata(string fileName, string[] metadata)
        {
            SetMetadataFile(fileName, metadata);
        }
        
        public static void SetMetadata(string fileName, SongTags st)
        {
            // The genre slot is given "", so the file's genre is set to an empty string.
            SetMetadataFile(fileName, new string[] { st.lyrics, st.title, st.artist, st.album, st.year, "" });
        }

        /// <summary>
        /// Returns the text inside the element whose id is notes_ plus Version. A page without
        /// "Patch Notes", a missing id, no closing tag or any download error all give the fallback
        /// message.
        /// </summary>
        public static string GetPatchNotes(string Version)
        {
            try
            {
                string dta = GetWebsiteData("http://www.patchnotes.example/dralavo/patch_notes.aspx");
                string readLetters = "";
                int detectNotesAndRead = 0;
                if (dta.Contains("Patch Notes"))
                {
                    // State 0 looks for the id, state 1 skips to the end of that tag, and state 2
                    // collects text up to "</p>". The id is matched whole, closing quote included.
                    foreach (char c in dta)
                    {
                        // The buffer is cleared at each state change, so the "</p>" test in state
                        // 2 only sees the notes text.
                        readLetters += c;
                        if (readLetters.Contains("id=\"notes_" + Version + "\""))
                        {
                            readLetters = "";
                            detectNotesAndRead = 1;
                        }
                        if (detectNotesAndRead == 1)
                        {
                            if (readLetters.Contains(">"))
                            {
                                readLetters = "";
                                detectNotesAndRead = 2;
                            }
                        }
                        if (detectNotesAndRead == 2)
                        {
                            if (readLetters.Contains("</p>"))
                            {
                                // Drops the four characters of "</p>" that were just appended, so
                                // the notes come back without the closing tag.
                                readLetters = readLetters.Remove(readLetters.Length - 4);
                                return readLetters;
                            }
                        }
                    }
                }
            }
            catch { }
            return "Unable to fetch current news and patch notes from the server. Check back later.";
        }

        /// <summary>
        /// Returns { title, artist }. Bracketed parts are removed first, then the name is split on
        /// a hyphen and the artist found there replaces the passed-in artist.
        /// </summary>
        public static string[] FixVideoTitleArtist(string videoName, string videoArtist)
        {
            char[] leftBrackets = {'(', '['};
            char[] rightBrackets = {')', ']'};
            while (videoName.IndexOfAny(leftBrackets) != -1 && videoName.IndexOfAny(rightBrackets) != -1)
            {
                // Removes from the first left bracket to the first right bracket inclusive; "Tune
                // (Live) [HD]" loses "(Live)" on the first pass and "[HD]" on the second.
                int bracketIndex = videoName.IndexOfAny(leftBrackets);
                int bracketLength = videoName.IndexOfAny(rightBrackets) - bracketIndex;
                videoName = videoName.Remove(bracketIndex, bracketLength + 1);
            }
            // Splits at the first " - ", or else at the first hyphen, and replaces the artist that
            // was passed in. For example "Band - Tune" gives artist "Band" and title "Tune".
            if (videoName.Contains('-'))
            {
                // For "Band - Tune", " - " starts at 4, so hyphenIndex is 5, the hyphen itself;
                // Substring(0, 5) is "Band " and Remove(0, 6) leaves " Tune", and both are
                // trimmed.
                int hyphenIndex = videoName.Contains(" - ") ? videoName.IndexOf(" - ") + 1 : videoName.IndexOf('-');
                videoArtist = videoName.Substring(0, hyphenIndex).Trim();
                videoName = videoName.Remove(0, hyphenIndex + 1).Trim();
            }
            videoName = videoName.Replace(".mp4", "");
            videoName = Regex.Replace(videoName, @"\p{C}+", string.Empty);
            // Drops the " - Topic" suffix from channel names used as the artist, for example "Band
            // - Topic" becomes "Band".
            videoArtist = videoArtist.Replace(" - Topic", "");
            return new string[] { videoName, videoArtist };
        }

        public static string ReplaceIllegalCharacters(string input)
        {
            Console.WriteLine(input);
            Console.WriteLine(new string(input.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray()));
            // Keeps the length by writing '_' for each invalid file name character, so "AC/DC"
            // becomes "AC_DC".
            return new string(input.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
        }

        /// <summary>
        /// Builds "artist - title" from the cleaned pair, each part with invalid file name
        /// characters removed rather than replaced.
        /// </summary>
        public static string GetFixedVideoName(string videoName, string videoArtist)
        {
            string[] arr = FixVideoTitleArtist(videoName, videoArtist);
            return RemoveInvalidFileNameChars(arr[1]) + " - " + RemoveInvalidFileNameChars(arr[0]);
        }

        static string ReplaceInvalidChars(string filename)
        {
            // Splitting on every invalid character and joining with "" removes them, the same
            // result as RemoveInvalidFileNameChars; cache file names for artists and songs all go
            // through this.
            return string.Join("", filename.Split(Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// Removes only the listed tags and the quote entity; other markup and entities stay in the
        /// text.
        /// </summary>
        static string FixLyrics(string lyrics)
        {
            string[] toReplace = new string[] { "</div>", "&quot;", "<i>", "</i>", "<br>" };
            foreach (string str in toReplace) lyrics = lyrics.Replace(str, string.Empty);
            return lyrics;
        }

        /// <summary>
        /// link is a path relative to the site root, such as "lyrics/band/tune.html"; an empty link
        /// returns "" without any download.
        /// </summary>
        static string ExtractLyrics(string link, bool showPopups)
        {
            if (link == "")
            {
                Console.WriteLine("The song was found, but there was an error retrieving its link. " +
        "Check if the song was spelled right, then try again. " +
        "If error continues after trying again, do not attempt again for this song and consider reporting this issue to the developer.");
                return "";
            }
            link = "https://www.azlyrics.com/" + link;
            var lyricsData = GetWebsiteData(link);
            int endOfDisclaimer = lyricsData.IndexOf("that. -->");
            int endOfLyrics = lyricsData.IndexOf("</div>", endOfDisclaimer);
            // 9 is the length of the marker "that. -->". The slice ends where "</div>" starts. A
            // missing marker makes IndexOf throw, and getLyrics catches that.
            var lyrics = lyricsData.Substring(endOfDisclaimer + 9, endOfLyrics - endOfDisclaimer - 9);
            lyrics = FixLyrics(lyrics);
            // Popups go through headerForm, so it must be set when showPopups is true.
            if (showPopups)
            {
                headerForm.Popup("Successfully retrieved lyrics!");
            }
            return lyrics;
        }

        /// <summary>
        /// Cache layout under the parent of UserAppDataPath\LyricsContent\&lt;char&gt;\:
        /// artistList_&lt;char&gt;.dralavo holds the raw list page, &lt;artist&gt;.dralavo holds one
        /// artist's link, and details_&lt;artist&gt;.dralavo holds the artist page.
        /// </summary>
        static bool CharacterDirectoryExists(char searchChar)
        {
            // Directory.GetParent gives a DirectoryInfo whose string form is the parent path, so
            // the cache sits one level above UserAppDataPath.
            return Directory.Exists(Directory.GetParent(Application.UserAppDataPath) + 
                "\\LyricsContent\\" + searchChar.ToString());
        }

        static void GenerateCharacterDirectoryIfNeeded(char character)
        {
            if (!CharacterDirectoryExists(character))
            {
                Directory.CreateDirectory(Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + character.ToString());
            }
        }

        /// <summary>
        /// Reads one artist link and name after index and writes the link into
        /// &lt;name&gt;.dralavo. It returns the index of the closing "&lt;/a&gt;&lt;br&gt;" so the
        /// caller can resume there, or -1 when no further entry closes.
        /// </summary>
        static int generateArtistFileFromPage(char character, string page, int index)
        {
            // Skips the six characters of href=" and the two after them, so the stored link starts
            // two characters into the attribute value.
            int start = page.IndexOf("href=\"", index) + 8;
            int end = page.IndexOf("\">", start);
            string artistLink = page.Substring(start, end - start);
            // The name starts just after the next "\">", which closes the anchor's start tag.
            int secondEnd = page.IndexOf("\">", end) + 2;
            int finalEnd = page.IndexOf("</a><br>", secondEnd);
            if (finalEnd != -1)
            {
                if (finalEnd < page.Length)
                {
                    string artistName = page.Substring(secondEnd, finalEnd - secondEnd);
                    File.WriteAllText(Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + character.ToString() + "\\" + ReplaceInvalidChars(artistName) + ".dralavo", artistLink);
                    return finalEnd;
                }
            }
            return -1;
        }

        /// <summary>
        /// Splits the cached artist list page for one character into one small file per artist,
        /// which ArtistExistsInList then tests with File.Exists.
        /// </summary>
        static void generateArtistFilesForCharacter(char character)
        {
            string page = Encoding.UTF8.GetString(File.ReadAllBytes(Directory.GetParent(Application.UserAppDataPath)
                            + "\\LyricsContent\\" + character.ToString() + "\\artistList_" + character.ToString() + ".dralavo"));
            Console.WriteLine("WOW THIS IS GODLY");
            // A page without any anchor is treated as failed and the list file is deleted, so the
            // next generateArtistListIfNeeded call downloads it again.
            if (page.Contains("<a href=\""))
            {
                int index = page.IndexOf("<div class=\"col-sm-6 text-center artist-col\">");
                // Walks entry by entry from the artist column; generateArtistFileFromPage returns
                // -1 after the last entry, which ends the loop.
                while (index < page.Length && index != -1)
                {
                    index = generateArtistFileFromPage(character, page, index);
                }
            } else
            {
                Console.WriteLine("Artist list is corrupted or failed to process. Make sure you haven't been banned from AZLyrics and retry.");
                File.Delete(Directory.GetParent(Application.UserAppDataPath)
                            + "\\LyricsContent\\" + character.ToString() + "\\artistList_" + character.ToString() + ".dralavo");
            }
        }

        // https://www.azlyrics.com/k.html
        static void generateArtistListIfNeeded(char character)
        {
            // Downloads and splits a character's artist list only when its list file is missing;
            // any exception is logged and swallowed, so a failed download only shows up later as
            // an artist that cannot be found.
            try {
                if (!File.Exists(Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + character.ToString() + "\\artistList_" + character.ToString() + ".dralavo"))
                {
                    var link = "https://www.azlyrics.com/" + character.ToString() + ".html";
                    File.WriteAllBytes(Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + character.ToString() + "\\artistList_" + character.ToString() + ".dralavo", GetWebsiteByteData(link));
                    generateArtistFilesForCharacter(character);
                }
            } catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Returns the link file path for the artist or for the text before the artist's first
        /// comma, such as "Band" for "Band, Guest". It returns "!" when only a file named after the
        /// song exists, or "" when nothing matches.
        /// </summary>
        static string ArtistExistsInList(char searchChar, string artist, string songName)
        {
            string check = Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + searchChar.ToString() + "\\";
            string songCheck = Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + char.ToLower(songName.Trim()[0]).ToString() + "\\";
            if (File.Exists(check + ReplaceInvalidChars(artist) + ".dralavo"))
            {
                return check + ReplaceInvalidChars(artist) + ".dralavo";
            } else if (artist.IndexOf(",") != -1 && File.Exists(check + ReplaceInvalidChars(artist.Substring(0, artist.IndexOf(",")) + ".dralavo")))
            {
                return check + ReplaceInvalidChars(artist.Substring(0, artist.IndexOf(","))) + ".dralavo";
            } else if (File.Exists(songCheck + ReplaceInvalidChars(songName) + ".dralavo"))
            {
                // "!" tells generateArtistDetailsIfNeeded that the given title matched an artist,
                // so the two fields were most likely entered the other way round.
                return "!";
            }
            return "";
        }

        /// <summary>
        /// Looks up the song name as an artist in the directory of the song's first letter and
        /// returns that link file path, or "" when it is missing.
        /// </summary>
        static string ArtistExistsInList(string artist, string songName)
        {
            string songCheck = Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + char.ToLower(songName.Trim()[0]).ToString() + "\\";
            if (File.Exists(songCheck + ReplaceInvalidChars(songName) + ".dralavo"))
            {
                return songCheck + ReplaceInvalidChars(songName) + ".dralavo";
            }
            return "";
        }

        /// <summary>
        /// Makes sure details_&lt;artist&gt;.dralavo exists for this lookup. It returns true at
        /// once when cached, and false after deleting the character's artist list when neither name
        /// matches an artist.
        /// </summary>
        static bool generateArtistDetailsIfNeeded(char searchChar, string songName, string artist)
        {
            if (File.Exists(Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + searchChar.ToString()
                    + "\\details_" + ReplaceInvalidChars(artist) + ".dralavo"))
            {
                return true;
            }

            // Both the artist's first letter and the song's first letter are prepared, because the
            // song name may turn out to be the artist; a blank song name throws here.
            GenerateCharacterDirectoryIfNeeded(searchChar);
            GenerateCharacterDirectoryIfNeeded(char.ToLower(songName.Trim()[0]));

            generateArtistListIfNeeded(searchChar);
            generateArtistListIfNeeded(char.ToLower(songName.Trim()[0]));

            // Cleared before the lookup so a value left by an earlier call cannot cause a swap.
            useAltSearchChar = false;

            string check = ArtistExistsInList(searchChar, artist, songName);

            // On the swap path check is replaced by the path of the link file named after the
            // song.
            if (check == "!")
            {
                check = ArtistExistsInList(artist, songName);
                useAltSearchChar = true;
            }

            if (check.Equals(""))
            {
                Console.WriteLine("Could not find artist \"" + artist + "\". Try again or check the spelling of the artist's name. If error continues after trying again: do not keep trying: " +
                    "the artist may not be popular enough for their lyrics to be widespread, or you may have been banned from AZLyrics.");
                // Removing the list makes the next attempt download it again, in case the cached
                // copy was stale.
                File.Delete(Directory.GetParent(Application.UserAppDataPath)
                            + "\\LyricsContent\\" + searchChar.ToString() + "\\artistList_" + searchChar.ToString() + ".dralavo");
                return false;
            }

            // Swaps the names locally so the details file is stored under the name that was really
            // the artist; getLyrics does the same swap using the flag.
            if (useAltSearchChar)
            {
                searchChar = char.ToLower(songName.Trim()[0]);
                var tempHold = songName;
                songName = artist;
                artist = tempHold;
            }

            Console.WriteLine("Artist found, getting link");
            // The link file holds the artist page path below the character's folder on the site.
            string toGet = "https://www.azlyrics.com/" + searchChar.ToString() + "/" + File.ReadAllText(check);
            Console.WriteLine(toGet);

            WebClient myWebClient = new WebClient();
            byte[] myDataBuffer = myWebClient.DownloadData(toGet);

            // Cached under the artist name, so later lookups for other songs by the same artist
            // skip the download.
            File.WriteAllBytes(Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + searchChar.ToString()
                    + "\\details_" + ReplaceInvalidChars(artist) + ".dralavo", myDataBuffer);

            return true;
        }

        /// <summary>
        /// Returns the index of the song's entry, marked by {s:" before the title, in the artist
        /// page; the title is also tried with "&amp;" written as "And", and -1 means neither form
        /// occurs anywhere on the page.
        /// </summary>
        static int pageSongNameLocation(string page, string songName)
        {
            List<string> toCheck = new List<string>();
            toCheck.Add(songName);
            if(songName.Contains("&"))
            toCheck.Add(songName.Replace("&", "And"));
            string found = null;
            foreach(string str in toCheck)
            {
                Console.WriteLine(str);
                if (page.IndexOf(str, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    found = str;
                    break;
                }
            }
            if (found == null) return -1;
            // found keeps the spelling that matched anywhere on the page, and only that spelling
            // is then searched for as an entry.
            Console.WriteLine(found);
            // This search ignores case too, so a title whose case differs from the page is found.
            return page.IndexOf("{s:\"" + found, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds the lyrics path straight from the song's slug in the artist page and returns the
        /// lyrics, or null when the slug does not appear.
        /// </summary>
        static string getSongDetailsQuickly(char searchChar, string page, string songName, string artistName, bool showPopups)
        {
            // For "Don't Stop!" the slug is "dontstop".
            string cleanSongName = Regex.Replace(songName, "[^a-zA-Z0-9]", string.Empty).ToLower();
            int hopIndex = page.IndexOf("/" + cleanSongName) + 1;
            if (page.Contains("/" + cleanSongName))
            {
                string link = "";
                // Walks back from the '/' before the slug, prepending characters until the text
                // holds "lyrics/". For ".../lyrics/band/dontstop" this yields "lyrics/band/", and
                // appending the slug gives "lyrics/band/dontstop.html".
                for (int stepIndex = hopIndex - 1; stepIndex > 0; stepIndex--)
                {
                    link = link.Insert(0, page[stepIndex].ToString());
                    if (link.Contains("lyrics/"))
                    {
                        break;
                    }
                }
                link += cleanSongName + ".html";
                Console.WriteLine("new link is " + link);
                return ExtractLyrics(link, showPopups);
            }
            return null;
        }

        /// <summary>
        /// Returns { album, year } for the song whose link first appears at endIndex, read from the
        /// last bold album heading before it.
        /// </summary>
        static string[] GetAlbumAndYearFromPage(string page, int endIndex)
        {
            int albumStart = page.Substring(0, endIndex).LastIndexOf("<b>\"");
            // The length reaches seven characters past the album's closing quote, and
            // Remove(album.Length - 7) strips them again at the end. For a heading <b>"Name"</b>
            // (2001), those seven are "</b> ( and the year is the next four characters.
            string album = page.Substring(albumStart + 4, page.IndexOf("\"", albumStart + 4) - albumStart + 3);
            string year = page.Substring(albumStart + 4 + album.Length, 4);
            int temp = 0;
            // A year that is not four digits becomes "".
            if (!int.TryParse(year, out temp)) year = "";
            // A song under the "other songs:" heading has no album, so only the year is kept.
            if (page.Substring(0, endIndex).Contains("other songs:")) return new string[] { "", year };
            return new string[] { album.Remove(album.Length - 7), year };
        }

        /// <summary>
        /// Returns { lyrics, album, year }, using the quick link path for lyrics when it works and
        /// the page's h: link otherwise.
        /// </summary>
        static string[] getSongDetailsFromArtist(char searchChar, string page, string songName, string artistName, bool showPopups)
        {
            Console.WriteLine("The delta is sc:" + searchChar + " sn" + songName + " an" + artistName);
            string quickDetails = getSongDetailsQuickly(searchChar, page, songName, artistName, showPopups);
            int nameIndex = pageSongNameLocation(page, songName);
            // Without the song in the song list, album and year are unknown, so the quick path's
            // lyrics come back alone.
            if (nameIndex == -1 && quickDetails != null) return new string[] { quickDetails, "", "" };
            if (nameIndex == -1)
            {
                if (showPopups)
                {
                    Console.WriteLine("MUST SHOW POPUP");
                    headerForm.Popup("The artist was found, but the song could not be found. Make sure there are no typos or extra spaces in the title. " +
                        "If the song you are looking for is new, try again. If the problem persists after trying again: do not try again, the song may not be popular enough " +
                        "or you may have been banned from AZLyrics.");
                }
                // The cached artist page is deleted so the next lookup fetches a fresh copy, in
                // case the song was added since.
                File.Delete(Directory.GetParent(Application.UserAppDataPath)
                            + "\\LyricsContent\\" + searchChar.ToString() + "\\details_" + ReplaceInvalidChars(artistName) + ".dralavo");
                return new string[] { "", "", "" };
            }
            // Skips the four characters of {s:" that open the entry.
            nameIndex += 4;
            // Skips the six characters of ", h:" and one more character, so linkStart points one
            // character into the link value.
            int linkStart = page.IndexOf("\", h:\"", nameIndex) + 7;
            // The album search stops at the first place the link text appears, so a heading after
            // that point is not used.
            string[] albumAndYear = GetAlbumAndYearFromPage(page, page.IndexOf(page.Substring(linkStart, page.IndexOf("\"", linkStart) - linkStart)));
            Console.WriteLine("Album is " + albumAndYear[0] + " and year is " + albumAndYear[1]);
            // Lyrics from the quick path win over the h: link, but album and year still come from
            // the entry.
            if (quickDetails != null) return new string[] { quickDetails, albumAndYear[0], albumAndYear[1] };
            string linkLyrics = page.Substring(linkStart, page.IndexOf("\"", linkStart) - linkStart);
            string songLyrics = ExtractLyrics(linkLyrics, showPopups);
            return new string[] { songLyrics, albumAndYear[0], albumAndYear[1] };
        }

        /// <summary>
        /// Reads the cached artist page and looks up the song in it, or returns null when no
        /// details file exists under either name.
        /// </summary>
        static string[] getArtistDetails(char searchChar, string songName, string artist, bool showPopups)
        {
            if (!File.Exists(Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + searchChar.ToString()
                    + "\\details_" + ReplaceInvalidChars(artist) + ".dralavo"))
            {
                Console.WriteLine("hbu " + Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + searchChar.ToString() + "\\details_" + ReplaceInvalidChars(artist) + ".dralavo");
                // Falls back to a details file named after the song, which covers artist and title
                // entered the other way round.
                if (File.Exists(Directory.GetParent(Application.UserAppDataPath)
                    + "\\LyricsContent\\" + searchChar.ToString()
                    + "\\details_" + ReplaceInvalidChars(songName) + ".dralavo"))
                {
                    Console.WriteLine("Swapped indeed");
                    artist = songName;
                }
                else return null;
            }
            string page = Encoding.UTF8.GetString(File.ReadAllBytes(Directory.GetParent(Application.UserAppDataPath) + 
                "\\LyricsContent\\" + searchChar.ToString() + "\\details_" + ReplaceInvalidChars(artist) + ".dralavo"));

            // Title-casing changes only the entry search, which ignores case; the quick path
            // lowercases the name again.
            songName = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(songName);

            return getSongDetailsFromArtist(searchChar, page, songName, artist, showPopups);
        }

        /// <summary>
        /// Keeps the page so getLyrics can swap its artist and title fields if the lookup finds
        /// them reversed.
        /// </summary>
        public static string[] getLyrics(string songName, string artistName, bool LowMemoryMode, bool ShowPopups, LyricsPage lyricsPage)
        {
            lastKnownLyricsPage = lyricsPage;
            return getLyrics(songName, artistName, LowMemoryMode, ShowPopups);
        }

        /// <summary>
        /// Returns { lyrics, album, year }, or null on failure; lyrics can be "" when the song was
        /// not found on the artist page.
        /// </summary>
        public static string[] getLyrics(string songName, string artistName, bool LowMemoryMode, bool ShowPopups)
        {
            useAltSearchChar = false;

            // Returns null and clears the page reference when either name is empty or
            // LowMemoryMode is false.
            if (!(artistName.Length > 0 && songName.Length > 0 && LowMemoryMode))
            {
                Console.WriteLine("You need to enter an artist name and song name!");
                lastKnownLyricsPage = null;
                return null;
            }

            try {
                // The cache folder is chosen by the artist's lowercased first character.
                char c = char.ToLower(artistName[0]);

                generateArtistDetailsIfNeeded(c, songName, artistName);

                // Must be read right after generateArtistDetailsIfNeeded, which is the only code
                // that sets the flag true.
                if (useAltSearchChar)
                {
                    c = char.ToLower(songName.Trim()[0]);
                    var tempHold = songName;
                    songName = artistName;
                    artistName = tempHold;
                    if (lastKnownLyricsPage != null) lastKnownLyricsPage.SwapArtistAndTitle();
                }

                // Cleared before the details lookup so it does not hold a page from an earlier
                // lookup.
                lastKnownLyricsPage = null;

                // Exceptions from cache I/O, downloads or parsing are logged, and null is
                // returned.
                return getArtistDetails(c, songName, artistName, ShowPopups);
            } catch (Exception e)
            {
                Console.WriteLine("Failed to retrieve lyrics: " + e.ToString());
            }
            lastKnownLyricsPage = null;
            return null;
        }
    }
}
