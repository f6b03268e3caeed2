/*
 * Converts files listed in the media converter window and checks the output by file name and, for
 * images, by the leading JPEG marker. Input files are made with ffmpeg, and each path the dialogs
 * ask for is queued with UI.Answer just before the click that opens them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRALAVO.Tests
{
    public class MediaConverterTests
    {
        [Fact]
        public void ConvertTurnsAListedAudioFileIntoTheChosenFormatInTheChosenFolder()
        {
            string dir = UI.Temp("convert"), output = UI.Temp("converted");
            // The braces in the name check that it survives into both the output file name and the
            // status text unchanged.
            string wav = Path.Combine(dir, "a{1}.wav");
            UI.Ffmpeg("-f lavfi -i sine=d=1 \"" + wav + "\"");
            var form = new MediaConverter();
            form.Show();
            var status = new List<string>();
            // Each status text is recorded as it is set, because the label has already moved on by
            // the time the convert click returns.
            UI.Get<Label>(form, "result").TextChanged += (s, e) => status.Add(((Label)s).Text);
            UI.Answer(wav);
            UI.Click(form, "addList");
            UI.Answer(output);
            UI.Click(form, "convert");
            // Made without a format argument, the converter writes mp3 here.
            Assert.True(File.Exists(Path.Combine(output, "a{1}.mp3")));
            Assert.Contains("Converting a{1}...", status);
            form.Close();
        }

        [Fact]
        public void ImagesListedSinglyAndAsAFolderLandInTheChosenFolderInTheNewFormat()
        {
            string dir = UI.Temp("images"), folder = UI.Temp("imagefolder"), output = UI.Temp("jpgs");
            UI.Ffmpeg("-f lavfi -i color=c=red:s=16x16 -frames:v 1 \"" + Path.Combine(dir, "single.png") + "\"");
            UI.Ffmpeg("-f lavfi -i color=c=blue:s=16x16 -frames:v 1 \"" + Path.Combine(folder, "infolder.png") + "\"");
            var form = new MediaConverter("jpg");
            form.Show();
            UI.Answer(Path.Combine(dir, "single.png"));
            UI.Click(form, "addList");
            UI.Answer(folder);
            UI.Click(form, "addFolder");
            UI.Answer(output);
            UI.Click(form, "convert");
            foreach (string name in new[] { "single.jpg", "infolder.jpg" })
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(Path.Combine(output, name)).Take(2));
            form.Close();
        }
    }
}
