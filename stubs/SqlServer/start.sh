#!/bin/bash
# Starts the SQL Server stand-in: makes sure a PostgreSQL cluster runs (Debian's postgresql), creates
# its role and database if missing, builds stubs/SqlServer and starts it in the background, then
# waits until its port answers. Settings: appsettings.json here, or SQLSERVER_* variables.
# Role and database: PG_ROLE, PG_DATABASE, PG_PASSWORD (default enterprise). Log: /tmp/sqlserver-stand-in.log. Stop: kill "$(cat /tmp/sqlserver-stand-in.pid)".
set -e
cd "$(dirname "$0")"
PORTA="${SQLSERVER_Porta:-1433}"
PGUSER_="${PG_ROLE:-enterprise}"
PGDB_="${PG_DATABASE:-enterprise}"
PGPASS_="${PG_PASSWORD:-enterprise}"
# a role or database other than the defaults (PG_ROLE, PG_DATABASE, PG_PASSWORD) is what the program uses too
if [ -n "${PG_ROLE:-}${PG_DATABASE:-}${PG_PASSWORD:-}" ] && [ -z "${SQLSERVER_Postgres:-}" ]; then
  export SQLSERVER_Postgres="Host=127.0.0.1;Port=5432;Database=$PGDB_;Username=$PGUSER_;Password=$PGPASS_"
fi

if ! pg_lsclusters -h 2>/dev/null | grep -q online; then
  VER="$(pg_lsclusters -h | awk 'NR==1{print $1}')"
  if [ -n "$VER" ]; then pg_ctlcluster "$VER" main start
  else pg_createcluster "$(ls /usr/lib/postgresql | sort -n | tail -1)" main --start; fi
fi
for i in $(seq 1 30); do su postgres -c "psql -qtAc 'select 1'" >/dev/null 2>&1 && break; sleep 1; done

# role and database, names and password passed as psql variables
su postgres -c "psql -q -v ON_ERROR_STOP=1 -v rol='$PGUSER_' -v senha='$PGPASS_' -v banco='$PGDB_'" <<'SQL'
SELECT NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = :'rol') AS criar_role \gset
\if :criar_role
CREATE ROLE :"rol" LOGIN PASSWORD :'senha';
\endif
SELECT NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = :'banco') AS criar_banco \gset
\if :criar_banco
CREATE DATABASE :"banco" OWNER :"rol";
\endif
SQL

if [ -f /tmp/sqlserver-stand-in.pid ] && kill -0 "$(cat /tmp/sqlserver-stand-in.pid)" 2>/dev/null; then
  kill "$(cat /tmp/sqlserver-stand-in.pid)"; sleep 1
fi
dotnet build SqlServer.csproj -c Release -o bin/stand-in -v q -nologo >/tmp/sqlserver-stand-in.build.log 2>&1 || { cat /tmp/sqlserver-stand-in.build.log; exit 1; }
nohup dotnet bin/stand-in/SqlServer.dll "$@" >/tmp/sqlserver-stand-in.log 2>&1 &
echo $! >/tmp/sqlserver-stand-in.pid
for i in $(seq 1 60); do
  if (exec 3<>/dev/tcp/127.0.0.1/"$PORTA") 2>/dev/null; then echo "SQL Server stand-in on 127.0.0.1:$PORTA (log /tmp/sqlserver-stand-in.log)"; exit 0; fi
  sleep 1
done
cat /tmp/sqlserver-stand-in.log; exit 1
