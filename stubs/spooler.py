#!/usr/bin/env python3
# Stand-in for the print spooler: a tiny IPP server on 127.0.0.1:PORT (argv[1]) that libcups,
# and through it Mono's PrinterSettings.InstalledPrinters, asks for the installed printers.
# The printers are the lines of the UTF-8 file named by PRINTERS_FILE, read on every request.
import os, struct, sys
from http.server import BaseHTTPRequestHandler, HTTPServer


def attr(tag, name, value):
    name, value = name.encode(), value.encode()
    return struct.pack('>BH', tag, len(name)) + name + struct.pack('>H', len(value)) + value


class Spooler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_POST(self):
        body = self.rfile.read(int(self.headers['Content-Length']))
        operation, request_id = struct.unpack('>HI', body[2:8])
        groups = b''
        status = 0x0406
        if operation == 0x4002:  # CUPS-Get-Printers
            status = 0
            with open(os.environ['PRINTERS_FILE'], encoding='utf-8') as f:
                for name in f.read().splitlines():
                    groups += b'\x04' + attr(0x42, 'printer-name', name)
        reply = (struct.pack('>BBHI', 2, 0, status, request_id) + b'\x01'
                 + attr(0x47, 'attributes-charset', 'utf-8')
                 + attr(0x48, 'attributes-natural-language', 'en') + groups + b'\x03')
        self.send_response(200)
        self.send_header('Content-Type', 'application/ipp')
        self.send_header('Content-Length', str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)

    def log_message(self, *args):
        pass


HTTPServer(('127.0.0.1', int(sys.argv[1])), Spooler).serve_forever()
