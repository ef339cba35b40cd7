#!/usr/bin/env bash
# Starts the program: database, the CRM event server stand-in, then the client.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
./db/setup.sh --keep
dotnet build Crm.csproj -nologo -v q
dotnet build stubs/crm-server/crm-server.csproj -nologo -v q
dotnet build stubs/pipe-event/pipe-event.csproj -nologo -v q
mono stubs/crm-server/bin/Debug/net48/crm-server.exe 9800 9999 > crm-server.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
mono bin/crm.exe
