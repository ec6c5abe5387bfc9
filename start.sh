#!/usr/bin/env bash
# Starts the program on the virtual serial port /dev/ttyACM0, whose other end the thermometer
# stand-in answers from RECORDS-FILE.
set -euo pipefail
if [ $# -ne 1 ]; then
    echo "usage: ./start.sh RECORDS-FILE" >&2
    exit 2
fi
records=$(realpath "$1")
cd "$(dirname "$0")"
dotnet build -nologo -v q stubs/SerialHost
dotnet build -nologo -v q stubs/Thermometer
mkdir -p stubs/bin
gcc -shared -fPIC -o stubs/bin/ptyioctl.so stubs/ptyioctl.c -ldl

line=$(mktemp -d)
socat pty,raw,echo=0,link=/dev/ttyACM0 pty,raw,echo=0,link="$line/device" &
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$line"' EXIT
while [ ! -e /dev/ttyACM0 ] || [ ! -e "$line/device" ]; do
    sleep 0.1
done
mono stubs/Thermometer/bin/Debug/net48/Thermometer.exe "$line/device" "$records" | sed -u 's/^/thermometer received /' &

program=(env LD_PRELOAD="$PWD/stubs/bin/ptyioctl.so" mono stubs/SerialHost/bin/Debug/net48/SerialHost.exe)
if [ -n "${DISPLAY:-}" ]; then
    "${program[@]}"
else
    xvfb-run -a "${program[@]}"
fi
