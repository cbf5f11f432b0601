#!/usr/bin/env bash
# Starts MustahsilWin on this machine: builds the solution, starts the stand-ins of the hosts it
# needs (stubs/MustahsilWS, the web service; stubs/SqlServer, the ERP's SQL Server) on localhost,
# then the program. Its data (the local database file, the stand-ins' data) lives in calisma/.
set -euo pipefail
kok="$(cd "$(dirname "$0")/.." && pwd)"
dotnet build "$kok/MustahsilWin.sln" -nologo -v q
mkdir -p "$kok/calisma"
cd "$kok/calisma"
mono "$kok/stubs/MustahsilWS/bin/Debug/net48/MustahsilWS.exe" 8731 mustahsilws.db mustahsil &
ws=$!
mono "$kok/stubs/SqlServer/bin/Debug/net48/SqlServer.exe" 14330 . &
sql=$!
trap 'kill $ws $sql 2>/dev/null' EXIT
sleep 2
mono "$kok/MustahsilWin/bin/Debug/net48/MustahsilWin.exe"
