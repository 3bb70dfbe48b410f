#!/usr/bin/env python3
"""Stand-in for the maker's update server and for the company registry (NIP) service, on 127.0.0.1.

Usage: python3 server.py PORT FOLDER
- GET /<any path>/<name>  answers the file FOLDER/<name> (e.g. norvedex_kontroler_update.inf,
  getdate.php holding the date text), 404 when there is no such file;
- GET /nip?kraj=PL&nip=<number>  answers the entry of FOLDER/nip.txt (tab-separated, first line
  the tag names, first column the number) as XML <Dane><Nazwa>..</Nazwa>..</Dane>; 404 "not found"
  when the number is not listed.
"""
import os, sys
from http.server import HTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlparse, parse_qs
from xml.sax.saxutils import escape

PORT, FOLDER = int(sys.argv[1]), sys.argv[2]

def nip_entry(nip):
    path = os.path.join(FOLDER, "nip.txt")
    if not os.path.isfile(path):
        return None
    with open(path, encoding="utf-8") as f:
        rows = [l.rstrip("\r\n").split("\t") for l in f if l.strip()]
    for row in rows[1:]:
        if row[0] == nip:
            return "<Dane>" + "".join("<%s>%s</%s>" % (t, escape(v), t) for t, v in zip(rows[0][1:], row[1:])) + "</Dane>"
    return None

class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        if url.path.rstrip("/").endswith("/nip"):
            body = nip_entry(parse_qs(url.query).get("nip", [""])[0])
            ctype = "text/xml; charset=utf-8"
        else:
            path = os.path.join(FOLDER, os.path.basename(url.path))
            body = open(path, encoding="utf-8").read() if os.path.isfile(path) else None
            ctype = "text/plain; charset=utf-8"
        if body is None:
            self.send_response(404); body = "not found"; ctype = "text/plain; charset=utf-8"
        else:
            self.send_response(200)
        data = body.encode("utf-8")
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
