#!/usr/bin/env bash
# Builds the program and runs all tests under Xvfb against a fresh crmdb.
set -e -o pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
./db/setup.sh
dotnet build Crm.csproj -nologo -v q
for s in crm-server pipe-event wechat-server; do dotnet build stubs/$s/$s.csproj -nologo -v q; done
out=$(mktemp)
xvfb-run -a dotnet test tests/Crm.Tests/Crm.Tests.csproj -nologo | tee "$out"
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' "$out" | tail -n 1
rm -f "$out"
