#!/usr/bin/env bash
# Builds ObdaLin.Framework and runs every test under Mono.
# Installs what is missing on Debian, and starts Xvfb when there is no display.
set -euo pipefail
cd "$(dirname "$0")"

need=""
command -v mono >/dev/null || need="$need mono-devel"
[ -e /usr/lib/libgdiplus.so ] || need="$need libgdiplus"
command -v Xvfb >/dev/null || need="$need xvfb"
if [ -n "$need" ]; then
  sudo=""
  [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y $need
fi

work=$(mktemp -d)
cleanup() {
  if [ -n "${xvfb:-}" ]; then kill "$xvfb"; wait "$xvfb" || true; fi
  rm -rf "$work"
}
trap cleanup EXIT
if [ -z "${DISPLAY:-}" ]; then
  # Xvfb picks a free display and writes its number once it accepts clients.
  Xvfb -displayfd 3 -screen 0 1024x768x24 3>"$work/display" >/dev/null 2>&1 &
  xvfb=$!
  for i in $(seq 100); do [ -s "$work/display" ] && break; sleep 0.1; done
  export DISPLAY=:$(cat "$work/display")
fi

export MONO_IOMAP=all
export MONO_EVENTLOG_TYPE=local:$work/eventlog
# The tests run on a copy of the shipped registry settings, so they leave registry/ as it is.
cp -r registry "$work/registry"
export MONO_REGISTRY_PATH=$work/registry
dotnet test tests/ObdaLin.Framework.Tests.csproj
