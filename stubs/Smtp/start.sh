#!/bin/bash
# Starts the SMTP stand-in (see Programa.cs): builds stubs/Smtp, starts it in the background, then
# waits until its port answers. Arguments go to the program (--Porta=2525, --Pasta=/tmp/smtp-stand-in),
# or SMTP_* variables. Messages: /tmp/smtp-stand-in/. Log: /tmp/smtp-stand-in.log.
# Stop: kill "$(cat /tmp/smtp-stand-in.pid)".
set -e
cd "$(dirname "$0")"
PORTA="${SMTP_Porta:-2525}"
for a in "$@"; do case "$a" in --Porta=*) PORTA="${a#--Porta=}";; esac; done

if [ -f /tmp/smtp-stand-in.pid ] && kill -0 "$(cat /tmp/smtp-stand-in.pid)" 2>/dev/null; then
  kill "$(cat /tmp/smtp-stand-in.pid)"; sleep 1
fi
dotnet build Smtp.csproj -c Release -o bin/stand-in -v q -nologo >/tmp/smtp-stand-in.build.log 2>&1 || { cat /tmp/smtp-stand-in.build.log; exit 1; }
nohup dotnet bin/stand-in/Smtp.dll "$@" >/tmp/smtp-stand-in.log 2>&1 &
echo $! >/tmp/smtp-stand-in.pid
for i in $(seq 1 60); do
  if (exec 3<>/dev/tcp/127.0.0.1/"$PORTA") 2>/dev/null; then echo "SMTP stand-in on 127.0.0.1:$PORTA (messages in /tmp/smtp-stand-in, log /tmp/smtp-stand-in.log)"; exit 0; fi
  sleep 1
done
cat /tmp/smtp-stand-in.log; exit 1
