#!/usr/bin/env bash
# Starts PostgreSQL when it is down and creates the login teched, the database testdb and
# its tables (src/TechED_Demo.Web/App_Data/TestDB.sql) when they are missing. Run as root.
set -e
cd "$(dirname "$0")/.."
V=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_ctlcluster $V main status >/dev/null 2>&1 || pg_ctlcluster $V main start
pg() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA -c "$1"; }
[ "$(pg "SELECT 1 FROM pg_roles WHERE rolname = 'teched'")" = 1 ] || pg "CREATE ROLE teched LOGIN PASSWORD 'teched'"
[ "$(pg "SELECT 1 FROM pg_database WHERE datname = 'testdb'")" = 1 ] || pg "CREATE DATABASE testdb OWNER teched"
PGPASSWORD=teched PGOPTIONS="-c client_min_messages=warning" psql -h 127.0.0.1 -U teched -d testdb -v ON_ERROR_STOP=1 -q \
    -f src/TechED_Demo.Web/App_Data/TestDB.sql
