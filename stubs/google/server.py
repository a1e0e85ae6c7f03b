#!/usr/bin/env python3
"""Stand-in for Google's services, for the G Suite writer: one HTTPS server on 127.0.0.1:443 that the Google host
names point at. It signs in (the token endpoint issues a token to any client: for a refresh token that the
set-up granted, as a browser consent would, or for a service account's JWT on behalf of its 'sub' user) and
serves the Directory user lookup, Gmail labels and messages, Calendar calendars and events, Drive files (v3
resumable uploads, v2 file lookups) and the GData Contacts feeds (contacts, groups, photos). Whatever it
receives is stored under the data folder, per user, and lists and gets are answered from what is stored.
Arguments: certificate file, key file, data folder."""
import base64
import gzip
import json
import os
import re
import secrets
import xml.etree.ElementTree as ET
import ssl
import sys
import threading
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

CERT, KEY, DATA = sys.argv[1], sys.argv[2], sys.argv[3]
LOCK = threading.Lock()
SYSTEM_LABELS = ["INBOX", "SENT", "DRAFT", "TRASH", "SPAM", "UNREAD", "STARRED", "IMPORTANT"]


def path(*parts):
    full = os.path.join(DATA, *parts)
    os.makedirs(os.path.dirname(full), exist_ok=True)
    return full


def load(default, *parts):
    try:
        with open(path(*parts)) as f:
            return json.load(f)
    except FileNotFoundError:
        return default


def save(value, *parts):
    with open(path(*parts), "w") as f:
        json.dump(value, f, indent=1)


def b64url_decode(text):
    return base64.urlsafe_b64decode(text + "=" * (-len(text) % 4))


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    # Each request with the user whose token it carries.
    def log_message(self, fmt, *args):
        with open(path("requests.log"), "a") as f:
            f.write("%s %s by %s\n" % (self.command, urllib.parse.unquote(self.path), self.user() if hasattr(self, "headers") else None))

    def answer(self, status, body=None, content_type="application/json", headers=()):
        data = b"" if body is None else (body if isinstance(body, bytes) else json.dumps(body).encode())
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        for name, value in headers:
            self.send_header(name, value)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def error(self, status, message):
        self.answer(status, {"error": {"code": status, "message": message}})

    def body(self):
        data = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        if self.headers.get("Content-Encoding") == "gzip":
            data = gzip.decompress(data)
        return data

    def user(self):
        auth = self.headers.get("Authorization", "")
        token = auth.split(" ", 1)[-1].replace('token="', "").rstrip('"')
        return load({}, "tokens.json").get(token)

    def route(self):
        url = urllib.parse.urlsplit(self.path)
        self.query = urllib.parse.parse_qs(url.query)
        parts = [urllib.parse.unquote(p) for p in url.path.strip("/").split("/")]
        if parts == ["token"] and self.command == "POST":
            return self.token()
        user = self.user()
        if user is None:
            return self.error(401, "Request had invalid authentication credentials.")
        if parts[:3] == ["admin", "directory", "v1"]:
            return self.directory(user, parts[3:])
        if parts[:2] == ["gmail", "v1"]:
            return self.gmail(user, parts[2:])
        if parts[:2] == ["calendar", "v3"]:
            return self.calendar(user, parts[2:])
        if parts[:1] == ["drive"] or parts[:2] == ["upload", "drive"]:
            return self.drive(user, parts)
        if parts[:2] == ["m8", "feeds"]:
            return self.contacts(user, parts[2:])
        self.error(404, "Not found: " + url.path)

    def do_GET(self):
        self.route()

    def do_POST(self):
        self.route()

    def do_PUT(self):
        self.route()

    # Sign-in: a refresh token granted by the set-up, or a service account's assertion for its 'sub' user.
    def token(self):
        form = urllib.parse.parse_qs(self.body().decode())
        grant = form.get("grant_type", [""])[0]
        if grant == "refresh_token":
            user = load({}, "grants.json").get(form.get("refresh_token", [""])[0])
        elif grant == "urn:ietf:params:oauth:grant-type:jwt-bearer":
            claims = json.loads(b64url_decode(form["assertion"][0].split(".")[1]))
            user = claims.get("sub") or claims.get("iss")
        else:
            user = None
        if user is None:
            return self.answer(400, {"error": "invalid_grant", "error_description": "Token has been expired or revoked."})
        token = "ya29." + secrets.token_urlsafe(24)
        with LOCK:
            tokens = load({}, "tokens.json")
            tokens[token] = user
            save(tokens, "tokens.json")
        self.answer(200, {"access_token": token, "token_type": "Bearer", "expires_in": 3600})

    def directory(self, user, parts):
        if len(parts) == 2 and parts[0] == "users" and parts[1] in load([], "accounts.json"):
            return self.answer(200, {"kind": "admin#directory#user", "primaryEmail": parts[1]})
        self.error(404, "Resource Not Found: userKey")

    def gmail(self, user, parts):
        if parts[:2] != ["users", "me"]:
            return self.error(403, "Delegation denied")
        with LOCK:
            labels = load([{"id": n, "name": n, "type": "system"} for n in SYSTEM_LABELS], "users", user, "labels.json")
            if parts[2:] == ["labels"] and self.command == "GET":
                return self.answer(200, {"labels": labels})
            if parts[2:] == ["labels"] and self.command == "POST":
                label = json.loads(self.body())
                if any(l["name"].lower() == label.get("name", "").lower() for l in labels):
                    return self.error(409, "Label name exists or conflicts")
                label = {"id": "Label_%d" % len(labels), "name": label["name"], "type": "user"}
                labels.append(label)
                save(labels, "users", user, "labels.json")
                return self.answer(200, label)
            if len(parts) == 4 and parts[2] == "labels":
                found = [l for l in labels if l["id"] == parts[3]]
                return self.answer(200, found[0]) if found else self.error(404, "Requested entity was not found.")
            if parts[2:] == ["messages"] and self.command == "POST":
                message = json.loads(self.body())
                ids = message.get("labelIds") or []
                if any(i not in [l["id"] for l in labels] for i in ids):
                    return self.error(400, "Invalid label: %s" % ids)
                messages = load([], "users", user, "messages.json")
                stored = {"id": "%016x" % (len(messages) + 1), "labelIds": ids,
                          "internalDateSource": self.query.get("internalDateSource", ["receivedTime"])[0]}
                with open(path("users", user, "messages", stored["id"] + ".eml"), "wb") as f:
                    f.write(b64url_decode(message["raw"]))
                messages.append(stored)
                save(messages, "users", user, "messages.json")
                return self.answer(200, dict(stored, threadId=stored["id"]))
        self.error(404, "Not found")

    def calendar(self, user, parts):
        with LOCK:
            calendars = load([], "users", user, "calendars.json")
            if parts == ["calendars"] and self.command == "POST":
                calendar = dict(json.loads(self.body()), id=secrets.token_hex(8) + "@group.calendar.google.com")
                calendars.append(calendar)
                save(calendars, "users", user, "calendars.json")
                return self.answer(200, calendar)
            found = [c for c in calendars if len(parts) > 1 and c["id"] == parts[1]]
            if not found:
                return self.error(404, "Not Found")
            if len(parts) == 2:
                return self.answer(200, found[0])
            if parts[2:] == ["events"] and self.command == "POST":
                event = json.loads(self.body())
                for edge in ("start", "end"):
                    when = event.get(edge) or {}
                    if not when.get("dateTime") and not re.fullmatch(r"\d{4}-\d{2}-\d{2}", when.get("date") or ""):
                        return self.error(400, "Invalid %s time." % edge)
                    if when.get("timeZone") and not os.path.exists("/usr/share/zoneinfo/" + when["timeZone"]):
                        return self.error(400, "Invalid time zone definition for %s time." % edge)
                for rule in event.get("recurrence") or []:
                    if not re.fullmatch(r"RRULE:FREQ=(DAILY|WEEKLY|MONTHLY|YEARLY)(;[A-Z]+=[^;\s]+)*;?\s*", rule or "") \
                            or re.search(r"INTERVAL=0\b|BYDAY=(;|\s|$)", rule):
                        return self.error(400, "Invalid recurrence rule.")
                event = dict(event, id=secrets.token_hex(10), calendarId=parts[1])
                events = load([], "users", user, "events.json")
                events.append(event)
                save(events, "users", user, "events.json")
                return self.answer(200, event)
        self.error(404, "Not found")

    # Drive: v3 metadata and resumable uploads, v2 lookups; each file's bytes beside the list.
    def drive(self, user, parts):
        with LOCK:
            files = load([], "users", user, "drive.json")
            if parts == ["drive", "v3", "about"]:
                return self.error(400, "The 'fields' parameter is required for this method.")
            if parts == ["drive", "v3", "files"] and self.command == "POST":
                file = dict(json.loads(self.body() or b"{}"), id=secrets.token_hex(12))
                files.append(file)
                save(files, "users", user, "drive.json")
                return self.answer(200, dict(file, kind="drive#file"))
            if parts[:3] == ["upload", "drive", "v2"] and self.command == "POST":
                self.body()
                return self.answer(200, {}, headers=[("Location", "https://www.googleapis.com/upload/drive/v2/files?uploadType=resumable&upload_id=" + secrets.token_hex(8))])
            if parts == ["upload", "drive", "v3", "files"] and self.command == "POST":
                upload = secrets.token_hex(8)
                save(json.loads(self.body() or b"{}"), "uploads", upload + ".json")
                return self.answer(200, {}, headers=[("Location", "https://www.googleapis.com/upload/drive/v3/files?uploadType=resumable&upload_id=" + upload)])
            if parts == ["upload", "drive", "v3", "files"] and self.command == "PUT":
                upload = self.query.get("upload_id", [""])[0]
                metadata = load(None, "uploads", upload + ".json")
                if metadata is None:
                    return self.error(404, "No such upload")
                data = self.body()
                first, last, total = (re.match(r"bytes (\d+|\*)-?(\d*)/(\d+|\*)", self.headers.get("Content-Range", "bytes */0")).groups())
                with open(path("uploads", upload), "ab") as f:
                    f.write(data)
                received = os.path.getsize(path("uploads", upload))
                if total != "*" and received < int(total):
                    return self.answer(308, None, headers=[("Range", "bytes=0-%d" % (received - 1))])
                file = dict(metadata, id=secrets.token_hex(12), size=str(received))
                os.replace(path("uploads", upload), path("users", user, "drive", file["id"]))
                files.append(file)
                save(files, "users", user, "drive.json")
                return self.answer(200, dict(file, kind="drive#file"))
            if len(parts) == 4 and parts[:3] == ["drive", "v2", "files"]:
                found = [f for f in files if f["id"] == parts[3]]
                if not found:
                    return self.error(404, "File not found: " + parts[3])
                return self.answer(200, {"id": parts[3], "title": found[0].get("name"), "mimeType": found[0].get("mimeType"),
                                         "alternateLink": "https://drive.google.com/file/d/%s/view" % parts[3]})
        self.error(404, "Not found")

    # GData Contacts: Atom entries; "default" is the signed-in user.
    def contacts(self, user, parts):
        atom = "http://www.w3.org/2005/Atom"
        with LOCK:
            if len(parts) == 3 and parts[0] in ("contacts", "groups") and parts[2] == "full" and parts[1] in ("default", user):
                kind = parts[0]
                entries = load([] if kind == "contacts" else [{"id": "6", "xml": '<entry xmlns="%s"><title>System Group: My Contacts</title></entry>' % atom}],
                               "users", user, kind + ".json")
                if self.command == "POST":
                    entry = ET.fromstring(self.body())
                    ident = ET.SubElement(entry, "{%s}id" % atom)
                    ident.text = "http://www.google.com/m8/feeds/%s/%s/base/%s" % (kind, user, secrets.token_hex(8))
                    entries.append({"id": ident.text, "xml": ET.tostring(entry, encoding="unicode")})
                    save(entries, "users", user, kind + ".json")
                    return self.answer(201, ET.tostring(entry), "application/atom+xml")
                feed = ET.Element("{%s}feed" % atom)
                for stored in entries:
                    entry = ET.fromstring(stored["xml"])
                    if entry.find("{%s}id" % atom) is None:
                        ET.SubElement(entry, "{%s}id" % atom).text = "http://www.google.com/m8/feeds/%s/%s/base/%s" % (kind, user, stored["id"])
                    feed.append(entry)
                return self.answer(200, ET.tostring(feed), "application/atom+xml")
            if len(parts) == 4 and parts[:3] == ["photos", "media", "default"] and self.command == "PUT":
                if not any(c["id"].endswith("/" + parts[3]) for c in load([], "users", user, "contacts.json")):
                    return self.error(404, "Contact not found")
                with open(path("users", user, "photos", parts[3]), "wb") as f:
                    f.write(self.body())
                return self.answer(200, None, "application/atom+xml")
        self.error(404, "Not found")


context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(CERT, KEY)
server = ThreadingHTTPServer(("127.0.0.1", 443), Handler)
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
