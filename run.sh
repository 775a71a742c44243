#!/usr/bin/env bash
# Builds and starts the program with its stand-ins: the API stand-in and the SFTP storage
# (stubs/services.sh), Xvfb when there is no display, and a stand-in camera whose clip
# stubs/ClipGen makes. Usage: bash run.sh [user [password]]   (default desk1 desk1pw)
set -e
cd "$(dirname "$0")"
dotnet build WebCam.sln -v q -nologo
bash stubs/services.sh
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:99
  pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1600x1000x24 >/dev/null 2>&1 & sleep 1; }
fi
export MONO_IOMAP=all WEBCAM_DIR="${WEBCAM_DIR:-$PWD/bin/webcams}"
mkdir -p "$WEBCAM_DIR"
ls "$WEBCAM_DIR"/*.avi >/dev/null 2>&1 || (cd bin && mono ClipGen.exe "$WEBCAM_DIR/DeskCam_SN0001.avi" 123456789013)
cd bin
cat > Config.ini.new <<INI
[SERVER]
URL=http://127.0.0.1:18080
[LOGIN]
ID=${1:-desk1}
PWD=${2:-desk1pw}
INI
# Keep the slot sections and options that an earlier run saved.
[ -f Config.ini ] && awk '/^\[/{skip=($0=="[SERVER]"||$0=="[LOGIN]")} !skip' Config.ini >> Config.ini.new
mv Config.ini.new Config.ini
exec mono WebCam.exe
