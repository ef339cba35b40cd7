#!/usr/bin/env bash
# Builds the program and runs all tests under Xvfb against a fresh crmdb.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
./db/setup.sh
dotnet build Crm.csproj -nologo -v q
for s in crm-server pipe-event; do dotnet build stubs/$s/$s.csproj -nologo -v q; done
xvfb-run -a dotnet test tests/Crm.Tests/Crm.Tests.csproj -nologo
