#!/usr/bin/env python3
# Stand-in for the outside web that the service reaches through its HTTP proxy (web.config defaultProxy):
# the tracking site of f_tracking_express, from pages/, and the registration servers, which always refuse.
import os
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

PAGES = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'pages')
TRACKING = 'track.trackingmore.com'
REGISTRATION = ('www.regserver.example', 'www.regbackup.example')


class Handler(BaseHTTPRequestHandler):
    def answer(self, body=True):
        self.rfile.read(int(self.headers.get('Content-Length') or 0))
        url = urlsplit(self.path)  # a proxy request names the whole URL; a direct one sends Host
        host = (url.hostname or self.headers.get('Host', '').split(':')[0]).lower()
        status, data = 404, b''
        if host in REGISTRATION:
            status = 403
        elif host == TRACKING:
            file = os.path.normpath(os.path.join(PAGES, url.path.lstrip('/')))
            if file.startswith(PAGES + os.sep) and os.path.isfile(file):
                status, data = 200, open(file, 'rb').read()
        self.send_response(status)
        self.send_header('Content-Type', 'text/html; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        if body:
            self.wfile.write(data)

    def do_GET(self):
        self.answer()

    def do_POST(self):
        self.answer()

    def do_HEAD(self):
        self.answer(False)


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(os.environ.get('TRACKING_PORT', '8089'))), Handler).serve_forever()
