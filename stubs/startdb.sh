#!/usr/bin/env bash
# Stand-in of the MES's Oracle database: starts a private PostgreSQL cluster on 127.0.0.1 (port
# MES_PGPORT, 55432 by default) and loads two databases: "mes", the tables with the sample data to
# try the module on, and "mestest", the same tables empty, for the tests.
# Usage: stubs/startdb.sh [stop]
set -e
here=$(cd "$(dirname "$0")" && pwd)
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
port=${MES_PGPORT:-55432}
data=${MES_PGDATA:-/tmp/mes-pg}
pg() { su postgres -s /bin/sh -c "$*"; }
if [ "$1" = stop ]; then pg "$bin/pg_ctl -D $data stop -m fast"; exit; fi
if [ ! -d "$data" ]; then
  mkdir -p "$data" && chown postgres "$data"
  pg "$bin/initdb -D $data -A trust -U postgres" >/dev/null
fi
pg "$bin/pg_ctl -D $data status" >/dev/null 2>&1 ||
  pg "$bin/pg_ctl -D $data -l $data/log -w start -o \"-p $port -k $data -c listen_addresses=127.0.0.1\""
export PGOPTIONS="-c client_min_messages=warning"
psql="psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p $port -U postgres"
for db in mes mestest; do
  $psql -d postgres -c "DROP DATABASE IF EXISTS $db" -c "CREATE DATABASE $db"
  $psql -d $db -f "$here/../db/schema.sql" -f "$here/db/oracle.sql"
done
$psql -d mes -f "$here/db/sample.sql"
echo "stand-in database on 127.0.0.1:$port (mes, mestest)"
