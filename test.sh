#!/usr/bin/env bash
# Builds the program and runs all tests under Xvfb against a fresh crmdb.
set -e -o pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
./db/setup.sh
dotnet build Crm.csproj -nologo -v q
for s in crm-server pipe-event wechat-server; do dotnet build stubs/$s/$s.csproj -nologo -v q; done
for p in tests/Crm.Tests/Crm.Tests.csproj tests/Runner/Runner.csproj; do dotnet build $p -nologo -v q; done
# tests/Runner, not vstest's host, so that an exception ending a thread of the program fails the test (Runner.cs);
# an argument runs only the tests whose name holds it
xvfb-run -a mono tests/Runner/bin/Debug/net48/Runner.exe tests/Crm.Tests/bin/Debug/net48/Crm.Tests.dll "$@"
