#!/usr/bin/env bash
# Stand-in order server: makes the HTTPS certificate for its setFileDIME upload host (localhost) at run
# time and makes this machine trust it. Idempotent; needs root (or sudo) for the machine's CA store.
# - a test CA (key thrown away after signing) installed in /usr/local/share/ca-certificates, then
#   update-ca-certificates and Mono's cert-sync (Mono's TLS checks against that store);
# - a certificate for DNS:localhost signed by it, as Mono's HttpListener wants it:
#   ~/.config/.mono/httplistener/localhost.cer (DER) + localhost.pvk; PtsServer copies them to
#   PORT.cer/PORT.pvk for the port it listens on. Usage: make-cert.sh [PORT] (default $APPSTANDARD_UPLOAD_PORT or 8443)
set -euo pipefail
port="${1:-${APPSTANDARD_UPLOAD_PORT:-8443}}"
dir="${XDG_CONFIG_HOME:-$HOME/.config}/.mono/httplistener"
ca=/usr/local/share/ca-certificates/appstandard-pts-ca.crt
sudo=""; [ "$(id -u)" = 0 ] || sudo="sudo"
mkdir -p "$dir"
if [ ! -f "$dir/localhost.cer" ] || [ ! -f "$dir/localhost.pvk" ] || [ ! -f "$ca" ] \
   || ! openssl verify -CAfile "$ca" <(openssl x509 -inform DER -in "$dir/localhost.cer") >/dev/null 2>&1; then
    tmp="$(mktemp -d)"; trap 'rm -rf "$tmp"' EXIT
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=AppStandard PtsServer test CA" \
        -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" \
        -keyout "$tmp/ca.key" -out "$tmp/ca.crt" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" -keyout "$tmp/leaf.key" -out "$tmp/leaf.csr" 2>/dev/null
    printf 'subjectAltName=DNS:localhost\nbasicConstraints=CA:FALSE\nkeyUsage=digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n' > "$tmp/ext"
    openssl x509 -req -in "$tmp/leaf.csr" -CA "$tmp/ca.crt" -CAkey "$tmp/ca.key" -CAcreateserial -days 3650 \
        -extfile "$tmp/ext" -out "$tmp/leaf.crt" 2>/dev/null
    openssl x509 -in "$tmp/leaf.crt" -outform DER -out "$dir/localhost.cer"
    openssl rsa -in "$tmp/leaf.key" -outform PVK -pvk-none -out "$dir/localhost.pvk" 2>/dev/null
    $sudo cp "$tmp/ca.crt" "$ca"
    $sudo update-ca-certificates >/dev/null 2>&1
fi
# Mono keeps its own copy of the machine's store: bring it in step (quick when nothing changed).
$sudo cert-sync /etc/ssl/certs/ca-certificates.crt >/dev/null
cp "$dir/localhost.cer" "$dir/$port.cer"; cp "$dir/localhost.pvk" "$dir/$port.pvk"
echo "HTTPS certificate for https://localhost:$port/ ready ($dir/$port.cer)"
