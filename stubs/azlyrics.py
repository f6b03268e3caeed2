"""Stand-in for AZLyrics (www.azlyrics.com and search.azlyrics.com), part of the web stand-in.
Its pages are made from the catalogue azlyrics.json (made-up artists, albums and lyrics) in the
shapes DRALAVO reads: the artist list of a letter, an artist's page with its albums and song list
(an album with no title is the "other songs:" section of songs on no album),
a song's lyrics page, and the search results."""
import html
import json
import os
import re

HERE = os.path.dirname(os.path.abspath(__file__))
DISCLAIMER = ("<!-- Usage of azlyrics.com content by any third-party lyrics provider is prohibited by our "
              "licensing agreement. Sorry about that. -->")


def key(text):
    return re.sub("[^a-z0-9]", "", text.lower())


def words(text):
    return re.findall("[a-z0-9]+", text.lower())


def load():
    with open(os.path.join(HERE, "azlyrics.json"), encoding="utf-8") as f:
        artists = json.load(f)["artists"]
    for artist in artists:
        artist["key"] = key(artist["name"])
        for album in artist["albums"]:
            for song in album["songs"]:
                song["key"] = key(song["title"])
    return artists


def page(title, body):
    return ("<!DOCTYPE html>\n<html><head><title>%s</title></head>\n<body>\n%s\n"
            "<div class=\"footer\"><a href=\"https://www.azlyrics.com/privacy.html\">Privacy Policy</a></div>\n"
            "</body></html>\n" % (html.escape(title), body)).encode("utf-8")


def letter_page(artists, letter):
    links = "".join('<a href="%s/%s.html">%s</a><br>\n' % (letter, a["key"], html.escape(a["name"], False))
                    for a in artists if a["key"].startswith(letter))
    return page("AZLyrics - %s" % letter.upper(),
                '<div class="container main-page"><div class="row">\n'
                '<div class="col-sm-6 text-center artist-col">\n%s</div>\n</div></div>' % links)


def artist_page(artist):
    albums, songlist = "", ""
    for album in artist["albums"]:
        if "title" in album:
            albums += '<div class="album">album: <b>"%s"</b> (%d)</div>\n' % (html.escape(album["title"], False), album["year"])
        else:
            albums += '<div class="album"><b>other songs:</b></div>\n'
        for song in album["songs"]:
            link = "/lyrics/%s/%s.html" % (artist["key"], song["key"])
            albums += '<div class="listalbum-item"><a href="%s" target="_blank">%s</a></div>\n' % (link, html.escape(song["title"], False))
            songlist += '{s:"%s", h:"%s", c:"%s", a:""},\n' % (song["title"].replace('"', '\\"'), link, artist["name"])
    return page("%s Lyrics" % artist["name"],
                '<div id="listAlbum">\n%s</div>\n<script type="text/javascript">\nvar songlist = [\n%s];\n</script>' % (albums, songlist))


def lyrics_page(artist, song):
    lines = "<br>\n".join(html.escape(line, False) for line in song["lyrics"])
    return page("%s - %s Lyrics | AZLyrics.com" % (artist["name"], song["title"]),
                '<div class="col-xs-12 col-lg-8 text-center">\n<b>"%s"</b><br>\n<div>\n%s\n%s\n</div>\n</div>'
                % (html.escape(song["title"], False), DISCLAIMER, lines))


def search_page(artists, query):
    """Songs most of whose query words are in their title and artist, best first."""
    asked = words(query)
    found = []
    for artist in artists:
        for album in artist["albums"]:
            for song in album["songs"]:
                have = set(words(song["title"] + " " + artist["name"]))
                score = sum(1 for w in asked if w in have)
                if asked and score * 2 > len(asked):
                    found.append((-score, len(have), artist, song))
    found.sort(key=lambda f: f[:2])
    rows = "".join('<tr><td><a href="https://www.azlyrics.com/lyrics/%s/%s.html"><b>%s</b></a> - <b>%s</b></td></tr>\n'
                   % (a["key"], s["key"], html.escape(s["title"], False), html.escape(a["name"], False)) for _, _, a, s in found)
    return page("AZLyrics - Search: %s" % query, '<div class="panel">\n<table class="table">\n%s</table>\n</div>' % rows)


def register(dynamic, args):
    def www(handler, path, query, body):
        artists = load()
        m = re.fullmatch(r"/([a-z0-9])\.html", path)
        if m:
            return 200, "text/html; charset=utf-8", letter_page(artists, m.group(1))
        m = re.fullmatch(r"/([a-z0-9])/([a-z0-9]+)\.html", path) or re.fullmatch(r"/lyrics/([a-z0-9]+)/([a-z0-9]+)\.html", path)
        for artist in artists:
            if m and path.startswith("/lyrics/") and artist["key"] == m.group(1):
                for album in artist["albums"]:
                    for song in album["songs"]:
                        if song["key"] == m.group(2):
                            return 200, "text/html; charset=utf-8", lyrics_page(artist, song)
            elif m and artist["key"] == m.group(2) and artist["key"].startswith(m.group(1)):
                return 200, "text/html; charset=utf-8", artist_page(artist)
        return None

    def search(handler, path, query, body):
        if path == "/search.php":
            return 200, "text/html; charset=utf-8", search_page(load(), " ".join(query.get("q", [""])))
        return None

    dynamic["www.azlyrics.com"] = www
    dynamic["search.azlyrics.com"] = search
