using System.IO;
using Xunit;

namespace DRALAVO.Tests
{
    public class MediaConverterTests
    {
        [Fact]
        public void ConvertTurnsAListedAudioFileIntoTheChosenFormatInTheChosenFolder()
        {
            string dir = UI.Temp("convert"), output = UI.Temp("converted");
            string wav = Path.Combine(dir, "tone.wav");
            UI.Ffmpeg("-f lavfi -i sine=d=1 \"" + wav + "\"");
            var form = new MediaConverter();
            form.Show();
            UI.Answer(wav);
            UI.Click(form, "addList");
            UI.Answer(output);
            UI.Click(form, "convert");
            Assert.True(File.Exists(Path.Combine(output, "tone.mp3")));
            form.Close();
        }
    }
}
