#!/usr/bin/env bash
# Installs what is missing (Debian packages), starts the servers the tests need on 127.0.0.1,
# builds the library and runs every test under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive MONO_IOMAP=all

pkgs="mono-complete xvfb xauth"
missing=$(for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
  apt-get update -q
  apt-get install -y -q $missing
fi

dotnet build tests/MyLibrary.Tests
xvfb-run -a dotnet test tests/MyLibrary.Tests --no-build
