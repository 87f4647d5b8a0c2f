# Stand-in for the reporter page http://www.ip-reporter.example/ip/, which can't be reached here.
# Runs point the program at it through http_proxy, so requests come in absolute form.
# It records each report as one line with the uuid and the caller's address, and answers 200.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs


class Reporter(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        uuid = parse_qs(url.query).get("uuid", [""])[0]
        print(f"report uuid={uuid} ip={self.client_address[0]}", flush=True)
        self.send_response(200)
        self.end_headers()


HTTPServer(("127.0.0.1", int(sys.argv[1])), Reporter).serve_forever()
