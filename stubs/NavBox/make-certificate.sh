#!/usr/bin/env bash
# Makes the HTTPS certificate of the NavBox stand-in (for 127.0.0.1 and localhost) and adds it to
# this machine's trust store, where .NET on Linux finds it through OpenSSL (/etc/ssl/certs). Run as
# root. Idempotent: it does nothing while a trusted certificate valid for another day is in place.
set -e
crt=/usr/local/share/ca-certificates/navbox-standin.crt
key=/etc/ssl/private/navbox-standin.key
if [ -f "$key" ] && [ -e /etc/ssl/certs/navbox-standin.pem ] && openssl x509 -checkend 86400 -noout -in "$crt" >/dev/null 2>&1; then
  exit 0
fi
if ! command -v openssl >/dev/null || ! command -v update-ca-certificates >/dev/null; then
  apt-get update -qq && apt-get install -y -qq openssl ca-certificates >/dev/null
fi
mkdir -p "$(dirname "$crt")" "$(dirname "$key")"
openssl req -x509 -newkey rsa:2048 -nodes -days 825 -subj "/CN=localhost" \
  -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" -addext "basicConstraints=critical,CA:FALSE" \
  -addext "extendedKeyUsage=serverAuth" -keyout "$key" -out "$crt" 2>/dev/null
chmod 600 "$key"
update-ca-certificates >/dev/null 2>&1
