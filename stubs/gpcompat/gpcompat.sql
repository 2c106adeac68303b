-- Stand-in for Greenplum Database 4.3 (a server that commands other machines, not rebuilt): one
-- PostgreSQL database (gpstandin) that shows the Greenplum catalogs the Greenplum helper reads, as
-- views and tables over what PostgreSQL knows. The PostgreSQL server is the master and its one segment.
-- * version() in schema gpcompat names the engine; the role's search_path in this database puts gpcompat
--   before pg_catalog (tests/services/start.sh), so the helper takes its Greenplum branches.
-- * Greenplum-only catalogs the helper names as pg_catalog.X are created there (names PostgreSQL does not
--   use; allow_system_table_mods), gp_toolkit is a schema of views.
-- * Catalog columns PostgreSQL lacks are functions of the catalog's row type (as in stubs/pgcompat):
--   "c.relstorage" is read as relstorage(c), found through the search_path.
-- * A table's distribution key is its primary key, else its first column, as Greenplum picks it when
--   CREATE TABLE names none; gpcompat.distributed_by(table, columns) stands for DISTRIBUTED BY / RANDOMLY.
-- Idempotent: run as a superuser in database gpstandin.
SET allow_system_table_mods = on;
CREATE SCHEMA IF NOT EXISTS gpcompat;
CREATE SCHEMA IF NOT EXISTS gp_toolkit;
GRANT USAGE ON SCHEMA gpcompat, gp_toolkit TO PUBLIC;

CREATE OR REPLACE FUNCTION gpcompat.version() RETURNS text LANGUAGE sql STABLE AS $$
  SELECT 'PostgreSQL 8.2.15 (Greenplum Database 4.3.99.0 build stand-in) on '
         || pg_catalog.split_part(pg_catalog.version(), ' on ', 2) $$;

-- Columns of Greenplum's catalogs
CREATE OR REPLACE FUNCTION gpcompat.relstorage(pg_catalog.pg_class) RETURNS "char" LANGUAGE sql STABLE AS $$
  SELECT CASE $1.relkind WHEN 'f' THEN 'x' WHEN 'v' THEN 'v' WHEN 'c' THEN 'v' ELSE 'h' END::"char" $$;
CREATE OR REPLACE FUNCTION gpcompat.proiswin(pg_catalog.pg_proc) RETURNS boolean LANGUAGE sql STABLE AS $$
  SELECT $1.prokind = 'w' $$;
CREATE OR REPLACE FUNCTION gpcompat.aggprelimfn(pg_catalog.pg_aggregate) RETURNS regproc LANGUAGE sql STABLE AS $$
  SELECT $1.aggcombinefn $$;
CREATE OR REPLACE FUNCTION gpcompat.rolcreaterextgpfd(pg_catalog.pg_authid) RETURNS boolean LANGUAGE sql STABLE AS $$
  SELECT $1.rolsuper $$;
CREATE OR REPLACE FUNCTION gpcompat.procpid(pg_catalog.pg_stat_activity) RETURNS integer LANGUAGE sql STABLE AS $$
  SELECT $1.pid $$;
CREATE OR REPLACE FUNCTION gpcompat.current_query(pg_catalog.pg_stat_activity) RETURNS text LANGUAGE sql STABLE AS $$
  SELECT CASE WHEN $1.state = 'idle' THEN '<IDLE>' ELSE $1.query END $$;

-- Segments: the master (content -1) and one primary segment (content 0), both this server
CREATE OR REPLACE VIEW pg_catalog.gp_segment_configuration AS
SELECT s.dbid::smallint AS dbid, s.content::smallint AS content, 'p'::"char" AS role, 'p'::"char" AS preferred_role,
       's'::"char" AS mode, 'u'::"char" AS status, pg_catalog.current_setting('port')::integer AS port,
       coalesce(pg_catalog.host(pg_catalog.inet_server_addr()), 'localhost') AS hostname,
       coalesce(pg_catalog.host(pg_catalog.inet_server_addr()), 'localhost') AS address, NULL::integer AS replication_port
  FROM (VALUES (1, -1), (2, 0)) s(dbid, content);
CREATE OR REPLACE VIEW gp_toolkit.__gp_number_of_segments AS
SELECT count(*)::smallint AS numsegments FROM pg_catalog.gp_segment_configuration WHERE content >= 0 AND role = 'p';

-- File spaces: the system file space holds the data directory of every segment
CREATE OR REPLACE VIEW pg_catalog.pg_filespace AS
SELECT 3052::oid AS oid, 'pg_system'::name AS fsname, 10::oid AS fsowner;
CREATE OR REPLACE VIEW pg_catalog.pg_filespace_entry AS
SELECT 3052::oid AS fsefsoid, g.dbid AS fsedbid, pg_catalog.current_setting('data_directory')::text AS fselocation
  FROM pg_catalog.gp_segment_configuration g;
CREATE OR REPLACE FUNCTION gpcompat.spcfsoid(pg_catalog.pg_tablespace) RETURNS oid LANGUAGE sql STABLE AS $$
  SELECT 3052::oid $$;

-- Resource queues (tables in Greenplum too); every role is in pg_default
CREATE TABLE IF NOT EXISTS pg_catalog.pg_resqueue (oid oid PRIMARY KEY, rsqname name, rsqcountlimit real,
  rsqcostlimit real, rsqovercommit boolean, rsqignorecostlimit real);
INSERT INTO pg_catalog.pg_resqueue VALUES (6055, 'pg_default', 20, -1, false, 0) ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS pg_catalog.pg_resourcetype (restypid smallint PRIMARY KEY, resname name,
  resrequired boolean, reshasdefault boolean, reshasdisable boolean, resdefaultsetting text, resdisabledsetting text);
INSERT INTO pg_catalog.pg_resourcetype VALUES (5, 'priority', false, true, false, 'medium', NULL) ON CONFLICT DO NOTHING;
CREATE TABLE IF NOT EXISTS pg_catalog.pg_resqueuecapability (resqueueid oid, restypid smallint, ressetting text);
CREATE OR REPLACE FUNCTION gpcompat.rolresqueue(pg_catalog.pg_authid) RETURNS oid LANGUAGE sql STABLE AS $$
  SELECT 6055::oid $$;

-- Distribution policy
CREATE TABLE IF NOT EXISTS gpcompat.distribution_policy (localoid oid PRIMARY KEY, attrnums smallint[]);
CREATE OR REPLACE VIEW pg_catalog.gp_distribution_policy AS
SELECT c.oid AS localoid,
       CASE WHEN d.localoid IS NOT NULL THEN d.attrnums
            ELSE coalesce((SELECT k.conkey FROM pg_catalog.pg_constraint k WHERE k.conrelid = c.oid AND k.contype = 'p'),
                          ARRAY(SELECT a.attnum FROM pg_catalog.pg_attribute a
                                 WHERE a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum LIMIT 1))
       END AS attrnums
  FROM pg_catalog.pg_class c
  LEFT JOIN gpcompat.distribution_policy d ON d.localoid = c.oid
 WHERE c.relkind = 'r' AND c.relnamespace NOT IN ('pg_catalog'::regnamespace, 'information_schema'::regnamespace, 'gpcompat'::regnamespace);
-- DISTRIBUTED BY (columns), or RANDOMLY when columns is null
CREATE OR REPLACE FUNCTION gpcompat.distributed_by(tbl regclass, columns text[]) RETURNS void LANGUAGE sql AS $$
  INSERT INTO gpcompat.distribution_policy
  SELECT tbl, CASE WHEN columns IS NULL THEN NULL ELSE ARRAY(SELECT a.attnum FROM unnest(columns) WITH ORDINALITY u(n, i)
         JOIN pg_catalog.pg_attribute a ON a.attrelid = tbl AND a.attname = u.n ORDER BY u.i) END
  ON CONFLICT (localoid) DO UPDATE SET attrnums = excluded.attrnums $$;

-- External tables: PostgreSQL's foreign tables (file_fdw) are the readable external tables
CREATE OR REPLACE VIEW pg_catalog.pg_exttable AS
SELECT f.ftrelid AS reloid,
       ARRAY(SELECT 'file://' || coalesce(pg_catalog.host(pg_catalog.inet_server_addr()), 'localhost') || substr(o, 10)
               FROM unnest(f.ftoptions) o WHERE o LIKE 'filename=%') AS location,
       CASE WHEN 'format=csv' = ANY (f.ftoptions) THEN 'c' ELSE 't' END::"char" AS fmttype,
       array_to_string(ARRAY(SELECT o FROM unnest(f.ftoptions) o WHERE o NOT LIKE 'filename=%' AND o NOT LIKE 'format=%' AND o NOT LIKE 'program=%'), ' ') AS fmtopts,
       (SELECT substr(o, 9) FROM unnest(f.ftoptions) o WHERE o LIKE 'program=%') AS command,
       NULL::integer AS rejectlimit, NULL::"char" AS rejectlimittype, NULL::oid AS fmterrtbl,
       pg_catalog.pg_char_to_encoding(pg_catalog.getdatabaseencoding()) AS encoding, false AS writable
  FROM pg_catalog.pg_foreign_table f;

-- Partitioned tables: PostgreSQL's declarative partitions, one level
CREATE OR REPLACE VIEW pg_catalog.pg_partition AS
SELECT p.partrelid AS oid, p.partrelid AS parrelid, p.partstrat AS parkind, 0::smallint AS parlevel, false AS paristemplate,
       p.partnatts AS parnatts, p.partattrs::text AS paratts
  FROM pg_catalog.pg_partitioned_table p;
CREATE OR REPLACE VIEW pg_catalog.pg_partition_rule AS
SELECT c.oid, i.inhparent AS paroid, c.oid AS parchildrelid, 0::oid AS parparentrule, c.relname::text AS parname,
       b.bound = 'DEFAULT' AS parisdefault, row_number() OVER (PARTITION BY i.inhparent ORDER BY c.oid)::smallint AS parruleord,
       true AS parrangestartincl, false AS parrangeendincl,
       substring(b.bound FROM 'FROM \((.*)\) TO') AS parrangestart, substring(b.bound FROM ' TO \((.*)\)$') AS parrangeend,
       NULL::text AS parrangeevery, substring(b.bound FROM 'IN \((.*)\)$') AS parlistvalues,
       c.reloptions AS parreloptions, c.reltablespace AS partemplatespace
  FROM pg_catalog.pg_inherits i
  JOIN pg_catalog.pg_class c ON c.oid = i.inhrelid
  JOIN pg_catalog.pg_partitioned_table pt ON pt.partrelid = i.inhparent,
  LATERAL (SELECT pg_catalog.pg_get_expr(c.relpartbound, c.oid) AS bound) b;
-- The bounds above are already text; pg_get_expr hands them on
CREATE OR REPLACE FUNCTION gpcompat.pg_get_expr(text, oid) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;

-- Append-only storage: PostgreSQL tables are all heap tables
CREATE TABLE IF NOT EXISTS pg_catalog.pg_appendonly (relid oid PRIMARY KEY, blocksize integer, safefswritesize integer,
  compresslevel smallint, majorversion smallint, minorversion smallint, checksum boolean, compresstype text, columnstore boolean);
CREATE OR REPLACE FUNCTION gpcompat.get_ao_compression_ratio(text) RETURNS double precision LANGUAGE sql STABLE AS $$
  SELECT -1::double precision $$;

-- gp_toolkit: sizes, skew and bloat
CREATE OR REPLACE VIEW gp_toolkit.gp_size_of_database AS
SELECT d.datname AS sodddatname, pg_catalog.pg_database_size(d.oid) AS sodddatsize
  FROM pg_catalog.pg_database d
 WHERE d.datname NOT IN ('template0', 'template1', 'postgres') AND d.datallowconn;
CREATE OR REPLACE VIEW gp_toolkit.gp_size_of_table_and_indexes_licensing AS
SELECT c.oid AS sotailoid, pg_catalog.pg_relation_size(c.oid) AS sotailtablesizedisk,
       pg_catalog.pg_relation_size(c.oid)::double precision AS sotailtablesizeuncompressed,
       pg_catalog.pg_indexes_size(c.oid) AS sotailindexessize, n.nspname AS sotailschemaname, c.relname AS sotailtablename
  FROM pg_catalog.pg_class c JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace
 WHERE c.relkind = 'r' AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'gp_toolkit');
-- One segment holds every row: no data skew, no idle segments
CREATE OR REPLACE VIEW gp_toolkit.gp_skew_coefficients AS
SELECT s.sotailoid AS skcoid, s.sotailschemaname AS skcnamespace, s.sotailtablename AS skcrelname, 0::numeric AS skccoeff
  FROM gp_toolkit.gp_size_of_table_and_indexes_licensing s;
CREATE OR REPLACE VIEW gp_toolkit.gp_skew_idle_fractions AS
SELECT s.sotailoid AS sifoid, s.sotailschemaname AS sifnamespace, s.sotailtablename AS sifrelname, 0::numeric AS siffraction
  FROM gp_toolkit.gp_size_of_table_and_indexes_licensing s;
-- Expected pages from the statistics: rows times the average row width (with its header) over the page size
CREATE OR REPLACE VIEW gp_toolkit.gp_bloat_expected_pages AS
SELECT c.oid AS btdrelid, c.relpages AS btdrelpages,
       CASE WHEN c.reltuples <= 0 THEN 1
            ELSE ceil(c.reltuples * (24 + (SELECT sum(st.avg_width) FROM pg_catalog.pg_stats st
                                           WHERE st.schemaname = n.nspname AND st.tablename = c.relname)) / 8168.0)::bigint END AS btdexppages
  FROM pg_catalog.pg_class c JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace
 WHERE c.relkind = 'r' AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'gp_toolkit');
CREATE OR REPLACE VIEW gp_toolkit.gp_bloat_diag AS
SELECT e.btdrelid AS bdirelid, n.nspname AS bdinspname, c.relname AS bdirelname, e.btdrelpages AS bdirelpages,
       e.btdexppages AS bdiexppages,
       CASE WHEN e.btdrelpages > 10 * e.btdexppages THEN 'significant amount of bloat suspected'
            ELSE 'moderate amount of bloat suspected' END AS bdidiag
  FROM gp_toolkit.gp_bloat_expected_pages e
  JOIN pg_catalog.pg_class c ON c.oid = e.btdrelid JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace
 WHERE e.btdexppages IS NOT NULL AND e.btdrelpages > 4 * e.btdexppages;
GRANT SELECT ON ALL TABLES IN SCHEMA gp_toolkit TO PUBLIC;
