// Stand-in for YoutubeExplode.Converter, which no registry serves here. It downloads the given
// streams with YoutubeExplode and muxes them with ffmpeg into the output file, whose extension
// picks the container.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using YoutubeExplode.Videos;
using YoutubeExplode.Videos.Streams;

namespace YoutubeExplode.Converter
{
    public class ConversionRequest
    {
        public ConversionRequest(string outputFilePath)
        {
            OutputFilePath = outputFilePath;
        }

        public string OutputFilePath { get; }
    }

    public class ConversionRequestBuilder
    {
        readonly string outputFilePath;

        public ConversionRequestBuilder(string outputFilePath)
        {
            this.outputFilePath = outputFilePath;
        }

        public ConversionRequest Build()
        {
            return new ConversionRequest(outputFilePath);
        }
    }

    public static class ConversionExtensions
    {
        public static async ValueTask DownloadAsync(this VideoClient videoClient, IReadOnlyList<IStreamInfo> streamInfos, ConversionRequest request, IProgress<double> progress = null, CancellationToken cancellationToken = default)
        {
            var parts = new List<string>();
            try
            {
                foreach (var streamInfo in streamInfos)
                {
                    string part = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "." + streamInfo.Container.Name);
                    parts.Add(part);
                    await videoClient.Streams.DownloadAsync(streamInfo, part, null, cancellationToken);
                }
                string inputs = string.Join(" ", parts.Select(p => "-i \"" + p + "\""));
                using (var ffmpeg = new Javi.FFmpeg.FFmpeg(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ffmpeg.exe")))
                {
                    ffmpeg.Run(parts[0], request.OutputFilePath, inputs + " \"" + request.OutputFilePath + "\"", cancellationToken);
                }
                // Progress is reported once, as 1 after muxing, and the stream downloads get no
                // progress. The library instead reports fractional progress throughout the
                // download.
                progress?.Report(1);
            }
            finally
            {
                foreach (var part in parts) File.Delete(part);
            }
        }
    }
}
