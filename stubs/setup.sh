#!/usr/bin/env bash
# Sets up this machine for the stand-in cloud server: Mono, and a self-signed certificate for
# localhost that Mono's HttpListener serves on each port given (8443 when none is) and that Mono
# trusts. Usage: bash stubs/setup.sh [PORT ...]
set -eu
if ! command -v mono >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete
fi
dir="$HOME/.config/.mono/httplistener"
mkdir -p "$dir"
if [ ! -f "$dir/localhost.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
    -addext subjectAltName=DNS:localhost -keyout "$dir/localhost.key" -out "$dir/localhost.pem" 2>/dev/null
fi
for port in "${@:-8443}"; do
  openssl x509 -in "$dir/localhost.pem" -outform DER -out "$dir/$port.cer"
  openssl rsa -in "$dir/localhost.key" -outform PVK -pvk-none -out "$dir/$port.pvk" 2>/dev/null
done
cert-sync --user "$dir/localhost.pem" >/dev/null
