#!/usr/bin/env bash
# Starts PostgreSQL on this machine, makes the role and database of the report designs, loads the schema and the reference rows
# (again from scratch on each run), and prints the connection string. Run as root.
set -euo pipefail
cd "$(dirname "$0")/.."

ROLE=obsavel
PASSWORD=obsavel
DATABASE=obsavel_reporting

if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
	apt-get update -qq >&2
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >&2
fi
service postgresql start >&2

as_postgres() { su postgres -s /bin/sh -c "cd / && $*"; }
for i in $(seq 1 30); do
	as_postgres "psql -qAtc 'select 1'" >/dev/null 2>&1 && break
	sleep 1
done

if [ "$(as_postgres "psql -qAtc \"select 1 from pg_roles where rolname = '$ROLE'\"")" != 1 ]; then
	as_postgres "psql -qc \"create role $ROLE login password '$PASSWORD'\"" >&2
fi
if [ "$(as_postgres "psql -qAtc \"select 1 from pg_database where datname = '$DATABASE'\"")" != 1 ]; then
	as_postgres "psql -qc \"create database $DATABASE owner $ROLE\"" >&2
fi

export PGPASSWORD=$PASSWORD
psql_app() { PGOPTIONS="-c client_min_messages=warning" psql -h 127.0.0.1 -U "$ROLE" -d "$DATABASE" -q -v ON_ERROR_STOP=1 "$@"; }
psql_app -c "set client_min_messages = warning; drop schema if exists vc3reporting cascade" >&2
psql_app -f src/Design/Data/Schema.sql >&2
psql_app -f src/Design/Data/ReferenceData.sql >&2

echo "Host=127.0.0.1;Port=5432;Database=$DATABASE;Username=$ROLE;Password=$PASSWORD"
