#!/usr/bin/env bash
# Makes this machine's database ready for the program; safe to run again.
# Firebird (Debian's firebird3.0) stands in for the InterBase server the program was written for.
# The program's connection string stays as written: the alias C:\Data\MIDEVIK.gdb is mapped to
# a database file here, and SYSDBA gets the password that the connection string uses.
set -euo pipefail
CONF=/etc/firebird/3.0
DBFILE=${MIDEVIK_DBFILE:-/var/lib/firebird/3.0/data/midevik.fdb}
PASSWORD=masterkey

if ! command -v isql-fb >/dev/null || [ ! -x /usr/sbin/fbguard ]; then
  DEBIAN_FRONTEND=noninteractive apt-get install -y firebird3.0-server firebird3.0-utils
fi

if ! grep -qF 'C:\Data\MIDEVIK.gdb' "$CONF/databases.conf"; then
  echo "C:\\Data\\MIDEVIK.gdb = $DBFILE" >> "$CONF/databases.conf"
fi

if ! pgrep -x fbguard >/dev/null; then
  /usr/sbin/fbguard -daemon -forever
fi
for _ in $(seq 1 30); do
  (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break
  sleep 1
done

. "$CONF/SYSDBA.password"
if [ "$ISC_PASSWORD" != "$PASSWORD" ]; then
  gsec -user sysdba -password "$ISC_PASSWORD" -modify sysdba -pw "$PASSWORD"
  sed -i "s/^ISC_PASSWORD=.*/ISC_PASSWORD=\"$PASSWORD\"/" "$CONF/SYSDBA.password"
fi

if [ ! -f "$DBFILE" ]; then
  echo "create database 'localhost:$DBFILE' user 'sysdba' password '$PASSWORD';" | isql-fb -q
  chown firebird:firebird "$DBFILE" 2>/dev/null || true
fi
echo "Firebird is ready: localhost:C:\\Data\\MIDEVIK.gdb -> $DBFILE"
