#!/usr/bin/env bash
# Builds and runs the tests under Xvfb, with the preloaded library that lets Mono open the
# virtual serial ports (stubs/ptyioctl.c).
set -euo pipefail
cd "$(dirname "$0")/.."
mkdir -p stubs/bin
gcc -shared -fPIC -o stubs/bin/ptyioctl.so stubs/ptyioctl.c -ldl
xvfb-run -a env LD_PRELOAD="$PWD/stubs/bin/ptyioctl.so" dotnet test tests
