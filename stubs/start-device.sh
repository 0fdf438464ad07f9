#!/usr/bin/env bash
# Starts the device stand-in: builds the pty fix (ptyfix.so) and the bootloader program when
# needed, then joins the bootloader to a pseudo-terminal linked at a port name Mono lists.
# Usage: stubs/start-device.sh [port, default /dev/ttyUSB0] [PID, default 0410] [flash KB, default 128] [--protected]
# With --build-only it builds and stops. Stop the stand-in with Ctrl+C.
set -e
here=$(cd "$(dirname "$0")" && pwd)
[ "$here/ptyfix.so" -nt "$here/ptyfix.c" ] 2>/dev/null || gcc -shared -fPIC -o "$here/ptyfix.so" "$here/ptyfix.c" -ldl
exe="$here/Bootloader/bin/Release/net48/Bootloader.exe"
[ "$exe" -nt "$here/Bootloader/Program.cs" ] || dotnet build -c Release -v q "$here/Bootloader" >&2
[ "${1:-}" = --build-only ] && exit 0
port=${1:-/dev/ttyUSB0}
shift || true
exec socat "pty,raw,echo=0,link=$port" "EXEC:mono $exe${*:+ $*}"
