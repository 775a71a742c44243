#!/usr/bin/env bash
# Builds everything and runs the tests under Mono with the stand-ins (stubs/services.sh) and Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build WebCam.sln -v q -nologo
pkill -f ApiStub.exe || true   # a fresh API stand-in: every account unpaid
bash stubs/services.sh
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:98
  pgrep -f "Xvfb :98" >/dev/null || { Xvfb :98 -screen 0 1600x1000x24 >/dev/null 2>&1 & sleep 1; }
fi
export MONO_IOMAP=all
# The stand-in cameras: a waybill that passes courier 02's rule and one with a wrong check digit.
mkdir -p bin/tests/webcams
[ -f bin/tests/webcams/DeskCam_SN0001.avi ] || mono bin/ClipGen.exe bin/tests/webcams/DeskCam_SN0001.avi 123456789013 bin/tests/SN0001.JPG
[ -f bin/tests/webcams/SideCam_SN0002.avi ] || mono bin/ClipGen.exe bin/tests/webcams/SideCam_SN0002.avi 123456789014 bin/tests/SN0002.JPG
cd bin/tests
mono xunit.console.exe WebCam.Tests.dll -parallel none -noshadow "$@"
