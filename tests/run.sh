#!/usr/bin/env bash
# Builds everything and runs the tests under Mono with the stand-ins (stubs/services.sh) and Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build WebCam.sln -v q -nologo
bash stubs/services.sh
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:98
  pgrep -f "Xvfb :98" >/dev/null || { Xvfb :98 -screen 0 1600x1000x24 >/dev/null 2>&1 & sleep 1; }
fi
export MONO_IOMAP=all
cd bin/tests
mono xunit.console.exe WebCam.Tests.dll -parallel none "$@"
