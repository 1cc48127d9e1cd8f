#!/bin/sh
# Part of the SQL Server stand-in for the project's tests and runs: run as root, it starts the
# PostgreSQL 15 cluster and creates the role and database that SqlServer.exe uses (idempotent).
set -e
pg_ctlcluster 15 main start >/dev/null 2>&1 || pg_ctlcluster 15 main status >/dev/null
i=0; until su postgres -c "psql -qAtc 'select 1'" >/dev/null 2>&1; do
  i=$((i+1)); [ $i -gt 30 ] && { echo "PostgreSQL did not start" >&2; exit 1; }; sleep 1; done
su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
SELECT 'CREATE ROLE sqlserver LOGIN SUPERUSER PASSWORD ''sqlserver'''
 WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'sqlserver') \gexec
SELECT 'CREATE DATABASE sqlserver OWNER sqlserver'
 WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = 'sqlserver') \gexec
SQL
echo "PostgreSQL ready: role and database sqlserver"
