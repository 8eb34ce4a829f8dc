#!/bin/bash
# Starts MariaDB on 127.0.0.1 with case-insensitive table names (as on SQL Server), restarting a
# server that runs without them, then loads every *.sql file of this folder in name order as root.
set -e
cd "$(dirname "$0")"
if mysqladmin ping >/dev/null 2>&1 && [ "$(mysql -N -e 'SELECT @@lower_case_table_names')" != 1 ]; then
    mysqladmin shutdown
fi
if ! mysqladmin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    mysqld_safe --bind-address=127.0.0.1 --lower-case-table-names=1 >/dev/null 2>&1 &
    for i in $(seq 30); do
        mysqladmin ping >/dev/null 2>&1 && break
        sleep 1
    done
fi
for file in *.sql; do
    mysql < "$file"
done
