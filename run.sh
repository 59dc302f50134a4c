#!/usr/bin/env bash
# Builds the program and the log service stand-in and starts the stand-in on localhost:2978, then
# `./run.sh test` runs the tests under Xvfb and `./run.sh` starts the program on this display.
# The stand-in is stopped when the tests or the program end.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/DemoTree.csproj -nologo -v q
dotnet build stubs/WS_CBD/WS_CBD.csproj -nologo -v q
export WS_CBD_LOG="${WS_CBD_LOG:-$PWD/stubs/WS_CBD/WS_CBD.log}"
dotnet stubs/WS_CBD/bin/Debug/net10.0/WS_CBD.dll > /dev/null &
stub=$!
trap 'kill $stub' EXIT
timeout 60 bash -c 'until (echo > /dev/tcp/localhost/2978) 2> /dev/null; do sleep 0.2; done'
if [ "${1:-}" = test ]; then
    xvfb-run -a dotnet test tests/DemoTree.Tests.csproj -nologo
else
    cd src/bin/Debug/net48 && mono DemoTree.exe
fi
