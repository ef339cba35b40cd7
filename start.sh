#!/usr/bin/env bash
# Starts the program: database, the CRM event server and WeChat web server stand-ins, then the client.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
./db/setup.sh --keep
dotnet build Crm.csproj -nologo -v q
for s in crm-server pipe-event wechat-server; do dotnet build stubs/$s/$s.csproj -nologo -v q; done
mono stubs/crm-server/bin/Debug/net48/crm-server.exe 9800 9999 > crm-server.log 2>&1 &
server=$!
# 9801 the WeChat hosts, 90 the CRM file server that media downloads name (binding 90 needs root)
mono stubs/wechat-server/bin/Debug/net48/wechat-server.exe 9801 90 > wechat-server.log 2>&1 &
wx_server=$!
trap 'kill $server $wx_server 2>/dev/null' EXIT
# WeChat requests go to the stand-in: wx_server= in Config.cfg beside crm.exe, the other keys kept;
# host= (the CRM server, whose file server keeps WeChat media) is 127.0.0.1 unless the file names one.
cfg=bin/Config.cfg
{ if [ -f $cfg ]; then grep -v '^wx_server=' $cfg || true; grep -q '^host=' $cfg || echo "host=127.0.0.1"; else echo "host=127.0.0.1"; fi
  echo "wx_server=http://127.0.0.1:9801"; } > $cfg.new
mv $cfg.new $cfg
mono bin/crm.exe
