#!/bin/bash
# Starts the web APIs stand-in: builds stubs/WebApis and starts it in the background, then waits
# until its port answers. Settings: appsettings.json here, or --Name=value arguments (passed on).
# Log: /tmp/webapis-stand-in.log. Stop: kill "$(cat /tmp/webapis-stand-in.pid)".
set -e
cd "$(dirname "$0")"
PORTA=9090
for a in "$@"; do case "$a" in --Porta=*) PORTA="${a#--Porta=}";; esac; done

if [ -f /tmp/webapis-stand-in.pid ] && kill -0 "$(cat /tmp/webapis-stand-in.pid)" 2>/dev/null; then
  kill "$(cat /tmp/webapis-stand-in.pid)"; sleep 1
fi
dotnet build WebApis.csproj -c Release -o bin/stand-in -v q -nologo >/tmp/webapis-stand-in.build.log 2>&1 || { cat /tmp/webapis-stand-in.build.log; exit 1; }
nohup dotnet bin/stand-in/WebApis.dll "$@" >/tmp/webapis-stand-in.log 2>&1 &
echo $! >/tmp/webapis-stand-in.pid
for i in $(seq 1 60); do
  if (exec 3<>/dev/tcp/127.0.0.1/"$PORTA") 2>/dev/null; then echo "Web APIs stand-in on http://127.0.0.1:$PORTA/ (log /tmp/webapis-stand-in.log)"; exit 0; fi
  sleep 1
done
cat /tmp/webapis-stand-in.log; exit 1
