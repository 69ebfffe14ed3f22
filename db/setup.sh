#!/usr/bin/env bash
# Starts MariaDB where it isn't running, then loads db/schema.sql (safe to run again).
set -e
cd "$(dirname "$0")"
if ! mariadb-admin ping --silent 2>/dev/null; then
  service mariadb start
fi
mariadb < schema.sql
