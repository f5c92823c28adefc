#!/bin/sh
# Zastępnik (stand-in) bazy Subiekta GT: uruchamia PostgreSQL z Debiana, tworzy login subiekt (hasło subiekt)
# i bazę o nazwie z argumentu (od nowa), nakłada schema.sql i skrypt parametrów dodatku src/ProgramParameters.sql.
set -e
BAZA=${1:-subiekt}
DIR=$(cd "$(dirname "$0")" && pwd)
WERSJA=$(ls /etc/postgresql | sort -n | tail -1)
pg_ctlcluster "$WERSJA" main start 2>/dev/null || pg_ctlcluster "$WERSJA" main status >/dev/null
as_postgres() { su postgres -c "$*"; }
as_postgres "psql -q -c \"DO \\\$\\\$ BEGIN CREATE ROLE subiekt LOGIN PASSWORD 'subiekt'; EXCEPTION WHEN duplicate_object THEN NULL; END \\\$\\\$\""
as_postgres "dropdb --if-exists $BAZA && createdb -O subiekt $BAZA"
export PGPASSWORD=subiekt
psql -q -v ON_ERROR_STOP=1 -h localhost -U subiekt -d "$BAZA" -f "$DIR/schema.sql" -f "$DIR/../../src/ProgramParameters.sql"
echo "Baza $BAZA gotowa: Provider=SQLOLEDB.1;Data Source=localhost;Initial Catalog=$BAZA;User ID=subiekt;Password=subiekt"
