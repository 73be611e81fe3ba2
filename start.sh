#!/usr/bin/env bash
# The start command: builds, then runs the program under Mono on the current DISPLAY (or an Xvfb
# of its own) with the stand-ins from stubs/: the RMS site on 127.0.0.1 and the browser engine
# pointed at it. What it started is stopped, by PID, when the program exits.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/r_shipNo1.csproj -nologo -v q
dotnet build stubs/RmsSite/RmsSite.csproj -nologo -v q

pids=()
trap '[ ${#pids[@]} = 0 ] || kill "${pids[@]}" 2>/dev/null' EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :77 -screen 0 1024x768x24 -nolisten tcp &
  pids+=($!)
  export DISPLAY=:77
  sleep 1
fi

port="${RMS_SITE_PORT:-8731}"
mono stubs/RmsSite/bin/Debug/net48/RmsSite.exe "$port" demo-id demo-pass demo-user demo-user-pass X-1 X-2 &
pids+=($!)

MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit MONO_WEBKIT_SITE="http://127.0.0.1:$port" \
  mono src/bin/Debug/net48/r_shipNo1.exe
