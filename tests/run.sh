#!/usr/bin/env bash
# The test command: installs what is missing, builds everything and runs all tests under Mono,
# on the current DISPLAY or an Xvfb of its own, with HOME in a scratch folder.
set -euo pipefail
cd "$(dirname "$0")/.."

missing=""
for p in mono-complete libgdiplus xvfb fonts-ipafont-gothic; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y --no-install-recommends $missing
fi

dotnet build tests/r_shipNo1.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"

scratch=$(mktemp -d)
xvfb=""
trap '[ -z "$xvfb" ] || kill "$xvfb"; rm -rf "$scratch"' EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb -displayfd 3 -screen 0 1024x768x24 -nolisten tcp 3>"$scratch/display" 2>/dev/null &
  xvfb=$!
  while [ ! -s "$scratch/display" ]; do sleep 0.2; done
  export DISPLAY=":$(cat "$scratch/display")"
fi

status=0
HOME="$scratch" XDG_CONFIG_HOME="$scratch/.config" XDG_DATA_HOME="$scratch/.local/share" \
  MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit \
  mono "$runner" tests/bin/Debug/net48/r_shipNo1.Tests.dll -xml "$scratch/results.xml" || status=$?

count() { grep -o "<assembly [^>]*" "$scratch/results.xml" | grep -o " $1=\"[0-9]*\"" | grep -o "[0-9]*"; }
[ -s "$scratch/results.xml" ] || { echo "0 passed, 1 failed"; exit 1; }
failed=$(( $(count failed) + $(count errors) ))
echo "$(count passed) passed, $failed failed"
[ "$failed" = 0 ] && [ "$status" = 0 ]
