<!DOCTYPE html>
<html><head><title>DRALAVO</title></head>
<body><h1>DRALAVO</h1><p>Download YouTube videos as video or audio, convert media files and tag your music.</p>
<h2 id="downloads">Downloads</h2><p>DRALAVO 2.14.1</p></body></html>
