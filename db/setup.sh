#!/usr/bin/env bash
# Starts MariaDB if it is not running (lower_case_table_names=1), lets root log in over TCP with
# the empty password of InitServlet's default connection string, and (re)creates crmdb
# (with --keep, an existing crmdb is left as it is).
set -e
cd "$(dirname "$0")"
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
  (mariadbd-safe --user=mysql --lower-case-table-names=1 >/dev/null 2>&1 &)
  for i in $(seq 1 60); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -uroot -e "ALTER USER root@localhost IDENTIFIED VIA unix_socket OR mysql_native_password USING PASSWORD('');" 2>/dev/null || true
if [ "$1" = "--keep" ] && mariadb -uroot -e "USE crmdb" 2>/dev/null; then exit 0; fi
mariadb -uroot -e "DROP DATABASE IF EXISTS crmdb; CREATE DATABASE crmdb DEFAULT CHARACTER SET utf8mb4;"
mariadb -uroot crmdb < crmdb.sql
