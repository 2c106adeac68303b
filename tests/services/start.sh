#!/usr/bin/env bash
# Starts what the tests need on this machine, each on loopback, idempotently:
# Xvfb :99, PostgreSQL (role/db nmtest; database pastandin, the ParAccel stand-in), MariaDB (user/db nmtest, also as ODBC drivers "Hive", "Apache Hive"), OpenSSH on 127.0.0.1:2222 (user nmssh).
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
# ParAccel stand-in database (stubs/pacompat), created before the loop below so that it gets pgcompat too
su postgres -c "psql -qtAc \"select 1 from pg_database where datname='pastandin'\"" | grep -q 1 ||
  su postgres -c "createdb -O nmtest pastandin"
# Greenplum stand-in (stubs/gpcompat): its own database, so plain PostgreSQL tests are unaffected
su postgres -c "psql -qtAc \"select 1 from pg_database where datname='gpstandin'\"" | grep -q 1 ||
  su postgres -c "createdb -O nmtest gpstandin"
# Older catalog columns the PostgreSQL helper reads (stubs/pgcompat) in every database it may browse,
# found through nmtest's search_path
for db in $(su postgres -c "psql -qtAc \"select datname from pg_database where datallowconn\""); do
  su postgres -c "PGOPTIONS='-c client_min_messages=warning' psql -q -d $db" < "$(dirname "$0")/../../stubs/pgcompat/pgcompat.sql" >/dev/null
done
su postgres -c "psql -qc 'ALTER ROLE nmtest SET search_path = \"\$user\", public, pgcompat'"
su postgres -c "PGOPTIONS='-c client_min_messages=warning' psql -q -v ON_ERROR_STOP=1 -d pastandin" < "$(dirname "$0")/../../stubs/pacompat/pacompat.sql" >/dev/null
su postgres -c "psql -qc 'ALTER ROLE nmtest IN DATABASE pastandin SET search_path = \"\$user\", public, pacompat, pgcompat, pg_catalog'"
# Greenplum catalogs in gpstandin; there gpcompat (its version()) comes before pg_catalog
su postgres -c "PGOPTIONS='-c client_min_messages=warning' psql -q -d gpstandin" < "$(dirname "$0")/../../stubs/gpcompat/gpcompat.sql" >/dev/null
su postgres -c "psql -qc 'ALTER ROLE nmtest IN DATABASE gpstandin SET search_path = \"\$user\", public, gpcompat, pg_catalog, pgcompat'"

# MariaDB
if ! mysqladmin ping >/dev/null 2>&1; then
  (service mariadb start || service mysql start) >/dev/null 2>&1 || (mysqld_safe --bind-address=127.0.0.1 >/dev/null 2>&1 &)
  for i in $(seq 1 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE DATABASE IF NOT EXISTS nmtest; CREATE USER IF NOT EXISTS 'nmtest'@'127.0.0.1' IDENTIFIED BY 'nmtest'; CREATE USER IF NOT EXISTS 'nmtest'@'localhost' IDENTIFIED BY 'nmtest'; GRANT ALL ON *.* TO 'nmtest'@'127.0.0.1' WITH GRANT OPTION; GRANT ALL ON *.* TO 'nmtest'@'localhost' WITH GRANT OPTION; FLUSH PRIVILEGES;"

# Hive over ODBC: the driver names Hive connection strings use, "Driver={Hive}" (native form) and "Driver={Apache Hive}"
# (ODBC form), served by MariaDB's ODBC driver
for d in "Hive" "Apache Hive"; do
  odbcinst -q -d -n "$d" >/dev/null 2>&1 && continue
  printf '[%s]\nDescription=Hive stand-in: MariaDB Connector/ODBC\nDriver=/usr/lib/x86_64-linux-gnu/odbc/libmaodbc.so\n' "$d" >/tmp/nm-hive-odbc.ini
  odbcinst -i -d -f /tmp/nm-hive-odbc.ini >/dev/null
done

# unixODBC driver for the generic ODBC browser tests (003): MariaDB through odbc-mariadb
if ! odbcinst -q -d -n "MariaDB Unicode" >/dev/null 2>&1; then
  printf '[MariaDB Unicode]\nDriver=%s\n' "$(dpkg -L odbc-mariadb 2>/dev/null | grep 'libmaodbc.so$' | head -1)" > /tmp/maodbc.ini
  odbcinst -i -d -f /tmp/maodbc.ini >/dev/null
fi

# Netezza stand-in (stubs/nzcompat): database NZSYSTEM (an appliance names its databases in upper case) with the
# _v_* catalog views in schema nzcompat, on nmtest's search_path there; ODBC driver name NetezzaSQL registered to the PostgreSQL ODBC driver
su postgres -c "psql -qtAc \"select 1 from pg_database where datname='NZSYSTEM'\"" | grep -q 1 ||
  su postgres -c "createdb -O nmtest NZSYSTEM"
cat "$(dirname "$0")/../../stubs/nzcompat/nzcompat.sql" - <<'SQL' | su postgres -c "PGOPTIONS='-c client_min_messages=warning' psql -q -d NZSYSTEM" >/dev/null
ALTER ROLE nmtest IN DATABASE "NZSYSTEM" SET search_path = "$user", public, nzcompat;
SQL
if ! odbcinst -q -d -n "NetezzaSQL" >/dev/null 2>&1; then
  printf '[NetezzaSQL]\nDriver=%s\n' "$(dpkg -L odbc-postgresql 2>/dev/null | grep 'psqlodbcw.so$' | head -1)" > /tmp/nzodbc.ini
  odbcinst -i -d -f /tmp/nzodbc.ini >/dev/null
fi

# OpenSSH
if [ -f "$(dirname "$0")/../ssh/start-sshd.sh" ]; then bash "$(dirname "$0")/../ssh/start-sshd.sh"; fi
bash "$(dirname "$0")/../ssh/start-nzhost.sh"
exit 0
