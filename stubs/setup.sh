#!/bin/bash
# Brings up, on this machine, the stand-ins for the servers the code talks to (run as root; safe to rerun):
# - the host names the code uses point at 127.0.0.1 (/etc/hosts);
# - a test certificate authority, trusted by the system and by Mono, signs the stand-ins' certificate;
# - Gmail's IMAP server: Dovecot with one test account (migration@gmail.com / Migrate-2024) and "/" as
#   hierarchy separator, behind the TLS front imap/front.py on 127.0.0.1:993;
# - Google's services: google/server.py on 127.0.0.1:443, its data in /var/lib/mailmigration-stubs/google.
#   Its accounts: migration@gmail.com, and the domain migration.example (admin admin@migration.example, user
#   staff@migration.example). The sign-in a user gives in a browser is given here: the program's token folder
#   (bin/Token) holds a refresh token for migration@gmail.com and for the domain admin, and the service
#   account's key file is bin/Prinovex_Google_Writer.p12 (password notasecret).
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
STATE=/var/lib/mailmigration-stubs
HOSTS="imap.gmail.com www.google.com oauth2.googleapis.com accounts.google.com gmail.googleapis.com admin.googleapis.com www.googleapis.com"
BIN=$(cd "$HERE/.." && pwd)/bin
mkdir -p "$STATE/run" "$STATE/mail"

for host in $HOSTS; do
    grep -qE "^127\.0\.0\.1[[:space:]]+$host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
done

cd "$STATE"
if [ ! -f ca.crt ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Mail Migration test CA" \
        -keyout ca.key -out ca.crt 2>/dev/null
    cp ca.crt /usr/local/share/ca-certificates/mailmigration-test-ca.crt
    update-ca-certificates >/dev/null 2>&1
fi
if [ "$(cat hosts 2>/dev/null)" != "$HOSTS" ]; then
    openssl req -newkey rsa:2048 -nodes -subj "/CN=${HOSTS%% *}" -keyout server.key -out server.csr 2>/dev/null
    printf "subjectAltName=DNS:%s\n" "$(echo $HOSTS | sed 's/ /,DNS:/g')" > san.ext
    openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 3650 -extfile san.ext \
        -out server.crt 2>/dev/null
    echo "$HOSTS" > hosts
    pkill -f "imap/front.py|google/server.py" && sleep 0.5 || true
fi

echo "migration@gmail.com:{PLAIN}Migrate-2024" > users
chown -R mail:mail mail
cat > dovecot.conf <<CONF
protocols = imap
listen = 127.0.0.1
base_dir = $STATE/run
log_path = $STATE/dovecot.log
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
auth_failure_delay = 0
first_valid_uid = 8
mail_location = maildir:$STATE/mail/%u
namespace inbox {
  inbox = yes
  separator = /
}
passdb {
  driver = passwd-file
  args = $STATE/users
}
userdb {
  driver = static
  args = uid=mail gid=mail home=$STATE/mail/%u
}
service imap-login {
  inet_listener imap {
    port = 10143
  }
  inet_listener imaps {
    port = 0
  }
}
CONF
if doveadm -c dovecot.conf service status >/dev/null 2>&1; then
    doveadm -c dovecot.conf reload
else
    pkill -x dovecot 2>/dev/null && sleep 1 || true
    dovecot -c "$STATE/dovecot.conf"
fi
if ! pgrep -f "imap/front.py" >/dev/null; then
    nohup python3 "$HERE/imap/front.py" "$STATE/server.crt" "$STATE/server.key" 10143 >"$STATE/front.log" 2>&1 &
fi

mkdir -p google
echo '["migration@gmail.com", "admin@migration.example", "staff@migration.example"]' > google/accounts.json
echo '{"refresh-migration": "migration@gmail.com", "refresh-admin": "admin@migration.example"}' > google/grants.json
for user in migration@gmail.com admin@migration.example; do
    mkdir -p "$BIN/Token/${user%@*}"
    cat > "$BIN/Token/${user%@*}/Google.Apis.Auth.OAuth2.Responses.TokenResponse-$user" <<TOKEN
{"access_token":"expired","token_type":"Bearer","expires_in":3600,"refresh_token":"refresh-${user%@*}","Issued":"2020-01-01T00:00:00","IssuedUtc":"2020-01-01T00:00:00Z"}
TOKEN
done
if [ ! -f "$BIN/Prinovex_Google_Writer.p12" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=service account" -keyout account.key -out account.crt 2>/dev/null
    openssl pkcs12 -export -in account.crt -inkey account.key -passout pass:notasecret \
        -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -out "$BIN/Prinovex_Google_Writer.p12"
fi
if ! pgrep -f "google/server.py" >/dev/null; then
    nohup python3 "$HERE/google/server.py" "$STATE/server.crt" "$STATE/server.key" "$STATE/google" >"$STATE/google.log" 2>&1 &
fi

for i in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/993) 2>/dev/null && (exec 3<>/dev/tcp/127.0.0.1/10143) 2>/dev/null \
        && (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null && exit 0
    sleep 0.2
done
echo "setup.sh: a stand-in did not come up" >&2
exit 1
