#!/usr/bin/env bash
# Starts what the tests need on this machine, each on loopback, idempotently:
# Xvfb :99, PostgreSQL on 5432 (role/db nmtest), the stand-in engines as PostgreSQL clusters of their own (ParAccel on 5439,
# Greenplum on 5433, Netezza on 5481), MariaDB (user/db nmtest, also as Hive behind the ODBC driver stand-in, database `default`), CUPS (printer PDF), OpenSSH on 127.0.0.1:2222 (user nmssh).
set -u
export DEBIAN_FRONTEND=noninteractive

# X server for WinForms
if ! pgrep -x Xvfb >/dev/null; then
  (Xvfb :99 -screen 0 1280x1024x24 >/tmp/xvfb.log 2>&1 &)
fi

# PostgreSQL
pg_ctlcluster 15 main start 2>/dev/null || service postgresql start >/dev/null 2>&1 || true
for i in $(seq 1 30); do pg_isready -h 127.0.0.1 -q && break; sleep 1; done
su postgres -c "psql -qtAc \"select 1 from pg_roles where rolname='nmtest'\"" | grep -q 1 ||
  su postgres -c "psql -qc \"create role nmtest login superuser password 'nmtest'\""
su postgres -c "psql -qtAc \"select 1 from pg_database where datname='nmtest'\"" | grep -q 1 ||
  su postgres -c "createdb -O nmtest nmtest"
# Older catalog columns the PostgreSQL helper reads (stubs/pgcompat) in every database it may browse and in
# template1 (so databases made later have them too), found through nmtest's search_path
pgsql() { su postgres -c "PGOPTIONS='-c client_min_messages=warning' psql -q -p $1 -d $2" >/dev/null; }
dbs() { su postgres -c "psql -p $1 -qtAc \"select datname from pg_database where datallowconn\""; }
STUBS="$(cd "$(dirname "$0")/../../stubs" && pwd)"
for db in $(dbs 5432); do pgsql 5432 "$db" < "$STUBS/pgcompat/pgcompat.sql"; done
echo 'ALTER ROLE nmtest SET search_path = "$user", public, pgcompat' | pgsql 5432 postgres

# The stand-in engines, each a PostgreSQL cluster of its own on its own port, as a server of that engine
# has its catalog in every database: the engine's catalog (after pgcompat) in template1 and in every
# database, on nmtest's search_path in the whole cluster, plus the stand-in database the tests use.
# standin CLUSTER PORT DATABASE SEARCH_PATH SQL-FILE
standin() {
  [ -d "/etc/postgresql/15/$1" ] || pg_createcluster 15 "$1" --port "$2" >/dev/null
  pg_ctlcluster 15 "$1" start 2>/dev/null
  for i in $(seq 1 30); do pg_isready -h 127.0.0.1 -p "$2" -q && break; sleep 1; done
  su postgres -c "psql -p $2 -qtAc \"select 1 from pg_roles where rolname='nmtest'\"" | grep -q 1 ||
    echo "create role nmtest login superuser password 'nmtest'" | pgsql "$2" postgres
  pgsql "$2" template1 < <(cat "$STUBS/pgcompat/pgcompat.sql" "$5")
  for db in nmtest "$3"; do
    su postgres -c "psql -p $2 -qtAc \"select 1 from pg_database where datname='$db'\"" | grep -q 1 ||
      su postgres -c "createdb -p $2 -O nmtest $db"
  done
  for db in $(dbs "$2"); do pgsql "$2" "$db" < <(cat "$STUBS/pgcompat/pgcompat.sql" "$5"); done
  echo "ALTER ROLE nmtest SET search_path = $4" | pgsql "$2" postgres
}
# ParAccel (stubs/pacompat; ParAccel's port)
standin pastandin 5439 pastandin '"$user", public, pacompat, pgcompat, pg_catalog' "$STUBS/pacompat/pacompat.sql"
# Greenplum (stubs/gpcompat): gpcompat (its version()) comes before pg_catalog
standin gpstandin 5433 gpstandin '"$user", public, gpcompat, pg_catalog, pgcompat' "$STUBS/gpcompat/gpcompat.sql"
# Netezza (stubs/nzcompat): the _v_* catalog views in schema nzcompat, database NZSYSTEM (an appliance names its
# databases in upper case); ODBC driver name NetezzaSQL registered to
# the PostgreSQL ODBC driver. Not Netezza's 5480: a connection string leaves that port out, and that driver takes 5432
standin nzstandin 5481 NZSYSTEM '"$user", public, nzcompat, pgcompat' "$STUBS/nzcompat/nzcompat.sql"

# MariaDB
if ! mysqladmin ping >/dev/null 2>&1; then
  (service mariadb start || service mysql start) >/dev/null 2>&1 || (mysqld_safe --bind-address=127.0.0.1 >/dev/null 2>&1 &)
  for i in $(seq 1 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE DATABASE IF NOT EXISTS nmtest; CREATE USER IF NOT EXISTS 'nmtest'@'127.0.0.1' IDENTIFIED BY 'nmtest'; CREATE USER IF NOT EXISTS 'nmtest'@'localhost' IDENTIFIED BY 'nmtest'; GRANT ALL ON *.* TO 'nmtest'@'127.0.0.1' WITH GRANT OPTION; GRANT ALL ON *.* TO 'nmtest'@'localhost' WITH GRANT OPTION; FLUSH PRIVILEGES;"

# ODBC drivers that can't be had here, stood in for by stubs/OdbcDriverStandIn (built here for this machine): the Hive
# driver names, "Driver={Hive}" (native form), "Driver={Apache Hive}" (ODBC form) and "Driver={Hortonworks Hive ODBC
# Driver}" (the connection dialog's Hive ODBC engine), served by MariaDB's ODBC driver on MariaDB's port whatever the
# string's port (HiveServer's, or the metastore's in the native form); database `default`, which every Hive has and the
# Hive analyzer connects to first. "Driver={ParAccel}" (the dialog's ParAccel ODBC engine), served by PostgreSQL's ODBC
# driver with booleans as booleans. "Driver={PostgreSQL Unicode}" (the dialog's Greenplum ODBC engine) the same on a
# Greenplum server, as Greenplum's driver hands them; on a PostgreSQL server PostgreSQL's ODBC driver as it is.
mysql -e 'CREATE DATABASE IF NOT EXISTS `default`'
SI="$STUBS/OdbcDriverStandIn"
if [ "$SI/odbcstandin.c" -nt "$SI/bin/libnmodbcstandin.so" ]; then
  mkdir -p "$SI/bin" && gcc -shared -fPIC -O2 -Wl,-Bsymbolic -o "$SI/bin/libnmodbcstandin.so" "$SI/odbcstandin.c" -lodbcinst -ldl
fi
# standin_driver NAME DIALECT SERVED-LIBRARY SERVED-SETTINGS: (re)registered where its entry differs
standin_driver() {
  printf '[%s]\nDescription=%s stand-in (stubs/OdbcDriverStandIn)\nDriver=%s\nServedDriver=%s\nDialect=%s\nServedSettings=%s\n' \
    "$1" "$2" "$SI/bin/libnmodbcstandin.so" "$3" "$2" "$4" >/tmp/nm-standin-odbc.ini
  [ "$(odbcinst -q -d -n "$1" 2>/dev/null | grep -v UsageCount)" = "$(cat /tmp/nm-standin-odbc.ini)" ] ||
    odbcinst -i -d -f /tmp/nm-standin-odbc.ini >/dev/null
}
for d in "Hive" "Apache Hive" "Hortonworks Hive ODBC Driver"; do
  standin_driver "$d" Hive "$(dpkg -L odbc-mariadb 2>/dev/null | grep 'libmaodbc.so$' | head -1)" "PORT=3306"
done
standin_driver ParAccel ParAccel "$(dpkg -L odbc-postgresql 2>/dev/null | grep 'psqlodbcw.so$' | head -1)" "BoolsAsChar=0"
standin_driver "PostgreSQL Unicode" Greenplum "$(dpkg -L odbc-postgresql 2>/dev/null | grep 'psqlodbcw.so$' | head -1)" "BoolsAsChar=0"

# unixODBC driver for the generic ODBC browser tests (003): MariaDB through odbc-mariadb
if ! odbcinst -q -d -n "MariaDB Unicode" >/dev/null 2>&1; then
  printf '[MariaDB Unicode]\nDriver=%s\n' "$(dpkg -L odbc-mariadb 2>/dev/null | grep 'libmaodbc.so$' | head -1)" > /tmp/maodbc.ini
  odbcinst -i -d -f /tmp/maodbc.ini >/dev/null
fi

# ODBC driver name NetezzaSQL for the Netezza stand-in
if ! odbcinst -q -d -n "NetezzaSQL" >/dev/null 2>&1; then
  printf '[NetezzaSQL]\nDriver=%s\n' "$(dpkg -L odbc-postgresql 2>/dev/null | grep 'psqlodbcw.so$' | head -1)" > /tmp/nzodbc.ini
  odbcinst -i -d -f /tmp/nzodbc.ini >/dev/null
fi

# Printing: CUPS with cups-pdf as the default printer "PDF", one PDF a job in the user's ~/PDF (/etc/cups/cups-pdf.conf)
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 30); do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpstat -p PDF >/dev/null 2>&1 || { lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E 2>/dev/null && lpadmin -d PDF; }

# OpenSSH
if [ -f "$(dirname "$0")/../ssh/start-sshd.sh" ]; then bash "$(dirname "$0")/../ssh/start-sshd.sh"; fi
bash "$(dirname "$0")/../ssh/start-nzhost.sh"
exit 0
