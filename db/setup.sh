#!/bin/bash
# Starts PostgreSQL and makes the cylaria role, database and schema where they are missing.
set -e
cd "$(dirname "$0")"
/etc/init.d/postgresql start
pgsql() { runuser -u postgres -- psql -tAc "$1"; }
[ "$(pgsql "SELECT 1 FROM pg_roles WHERE rolname='cylaria'")" = 1 ] || pgsql "CREATE ROLE cylaria LOGIN PASSWORD 'cylaria'"
[ "$(pgsql "SELECT 1 FROM pg_database WHERE datname='cylaria'")" = 1 ] || pgsql "CREATE DATABASE cylaria OWNER cylaria"
PGPASSWORD=cylaria PGOPTIONS="-c client_min_messages=warning" psql -q -h 127.0.0.1 -U cylaria -d cylaria -f schema.sql
