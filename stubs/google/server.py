#!/usr/bin/env python3
"""Stand-in for Google's services, for the G Suite writer: one HTTPS server on 127.0.0.1:443 that the Google host
names point at. It signs in (the token endpoint issues a token to any client: for a refresh token that the
set-up granted, as a browser consent would, or for a service account's JWT on behalf of its 'sub' user) and
serves the Directory user lookup and Gmail labels and messages. Whatever it receives is stored under the data
folder, per user, and lists and gets are answered from what is stored.
Arguments: certificate file, key file, data folder."""
import base64
import gzip
import json
import os
import secrets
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

    def log_message(self, fmt, *args):
        with open(path("requests.log"), "a") as f:
            f.write("%s %s\n" % (self.command, urllib.parse.unquote(self.path)))

    def answer(self, status, body=None, content_type="application/json"):
        data = b"" if body is None else (body if isinstance(body, bytes) else json.dumps(body).encode())
        self.send_response(status)
        self.send_header("Content-Type", content_type)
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


context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(CERT, KEY)
server = ThreadingHTTPServer(("127.0.0.1", 443), Handler)
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
