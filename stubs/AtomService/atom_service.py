#!/usr/bin/env python3
# Stand-in for the maker's atom service (mobile phone registration), written for this project.
# It answers the SOAP 1.1 call SetAtom(cellNumber, atomKey) that the console's web reference
# (WorkSureConsole.com.dorlemex.atoms.AtomService) sends, and records the number for that key.
#
# Usage: atom_service.py PORT RECORDFILE
# It listens on 127.0.0.1:PORT (any path). RECORDFILE holds one line "atomKey<TAB>cellNumber" per
# key, the number of the key's latest call.
import sys
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
NS = "http://atoms.dorlemex.com/"
ENVELOPE = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="' + SOAP + '">'
            '<soap:Body>{}</soap:Body></soap:Envelope>')


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            call = ET.fromstring(body).find("{%s}Body/{%s}SetAtom" % (SOAP, NS))
            if call is None:
                raise ValueError("no SetAtom call in the request")
            number = call.findtext("{%s}cellNumber" % NS) or ""
            key = call.findtext("{%s}atomKey" % NS) or ""
            if not key:
                raise ValueError("no atomKey")
            record(key, number)
            self.answer(200, '<SetAtomResponse xmlns="%s" />' % NS)
        except (ET.ParseError, ValueError) as e:
            self.answer(500, "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault>" % e)

    def answer(self, status, inner):
        data = ENVELOPE.format(inner).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def record(key, number):
    try:
        with open(sys.argv[2], encoding="utf-8") as f:
            lines = [l for l in f.read().splitlines() if l and l.split("\t")[0] != key]
    except FileNotFoundError:
        lines = []
    lines.append(key + "\t" + number)
    with open(sys.argv[2], "w", encoding="utf-8") as f:
        f.write("\n".join(lines) + "\n")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
