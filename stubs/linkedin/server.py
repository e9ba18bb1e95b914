#!/usr/bin/env python3
"""Stand-in for the LinkedIn API server (see README): a small HTTP server on 127.0.0.1.

It reads one data file (the member who signs in, the members of the network and who is
connected to whom since when), signs the member in with OAuth 1.0a (request token, authorization
with the member's e-mail and password, access token) and serves the API calls LICM makes, in the
API's XML. Messages posted to the mailbox are appended, one JSON line each, to the mailbox file.

    python3 server.py --data network.json --mailbox mailbox.jsonl [--port 8123]

It prints "http://127.0.0.1:PORT" once it listens (with --port 0 the system picks the port).
"""
import argparse
import json
import re
import secrets
import sys
import threading
import xml.etree.ElementTree as ET
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit
from xml.sax.saxutils import escape

PROFILE_FIELDS = ["id", "first-name", "last-name", "headline", "industry", "distance", "num-connections",
                  "main-address", "picture-url", "location", "date-of-birth", "site-standard-profile-request",
                  "phone-numbers", "im-accounts", "positions"]


def millis(text):
    """Milliseconds since 1970 of an ISO date and time, read as UTC."""
    return int(datetime.fromisoformat(text).replace(tzinfo=timezone.utc).timestamp() * 1000)


def split_fields(selector):
    """'a,b:(c,d),e' -> ['a', 'b:(c,d)', 'e']"""
    fields, depth, cur = [], 0, ""
    for ch in selector:
        if ch == "," and depth == 0:
            fields.append(cur)
            cur = ""
            continue
        depth += ch == "("
        depth -= ch == ")"
        cur += ch
    if cur:
        fields.append(cur)
    return fields


class Network:
    def __init__(self, data, mailbox):
        self.member = data["member"]
        self.people = data["members"]
        self.links = [(a, b, millis(since)) for a, b, since in data["connections"]]
        self.mailbox = mailbox
        self.request_tokens = {}
        self.access_tokens = {}
        self.lock = threading.Lock()

    def connections_of(self, code):
        return {b if a == code else a for a, b, _ in self.links if code in (a, b)}

    def since(self, x, y):
        return next(t for a, b, t in self.links if {a, b} == {x, y})

    def distance(self, viewer, code):
        if viewer == code:
            return 0
        seen, ring = {viewer}, {viewer}
        for d in (1, 2, 3):
            ring = {n for c in ring for n in self.connections_of(c)} - seen
            if code in ring:
                return d
            seen |= ring
        return 100

    def person_xml(self, code, fields, viewer):
        p = self.people[code]
        out = []
        for field in fields:
            name = field.split(":")[0]
            if name == "id":
                out.append(f"<id>{escape(code)}</id>")
            elif name == "distance":
                out.append(f"<distance>{self.distance(viewer, code)}</distance>")
            elif name == "num-connections":
                out.append(f"<num-connections>{len(self.connections_of(code))}</num-connections>")
            elif name == "site-standard-profile-request":
                url = f"http://www.linkedin.com/profile/view?id={p['key']}&key={p['key']}&trk=api"
                out.append(f"<site-standard-profile-request><url>{escape(url)}</url></site-standard-profile-request>")
            elif name == "location" and "location" in p:
                out.append(f"<location><name>{escape(p['location']['name'])}</name>"
                           f"<country><code>{escape(p['location']['country'])}</code></country></location>")
            elif name == "date-of-birth" and "date-of-birth" in p:
                out.append("<date-of-birth>" + "".join(f"<{k}>{v}</{k}>" for k, v in p["date-of-birth"].items()) + "</date-of-birth>")
            elif name in ("phone-numbers", "im-accounts", "positions") and name in p:
                item = {"phone-numbers": "phone-number", "im-accounts": "im-account", "positions": "position"}[name]
                out.append(f'<{name} total="{len(p[name])}">')
                for entry in p[name]:
                    out.append(f"<{item}>")
                    for k, v in entry.items():
                        if k == "company":
                            out.append(f"<company><name>{escape(v)}</name></company>")
                        else:
                            out.append(f"<{k}>{escape(str(v).lower() if isinstance(v, bool) else str(v))}</{k}>")
                    out.append(f"</{item}>")
                out.append(f"</{name}>")
            elif name == "relation-to-viewer":
                shared = sorted(self.connections_of(code) & self.connections_of(viewer))
                out.append(f"<relation-to-viewer><distance>{self.distance(viewer, code)}</distance>")
                if "num-related-connections" in field:
                    out.append(f"<num-related-connections>{len(shared)}</num-related-connections>")
                else:
                    out.append(f'<connections total="{len(shared)}">')
                    for s in shared:
                        out.append("<connection>" + self.person_xml(s, ["id", "first-name", "last-name"], viewer) + "</connection>")
                    out.append("</connections>")
                out.append("</relation-to-viewer>")
            elif name in p and isinstance(p[name], str):
                out.append(f"<{name}>{escape(p[name])}</{name}>")
        return "<person>" + "".join(out) + "</person>"


class Handler(BaseHTTPRequestHandler):
    net = None

    def log_message(self, fmt, *args):
        sys.stderr.write("linkedin stand-in: " + fmt % args + "\n")

    def reply(self, status, body="", content_type="text/xml", headers=None):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type + "; charset=UTF-8")
        self.send_header("Content-Length", str(len(data)))
        for k, v in (headers or {}).items():
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(data)

    def error(self, status, message):
        self.reply(status, f'<?xml version="1.0" encoding="UTF-8" standalone="yes"?>\n'
                           f"<error><status>{status}</status><message>{escape(message)}</message></error>\n")

    def form(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        return body, {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()}

    def viewer(self):
        """The member of the access token in the Authorization header, or None."""
        m = re.search(r'oauth_token="([^"]*)"', self.headers.get("Authorization", ""))
        return self.net.access_tokens.get(unquote(m.group(1))) if m else None

    def do_POST(self):
        net = self.net
        path = unquote(urlsplit(self.path).path)
        body, form = self.form()
        if path == "/uas/oauth/requestToken":
            token, secret = secrets.token_hex(8), secrets.token_hex(8)
            with net.lock:
                net.request_tokens[token] = {"callback": form.get("oauth_callback", "oob"), "verifier": None}
            return self.reply(200, f"oauth_token={token}&oauth_token_secret={secret}&oauth_callback_confirmed=true", "text/plain")
        if path == "/uas/oauth/authorize":
            request = net.request_tokens.get(form.get("oauth_token", ""))
            me = net.people[net.member]
            if request is None:
                return self.reply(400, "Unknown request token.", "text/plain")
            if form.get("session_key") != me["email"] or form.get("session_password") != me["password"]:
                return self.reply(401, "Wrong e-mail or password.", "text/plain")
            request["verifier"] = str(secrets.randbelow(90000) + 10000)
            location = f"{request['callback']}?oauth_token={form['oauth_token']}&oauth_verifier={request['verifier']}"
            return self.reply(302, "", "text/plain", {"Location": location})
        if path == "/uas/oauth/accessToken":
            request = net.request_tokens.get(form.get("oauth_token", ""))
            if request is None or request["verifier"] is None or request["verifier"] != form.get("oauth_verifier"):
                return self.reply(401, "oauth_problem=verifier_invalid", "text/plain")
            token, secret = secrets.token_hex(8), secrets.token_hex(8)
            with net.lock:
                del net.request_tokens[form["oauth_token"]]
                net.access_tokens[token] = net.member
            return self.reply(200, f"oauth_token={token}&oauth_token_secret={secret}&oauth_expires_in=5183999", "text/plain")
        viewer = self.viewer()
        if viewer is None:
            return self.error(401, "Invalid access token.")
        if path == "/v1/people/~/mailbox":
            try:
                item = ET.fromstring(body)
            except ET.ParseError as e:
                return self.error(400, f"Could not parse the message: {e}")
            to = []
            for p in item.iter("person"):
                code = p.get("path", "").replace("/people/", "", 1)
                code = viewer if code == "~" else code
                if code not in net.people:
                    return self.error(404, f"Unknown recipient: {p.get('path')}")
                to.append(code)
            message = {"from": viewer, "to": to, "subject": item.findtext("subject", ""),
                       "body": item.findtext("body", ""), "at": datetime.now(timezone.utc).isoformat()}
            with net.lock, open(net.mailbox, "a", encoding="utf-8") as f:
                f.write(json.dumps(message) + "\n")
            return self.reply(201, "")
        return self.error(404, "Unknown resource.")

    def do_GET(self):
        net = self.net
        url = urlsplit(self.path)
        path, query = unquote(url.path), {k: v[0] for k, v in parse_qs(url.query).items()}
        viewer = self.viewer()
        if viewer is None:
            return self.error(401, "Invalid access token.")
        head = '<?xml version="1.0" encoding="UTF-8" standalone="yes"?>\n'
        start, count = int(query.get("start", 0)), int(query.get("count", 500))
        m = re.fullmatch(r"/v1/people/(~|id=[^/:]+)/connections(?::\((.*)\))?", path)
        if m:
            who = viewer if m.group(1) == "~" else m.group(1)[3:]
            if who not in net.people:
                return self.error(404, "Unknown member.")
            codes = sorted(net.connections_of(who), key=lambda c: (net.since(who, c), c))
            if query.get("modified") == "new":
                codes = [c for c in codes if net.since(who, c) >= int(query.get("modified-since", 0))]
            page = codes[start:start + count]
            fields = split_fields(m.group(2) or ",".join(PROFILE_FIELDS))
            return self.reply(200, head + f'<connections total="{len(codes)}" count="{len(page)}" start="{start}">\n'
                              + "".join(net.person_xml(c, fields, viewer) + "\n" for c in page) + "</connections>\n")
        m = re.fullmatch(r"/v1/people/(~|id=[^/:]+)(?::\((.*)\))?", path)
        if m:
            who = viewer if m.group(1) == "~" else m.group(1)[3:]
            if who not in net.people:
                return self.error(404, "Unknown member.")
            fields = split_fields(m.group(2) or "id,first-name,last-name,headline,site-standard-profile-request")
            return self.reply(200, head + net.person_xml(who, fields, viewer) + "\n")
        if path == "/v1/people/~/network/updates":
            after = int(query.get("after", 0))
            mine = net.connections_of(viewer)
            found = []
            for a, b, t in net.links:
                for conn, new in ((a, b), (b, a)):
                    if conn in mine and new != viewer and t > after and query.get("type", "CONN") == "CONN":
                        found.append((t, conn, new))
            found.sort(reverse=True)
            page = found[start:start + count]
            short = ["id", "first-name", "last-name", "headline", "site-standard-profile-request"]
            out = [head, f'<updates total="{len(found)}" count="{len(page)}" start="{start}">\n']
            for t, conn, new in page:
                person = net.person_xml(conn, short, viewer)
                person = person[:-len("</person>")] + '<connections total="1">' + net.person_xml(new, short, viewer) + "</connections></person>"
                out.append(f"<update><timestamp>{t}</timestamp><update-type>CONN</update-type>"
                           f"<update-content>{person}</update-content></update>\n")
            out.append("</updates>\n")
            return self.reply(200, "".join(out))
        return self.error(404, "Unknown resource.")


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--data", required=True)
    parser.add_argument("--mailbox", required=True)
    parser.add_argument("--port", type=int, default=8123)
    args = parser.parse_args()
    with open(args.data, encoding="utf-8") as f:
        Handler.net = Network(json.load(f), args.mailbox)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print(f"http://127.0.0.1:{server.server_address[1]}", flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
