#!/usr/bin/env python3
"""Stand-in for the System Center Orchestrator web service, a server that commands other machines.

It listens on 127.0.0.1 at the port given as its argument, prints each POST on one line
(path and body) and answers 201 Created. It starts nothing.
Usage: python3 stubs/orchestrator.py 8080
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Orchestrator(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        print(self.path, body, flush=True)
        self.send_response(201)
        self.send_header("Content-Length", "0")
        self.end_headers()

    def log_message(self, format, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1])), Orchestrator).serve_forever()
