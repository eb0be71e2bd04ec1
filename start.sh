#!/usr/bin/env bash
# Starts the connector with the JTS database and the PBX stand-in (stubs/PbxStandIn, serving
# stubs/PbxStandIn/events.txt); Ctrl+C ends the connector, and the stand-in with it.
set -euo pipefail
cd "$(dirname "$0")"
bash db/setup.sh
dotnet build norroMex.sln
setsid dotnet run --no-build --project stubs/PbxStandIn -- 40480 norromex pbxsecret stubs/PbxStandIn/events.txt &
standIn=$!
trap 'kill -- -$standIn 2>/dev/null || true' EXIT
dotnet run --no-build --project src/norroMex || true
