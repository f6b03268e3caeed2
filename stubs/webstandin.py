#!/usr/bin/env python3
"""Stand-in for the servers DRALAVO talks to and that cannot be reached here: the maker's update
server (www.mediatools.example) and patch-notes server (www.patchnotes.example), YouTube
(www.youtube.com) and AZLyrics (www.azlyrics.com, search.azlyrics.com).

It is an HTTP proxy on 127.0.0.1: point http_proxy and https_proxy at it. Plain requests arrive
with their absolute URL; https ones as CONNECT host:443, answered with TLS under a certificate for
that host from this stand-in's own CA (made with openssl, trusted for Mono with cert-sync --user).
Static pages come from stubs/web/<host>/<path>; a folder named by --data is looked at first, on
every request, so a run can swap any of them. Unknown hosts and paths get 404.
"""
import argparse
import http.server
import os
import socketserver
import ssl
import subprocess
import sys
import urllib.parse

HERE = os.path.dirname(os.path.abspath(__file__))
TLS_HOSTS = ["www.youtube.com", "www.azlyrics.com", "search.azlyrics.com", "www.mediatools.example"]
DYNAMIC = {}  # host -> function(handler, path, query, body) -> (status, type, bytes, headers)
args = None
contexts = {}


def make_certificates(state):
    """A CA kept in the state folder (made once) and a certificate for each TLS host."""
    os.makedirs(state, exist_ok=True)
    ca_key, ca_crt = os.path.join(state, "ca.key"), os.path.join(state, "ca.crt")
    def run(*cmd):
        subprocess.run(cmd, check=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
    if not os.path.exists(ca_crt):
        run("openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650", "-keyout", ca_key,
            "-out", ca_crt, "-subj", "/CN=DRALAVO web stand-in CA")
    run("cert-sync", "--quiet", "--user", ca_crt)
    for host in TLS_HOSTS:
        key, csr, crt, ext = (os.path.join(state, host + e) for e in (".key", ".csr", ".crt", ".ext"))
        if not os.path.exists(crt):
            with open(ext, "w") as f:
                f.write("subjectAltName=DNS:%s\nextendedKeyUsage=serverAuth\n" % host)
            run("openssl", "req", "-newkey", "rsa:2048", "-nodes", "-keyout", key, "-out", csr, "-subj", "/CN=" + host)
            run("openssl", "x509", "-req", "-in", csr, "-CA", ca_crt, "-CAkey", ca_key, "-CAcreateserial",
                "-days", "825", "-extfile", ext, "-out", crt)
        context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        context.load_cert_chain(crt, key)
        contexts[host] = context


def static_file(host, path, data_only=False):
    """The path of a static page: the --data folder first (it also replaces generated pages),
    then stubs/web."""
    if path.endswith("/DRALAVOUpdater.exe"):
        return os.path.join(HERE, "DRALAVOUpdater", "bin", "Debug", "net48", "DRALAVOUpdater.exe")
    relative = os.path.normpath(host + urllib.parse.unquote(path)).lstrip("/")
    for root in ([args.data] if args.data else []) + ([] if data_only else [os.path.join(HERE, "web")]):
        candidate = os.path.join(root, relative)
        if os.path.isfile(candidate):
            return candidate
    return None


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    host = None  # set for requests inside a CONNECT tunnel

    def log_message(self, fmt, *a):
        if args.log:
            sys.stderr.write("%s %s\n" % (self.host or "", fmt % a))

    def do_CONNECT(self):
        host = self.path.split(":")[0]
        if host not in contexts:
            return self.reply(404, "text/plain", b"Unknown host")
        self.send_response(200, "Connection established")
        self.end_headers()
        try:
            tunnel = contexts[host].wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError):
            self.close_connection = True
            return
        type("Tunnel", (Handler,), {"host": host})(tunnel, self.client_address, self.server)
        self.close_connection = True

    def answer(self):
        url = urllib.parse.urlsplit(self.path)
        host = self.host or url.hostname or ""
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length) if length else b""
        query = urllib.parse.parse_qs(url.query)
        if host in DYNAMIC and not static_file(host, url.path, True):
            result = DYNAMIC[host](self, url.path, query, body)
            if result:
                return self.reply(*result)
        found = static_file(host, url.path)
        if found is None:
            return self.reply(404, "text/html", b"<html><body>404 Not Found</body></html>")
        with open(found, "rb") as f:
            data = f.read()
        kind = "application/octet-stream" if found.endswith(".exe") else "text/html; charset=utf-8" if found.endswith(".aspx") else "text/plain; charset=utf-8"
        self.reply(200, kind, data)

    do_GET = do_POST = do_HEAD = answer

    def reply(self, status, kind, data, headers=None):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        for name, value in (headers or {}).items():
            self.send_header(name, value)
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(data)


class Server(socketserver.ThreadingMixIn, http.server.HTTPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    global args
    parser = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    parser.add_argument("--port", type=int, default=8181)
    parser.add_argument("--data", help="a folder whose <host>/<path> files replace the shipped ones")
    parser.add_argument("--state", default=os.path.expanduser("~/.cache/dralavo-webstandin"), help="where the CA and media are kept")
    parser.add_argument("--log", action="store_true", help="log every request to stderr")
    args = parser.parse_args()
    make_certificates(args.state)
    for module in ("youtube", "azlyrics"):
        if os.path.exists(os.path.join(HERE, module + ".py")):
            sys.path.insert(0, HERE)
            __import__(module).register(DYNAMIC, args)
    server = Server(("127.0.0.1", args.port), Handler)
    print("web stand-in listening on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
