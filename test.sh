#!/usr/bin/env bash
# Installs what is missing (Debian packages), starts the servers the tests need on 127.0.0.1,
# builds the library and runs every test under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive MONO_IOMAP=all

pkgs="mono-complete xvfb xauth mariadb-server firebird3.0-server unixodbc odbc-mariadb"
missing=$(for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
  apt-get update -q
  apt-get install -y -q $missing
fi

# MariaDB (bound to 127.0.0.1 by Debian's configuration) with the test database and user.
mysqladmin ping >/dev/null 2>&1 || /etc/init.d/mariadb start
mysql -e "CREATE DATABASE IF NOT EXISTS ${MYSQL_DATABASE:=mylib_test};
  CREATE USER IF NOT EXISTS '${MYSQL_USER:=mylib}'@'%' IDENTIFIED BY '${MYSQL_PASSWORD:=mylib}';
  GRANT ALL ON \`$MYSQL_DATABASE\`.* TO '$MYSQL_USER'@'%';"
export MYSQL_DATABASE MYSQL_USER MYSQL_PASSWORD

# ODBC: a system DSN on the local MariaDB (the odbc-mariadb package registers its driver).
grep -q '^\[mylib_mariadb\]' /etc/odbc.ini 2>/dev/null || cat >> /etc/odbc.ini <<INI
[mylib_mariadb]
Description=MyLibrary tests on the local MariaDB
Driver=MariaDB Unicode
Server=127.0.0.1
Port=3306
Database=$MYSQL_DATABASE
INI

# Firebird 3 (RemoteBindAddress = localhost in Debian's configuration); SYSDBA's password is the one
# the package chose, kept in SYSDBA.password; the tests create their database file.
(echo > /dev/tcp/127.0.0.1/3050) 2>/dev/null || /etc/init.d/firebird3.0 start
. /etc/firebird/3.0/SYSDBA.password
export FB_USER=${FB_USER:-$ISC_USER} FB_PASSWORD=${FB_PASSWORD:-$ISC_PASSWORD}

dotnet build examples/Workbench
dotnet build tests/MyLibrary.Tests
xvfb-run -a dotnet test tests/MyLibrary.Tests --no-build --blame-hang-timeout 10m
