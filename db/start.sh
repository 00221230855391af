#!/usr/bin/env bash
# Starts the local PostgreSQL cluster, creates the phone system's role and database (as named in
# install/Bin/BRIVOLIAPhoneSystem.ini) and loads db/schema.sql into it when that file exists.
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$ver main" || pg_createcluster "$ver" main >/dev/null
pg_ctlcluster "$ver" main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 1; done
psql_() { su postgres -c "psql -v ON_ERROR_STOP=1 -q $*"; }
su postgres -c "psql -tAc \"select 1 from pg_roles where rolname='phonesystem'\"" | grep -q 1 ||
  psql_ "-c \"create role phonesystem login superuser password 'phonesystem'\""
su postgres -c "psql -tAc \"select 1 from pg_database where datname='phonesystem'\"" | grep -q 1 ||
  psql_ "-c \"create database phonesystem owner phonesystem\""
if [ -f "$here/schema.sql" ]; then
  PGPASSWORD=phonesystem psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U phonesystem -d phonesystem -f "$here/schema.sql" >/dev/null
fi
