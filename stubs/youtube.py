"""Stand-in for YouTube (www.youtube.com), part of the web stand-in. It answers from the catalogue
youtube.json what YoutubeExplode asks (watch page, /sw.js_data, the player API and the stream URLs
it lists, read by &range=from-to) and the pages DRALAVO scrapes itself (/results and /playlist).
Each video's media are made once with ffmpeg from a test pattern and a tone: a muxed mp4 (H.264 +
AAC), an audio-only and a video-only stream."""
import hashlib
import json
import os
import re
import subprocess

HERE = os.path.dirname(os.path.abspath(__file__))
# itag: (file, mime type, bitrate, quality label)
STREAMS = {
    18: ("muxed.mp4", 'video/mp4; codecs="avc1.42001E, mp4a.40.2"', 400000, "180p"),
    140: ("audio.m4a", 'audio/mp4; codecs="mp4a.40.2"', 128000, None),
    160: ("video.mp4", 'video/mp4; codecs="avc1.4d400c"', 300000, "180p"),
}
FILLER = '{"responseContext":{"serviceTrackingParams":[{"service":"GFEEDBACK","params":[{"key":"e","value":"0"}]}]}},\n'


def load():
    with open(os.path.join(HERE, "youtube.json"), encoding="utf-8") as f:
        catalogue = json.load(f)
    return {v["id"]: v for v in catalogue["videos"]}, {p["id"]: p for p in catalogue["playlists"]}


def media(state, video):
    """The three streams of a video, made on first use."""
    folder = os.path.join(state, "youtube", video["id"])
    if not os.path.exists(os.path.join(folder, "done")):
        os.makedirs(folder, exist_ok=True)
        tone = 300 + int(hashlib.md5(video["id"].encode()).hexdigest(), 16) % 600
        source = ["-f", "lavfi", "-i", "testsrc=size=320x180:rate=15:duration=%d" % video["seconds"],
                  "-f", "lavfi", "-i", "sine=frequency=%d:duration=%d" % (tone, video["seconds"])]
        for name, codecs in (("muxed.mp4", ["-c:v", "libx264", "-pix_fmt", "yuv420p", "-c:a", "aac"]),
                             ("audio.m4a", ["-vn", "-c:a", "aac"]),
                             ("video.mp4", ["-an", "-c:v", "libx264", "-pix_fmt", "yuv420p"])):
            subprocess.run(["ffmpeg", "-nostdin", "-y", "-loglevel", "error"] + source + codecs + ["-f", "mp4", os.path.join(folder, name)], check=True)
        open(os.path.join(folder, "done"), "w").close()
    return folder


def player_response(state, video):
    if video is None:
        return {"playabilityStatus": {"status": "ERROR", "reason": "This video is unavailable"}}
    folder = media(state, video)
    formats = []
    for itag, (name, mime, bitrate, label) in STREAMS.items():
        stream = {"itag": itag, "url": "https://www.youtube.com/videoplayback?id=%s&itag=%d" % (video["id"], itag),
                  "mimeType": mime, "bitrate": bitrate, "contentLength": str(os.path.getsize(os.path.join(folder, name)))}
        if label:
            stream.update({"qualityLabel": label, "width": 320, "height": 180, "fps": 15})
        formats.append(stream)
    return {
        "playabilityStatus": {"status": "OK"},
        "videoDetails": {"videoId": video["id"], "title": video["title"], "lengthSeconds": str(video["seconds"]),
                         "channelId": video["channelId"], "author": video["channel"], "shortDescription": "",
                         "viewCount": "1000", "keywords": [], "thumbnail": {"thumbnails": []}},
        "microformat": {"playerMicroformatRenderer": {"uploadDate": video["uploaded"] + "T00:00:00-07:00"}},
        "streamingData": {"formats": formats[:1], "adaptiveFormats": formats[1:]},
    }


def watch_page(state, video_id, video):
    meta = ('<meta property="og:url" content="https://www.youtube.com/watch?v=%s">\n'
            '<meta itemprop="uploadDate" content="%s">\n' % (video_id, video["uploaded"])) if video else ""
    return ("<!DOCTYPE html>\n<html><head><title>%s - YouTube</title>\n%s</head>\n<body>\n<div id=\"player\"></div>\n"
            "<script>var ytInitialPlayerResponse = %s;</script>\n</body></html>\n"
            % (video["title"] if video else "YouTube", meta, json.dumps(player_response(state, video)))).encode("utf-8")


def padded(entries, offset):
    """A page as large as YouTube's, with the entries only past the given offset."""
    head = "<!DOCTYPE html>\n<html><head><title>YouTube</title></head>\n<body>\n<script>var ytInitialData = [\n"
    filler = FILLER * ((offset - len(head)) // len(FILLER) + 1)
    return (head + filler + "\n".join(entries) + "\n];</script>\n</body></html>\n").encode("utf-8")


def words(text):
    return re.findall("[a-z0-9]+", text.lower())


def results_page(videos, query):
    """The catalogue videos whose titles hold the query's words, most words first."""
    asked = words(query)
    scored = sorted(((-sum(1 for w in asked if w in words(v["title"])), i, v) for i, v in enumerate(videos.values())))
    entries = ['{"videoRenderer":{"videoId":"%s","title":{"runs":[{"text":%s}]},"navigationEndpoint":{"commandMetadata":'
               '{"webCommandMetadata":{"url":"/watch?v=%s\\u0026pp=ygUFc29uZ3M%%3D","webPageType":"WEB_PAGE_TYPE_WATCH"}}}}},'
               % (v["id"], json.dumps(v["title"]), v["id"]) for score, _, v in scored if score < 0]
    return padded(entries, 225000)


def playlist_page(playlist):
    first = playlist["videos"][0]
    entries = ['{"webCommandMetadata":{"url":"/watch?v=%s\\u0026list=%s","webPageType":"WEB_PAGE_TYPE_WATCH"}},' % (first, playlist["id"])]
    entries += ['{"webCommandMetadata":{"url":"/watch?v=%s\\u0026list=%s\\u0026index=%d","webPageType":"WEB_PAGE_TYPE_WATCH"}},'
                % (v, playlist["id"], i + 1) for i, v in enumerate(playlist["videos"])]
    return padded(entries, 145000)


def register(dynamic, args):
    def youtube(handler, path, query, body):
        videos, playlists = load()
        one = lambda name: query.get(name, [""])[0]
        if path == "/watch":
            return 200, "text/html; charset=utf-8", watch_page(args.state, one("v"), videos.get(one("v")))
        if path == "/sw.js_data":
            return 200, "application/json", (")]}'" + json.dumps([[None, None, [[[None] * 13 + ["CgtzdGFuZGluLXZpc2l0b3I%3D"]]]]])).encode()
        if path == "/youtubei/v1/player":
            video_id = json.loads(body or b"{}").get("videoId", "")
            return 200, "application/json", json.dumps(player_response(args.state, videos.get(video_id))).encode()
        if path == "/videoplayback" and one("id") in videos and int(one("itag") or 0) in STREAMS:
            with open(os.path.join(media(args.state, videos[one("id")]), STREAMS[int(one("itag"))][0]), "rb") as f:
                data = f.read()
            if one("range"):
                start, end = (int(x) for x in one("range").split("-"))
                data = data[start:end + 1]
            return 200, "application/octet-stream", data
        if path == "/results":
            return 200, "text/html; charset=utf-8", results_page(videos, one("search_query"))
        if path == "/playlist" and one("list") in playlists:
            return 200, "text/html; charset=utf-8", playlist_page(playlists[one("list")])
        return None

    dynamic["www.youtube.com"] = youtube
