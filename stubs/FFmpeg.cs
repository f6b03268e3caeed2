// Stand-in for Javi.FFmpeg, a wrapper around the ffmpeg program that no registry serves. It runs
// the given ffmpeg with the caller's parameters, waits, and throws when the conversion fails.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Javi.FFmpeg
{
    public class FFmpeg : IDisposable
    {
        readonly string path;

        public FFmpeg(string ffmpegPath)
        {
            path = MapPath(ffmpegPath);
        }

        // The paths the program builds are joined with '\'; a native program does not get Mono's
        // path mapping, so they are mapped here.
        static string MapPath(string s)
        {
            return Path.DirectorySeparatorChar == '\\' ? s : s.Replace('\\', Path.DirectorySeparatorChar);
        }

        public void Run(string input, string output, string parameters)
        {
            Run(input, output, parameters, CancellationToken.None);
        }

        public void Run(string input, string output, string parameters, CancellationToken cancellationToken)
        {
            // The program's own dialogs have already asked about overwriting the output.
            var info = new ProcessStartInfo(path, "-nostdin -y -loglevel error " + MapPath(parameters))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            using (var process = Process.Start(info))
            using (cancellationToken.Register(() => { try { process.Kill(); } catch { } }))
            {
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                cancellationToken.ThrowIfCancellationRequested();
                if (process.ExitCode != 0) throw new InvalidOperationException("ffmpeg failed: " + errors);
            }
        }

        public void Dispose() { }
    }
}
