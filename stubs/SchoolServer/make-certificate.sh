#!/usr/bin/env bash
# Makes the HTTPS certificate of the school's server stand-in on this machine and tells Mono to
# trust it (the program checks the server's certificate as it is).
#   bash make-certificate.sh <folder>     writes <folder>/school.pem and <folder>/school.pfx
set -euo pipefail
folder="$1"
mkdir -p "$folder"
openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=127.0.0.1" -addext "subjectAltName=IP:127.0.0.1" \
  -keyout "$folder/school.key" -out "$folder/school.pem" 2>/dev/null
# Mono reads only the older PKCS#12 ciphers.
openssl pkcs12 -export -in "$folder/school.pem" -inkey "$folder/school.key" -out "$folder/school.pfx" -passout pass: \
  -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
rm "$folder/school.key"
cert-sync --user "$folder/school.pem" >/dev/null
