#!/usr/bin/env bash
# Starts the stand-ins that the program talks to: the SFTP storage (stubs/sftp.sh) and the web
# API stand-in (stubs/ApiStub) on 127.0.0.1:18080, logging to bin/ApiStub/api.log.
set -e
cd "$(dirname "$0")/.."
bash stubs/sftp.sh
if ! curl -s -o /dev/null http://127.0.0.1:18080/; then
  nohup mono bin/ApiStub/ApiStub.exe 18080 > bin/ApiStub/api.log 2>&1 &
  for i in $(seq 50); do curl -s -o /dev/null http://127.0.0.1:18080/ && break; sleep 0.2; done
fi
