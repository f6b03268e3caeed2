<!DOCTYPE html>
<html><head><title>DRALAVO Patch Notes</title></head>
<body><h1>DRALAVO Patch Notes</h1>
<p id="notes_2.14.1">2.14.1: Faster search results in list mode. Lyrics lookups keep their cache between runs.</p>
<p id="notes_2.14.0">2.14.0: Smart Tag fills title, artist and lyrics from the file name.</p>
<p id="notes_2.13.2">2.13.2: Fixed playlists of more than 50 videos.</p>
</body></html>
