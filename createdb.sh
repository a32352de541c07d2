#!/bin/sh
# Starts MariaDB on 127.0.0.1 if it is not running, creates the database and its user from Host.settings,
# then loads the module's tables, the platform stand-in's tables and the seed, in Oracle mode.
# With --keep, an existing database is kept as it is.
set -e
cd "$(dirname "$0")"
if [ "$(mariadb -N -e 'SELECT @@lower_case_table_names' 2>/dev/null)" != 1 ]; then
  mysqladmin shutdown 2>/dev/null || true
  mysqld_safe --user=mysql --lower-case-table-names=1 --bind-address=127.0.0.1 >/dev/null 2>&1 &
  for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
setting() { sed -n "s/^$1=//p" stubs/LANDANEX.Launcher/Host.settings; }
SCHEMA=$(setting Schema); DBUSER=$(setting User); DBPASS=$(setting Password)
if [ "$1" = --keep ] && mariadb -e "USE $SCHEMA" 2>/dev/null; then exit 0; fi
mariadb -e "DROP DATABASE IF EXISTS $SCHEMA; CREATE DATABASE $SCHEMA CHARACTER SET utf8mb4;
  CREATE USER IF NOT EXISTS '$DBUSER'@'localhost' IDENTIFIED BY '$DBPASS';
  CREATE USER IF NOT EXISTS '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$DBPASS';
  GRANT ALL ON $SCHEMA.* TO '$DBUSER'@'localhost'; GRANT ALL ON $SCHEMA.* TO '$DBUSER'@'127.0.0.1';"
cat src/RPSchema.sql stubs/Platform.sql stubs/Seed.sql | mariadb --init-command="SET SESSION sql_mode=ORACLE" --default-character-set=utf8mb4 "$SCHEMA"
