#!/usr/bin/env bash
# ./run.sh builds ObdaLin.Framework and runs every test under Mono; ./run.sh example builds
# and runs the example. Installs what is missing on Debian, and starts Xvfb when there is no
# display.
set -euo pipefail
cd "$(dirname "$0")"

need=""
command -v mono >/dev/null || need="$need mono-devel"
[ -e /usr/lib/libgdiplus.so ] || need="$need libgdiplus"
command -v Xvfb >/dev/null || need="$need xvfb"
command -v xdotool >/dev/null || need="$need xdotool"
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
# Mono's registry is a copy of the shipped settings, as Mono writes files of its own there.
cp -r registry "$work/registry"
export MONO_REGISTRY_PATH=$work/registry

if [ "${1:-}" = example ]; then
  dotnet build example/ObdaLin.Example.csproj
  if [ -n "${xvfb:-}" ]; then
    # No one sits at Xvfb: once the label dialog is up, type a label name into its name box
    # and click OK, which lies below right of that box.
    (
      for i in $(seq 300); do
        box=$(xdotool search --name '^NewLable$' 2>/dev/null | head -1) && [ -n "$box" ] && break
        sleep 0.1
      done
      sleep 0.5
      xdotool mousemove --window "$box" 5 5 click 1 key ctrl+a type Shelf
      xdotool mousemove --window "$box" 182 176 click 1
    ) &
    clicker=$!
  fi
  cd example/bin/Debug/net48
  mono ObdaLin.Example.exe
  [ -z "${clicker:-}" ] || wait "$clicker"
  exit
fi

dotnet test tests/ObdaLin.Framework.Tests.csproj
