-- Stand-in for a Netezza appliance's catalog (not the appliance): the _v_* / _vt_* views and the
-- functions the Netezza helper's SQL reads, written over PostgreSQL's own catalogs, in schema
-- nzcompat of the database NZSYSTEM (found through the role's search_path there). Every view
-- also has a column current_db (the current database's OID), so "where OBJDB = current_db"
-- works as the bare word does on the appliance. Columns are lower case: the helper's queries
-- that quote upper-case names fail here and it retries with its lower-case copies.
-- The version reported is 6.0.8, so the helper takes its pre-7 paths (no SHOW ... queries).
CREATE SCHEMA IF NOT EXISTS nzcompat;
SET search_path = nzcompat, pg_catalog;

CREATE OR REPLACE FUNCTION nzcompat.nvl(anyelement, anyelement) RETURNS anyelement LANGUAGE sql IMMUTABLE AS 'select coalesce($1, $2)';
CREATE OR REPLACE FUNCTION nzcompat.istrue(boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'select coalesce($1, false)';
CREATE OR REPLACE FUNCTION nzcompat.nz_current_db() RETURNS int4 LANGUAGE sql STABLE AS 'select oid::int4 from pg_database where datname = current_database()';

CREATE OR REPLACE VIEW nzcompat._v_system_info AS
SELECT 'Release 6.0.8 [Build 16]'::varchar AS system_software_version,
       ('Release 6.0.8 (stand-in over ' || version() || ')')::varchar AS system_version_full,
       nz_current_db() AS current_db,
       'ONLINE'::varchar AS system_state, 1::int4 AS system_state_version, 1::int4 AS system_state_value,
       (SELECT catalog_version_no FROM pg_control_system())::int4 AS system_cat_version;

-- The server's environment (its log directory and instance: the plan history in /nz/kit/log/planshist/current)
-- and its event rules (none)
CREATE OR REPLACE VIEW nzcompat._v_environ AS
SELECT v.name::varchar, v.val::varchar, nz_current_db() AS current_db
  FROM (VALUES ('NZ_DIR', '/nz'), ('NZ_LOG_DIR', '/nz/kit/log'), ('NZ_INSTANCE', 'current')) v(name, val);
CREATE OR REPLACE VIEW nzcompat._v_evrule AS
SELECT NULL::varchar AS evr_name, NULL::boolean AS evr_enabled, NULL::varchar AS evr_evtype, NULL::varchar AS evr_evargs,
       NULL::varchar AS evr_nttype, NULL::varchar AS evr_ntdest, NULL::varchar AS evr_ntccdest, nz_current_db() AS current_db WHERE false;

-- User relations of the current database (and its databases), as Netezza names their kinds
CREATE OR REPLACE VIEW nzcompat._v_object_data AS
SELECT d.oid::int4 AS objid, d.datname::varchar AS objname, pg_get_userbyid(d.datdba)::varchar AS owner,
       shobj_description(d.oid, 'pg_database')::varchar AS description, 'DATABASE'::varchar AS objtype,
       0::int4 AS objdb, d.datname::varchar AS dbname, 'public'::varchar AS schema, nz_current_db() AS current_db
  FROM pg_database d WHERE NOT d.datistemplate
UNION ALL
SELECT c.oid::int4, c.relname::varchar, pg_get_userbyid(c.relowner)::varchar, obj_description(c.oid, 'pg_class')::varchar,
       (CASE c.relkind WHEN 'r' THEN 'TABLE' WHEN 'p' THEN 'TABLE' WHEN 'v' THEN 'VIEW' WHEN 'm' THEN 'MATERIALIZED VIEW'
        WHEN 'S' THEN 'SEQUENCE' WHEN 'f' THEN 'EXTERNAL TABLE' END)::varchar,
       nz_current_db(), current_database()::varchar, n.nspname::varchar, nz_current_db()
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
 WHERE c.relkind IN ('r', 'p', 'v', 'm', 'S', 'f')
   AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'pg_toast', 'nzcompat', 'pgcompat');

CREATE OR REPLACE VIEW nzcompat._v_database AS
SELECT d.oid::int4 AS objid, d.datname::varchar AS database, pg_get_userbyid(d.datdba)::varchar AS owner,
       pg_encoding_to_char(d.encoding)::varchar AS db_charset, d.datcollate::varchar AS db_collation, nz_current_db() AS current_db
  FROM pg_database d WHERE NOT d.datistemplate;

CREATE OR REPLACE VIEW nzcompat._v_table AS
SELECT objid, objname AS tablename, owner, objtype, schema, objdb, description, current_db
  FROM _v_object_data WHERE objtype = 'TABLE';

CREATE OR REPLACE VIEW nzcompat._v_obj_relation AS
SELECT objid, objname, owner, objtype AS tabletype, NULL::int4 AS base_table, objdb, schema, current_db
  FROM _v_object_data WHERE objtype <> 'DATABASE';

CREATE OR REPLACE VIEW nzcompat._v_relation_column AS
SELECT o.objid, o.objname::varchar AS name, o.owner, o.schema, o.objtype AS type, a.attname::varchar AS attname,
       a.attnum::int2 AS attnum, upper(format_type(a.atttypid, a.atttypmod))::varchar AS format_type, a.attnotnull,
       pg_get_expr(ad.adbin, ad.adrelid)::varchar AS coldefault, col_description(a.attrelid, a.attnum)::varchar AS description,
       o.objdb, o.current_db
  FROM _v_object_data o
  JOIN pg_attribute a ON a.attrelid = o.objid::oid AND a.attnum > 0 AND NOT a.attisdropped
  LEFT JOIN pg_attrdef ad ON ad.adrelid = a.attrelid AND ad.adnum = a.attnum
 WHERE o.objtype <> 'DATABASE';

-- PostgreSQL has no distribution or organizing keys: these are empty
CREATE OR REPLACE VIEW nzcompat._v_table_dist_map AS
SELECT NULL::int4 AS objid, NULL::int2 AS attnum, NULL::int2 AS distseqno, NULL::varchar AS attname, nz_current_db() AS current_db WHERE false;
CREATE OR REPLACE VIEW nzcompat._v_table_dist AS
SELECT NULL::int4 AS relid, NULL::int2 AS attnum, NULL::int2 AS distseqno, nz_current_db() AS current_db WHERE false;
CREATE OR REPLACE VIEW nzcompat._v_table_organize_column AS
SELECT NULL::int4 AS objid, NULL::int2 AS attnum, NULL::int2 AS orgseqno, NULL::varchar AS attname, nz_current_db() AS current_db WHERE false;

-- Key columns: one row per column of a primary, unique or foreign key
CREATE OR REPLACE VIEW nzcompat._v_relation_keydata AS
SELECT k.conrelid::int4 AS objid, c.relname::varchar AS relation, pg_get_userbyid(c.relowner)::varchar AS owner,
       n.nspname::varchar AS schema, current_database()::varchar AS database, nz_current_db() AS objdb,
       k.conname::varchar AS constraintname, k.contype::varchar AS contype, k.oid::int4 AS constr_oid,
       u.ord::int2 AS conseq, a.attname::varchar AS attname,
       (CASE WHEN k.condeferrable THEN 'DEFERRABLE' ELSE 'NOT DEFERRABLE' END)::varchar AS deferrable,
       (CASE WHEN k.condeferred THEN 'INITIALLY DEFERRED' ELSE 'INITIALLY IMMEDIATE' END)::varchar AS deferred,
       nullif(k.confrelid, 0)::int4 AS pkobjid, fc.relname::varchar AS pkrelation, pg_get_userbyid(fc.relowner)::varchar AS pkowner,
       fn.nspname::varchar AS pkschema, (CASE WHEN k.contype = 'f' THEN current_database() END)::varchar AS pkdatabase,
       fa.attname::varchar AS pkattname,
       (CASE k.confupdtype WHEN 'a' THEN 'NO ACTION' WHEN 'r' THEN 'RESTRICT' WHEN 'c' THEN 'CASCADE' WHEN 'n' THEN 'SET NULL' WHEN 'd' THEN 'SET DEFAULT' END)::varchar AS updt_type,
       (CASE k.confdeltype WHEN 'a' THEN 'NO ACTION' WHEN 'r' THEN 'RESTRICT' WHEN 'c' THEN 'CASCADE' WHEN 'n' THEN 'SET NULL' WHEN 'd' THEN 'SET DEFAULT' END)::varchar AS del_type,
       (CASE k.confmatchtype WHEN 'f' THEN 'MATCH FULL' WHEN 'p' THEN 'MATCH PARTIAL' WHEN 's' THEN 'MATCH SIMPLE' END)::varchar AS match_type,
       nz_current_db() AS current_db
  FROM pg_constraint k
  JOIN pg_class c ON c.oid = k.conrelid
  JOIN pg_namespace n ON n.oid = c.relnamespace
  CROSS JOIN LATERAL unnest(k.conkey) WITH ORDINALITY u(attnum, ord)
  JOIN pg_attribute a ON a.attrelid = k.conrelid AND a.attnum = u.attnum
  LEFT JOIN pg_class fc ON fc.oid = k.confrelid
  LEFT JOIN pg_namespace fn ON fn.oid = fc.relnamespace
  LEFT JOIN pg_attribute fa ON fa.attrelid = k.confrelid AND fa.attnum = k.confkey[u.ord]
 WHERE k.contype IN ('p', 'u', 'f')
   AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'nzcompat', 'pgcompat');

CREATE OR REPLACE VIEW nzcompat._v_view AS
SELECT o.objid, o.objname AS viewname, o.owner, o.objtype, o.schema, o.dbname AS database, o.objdb, o.description,
       ('SELECT ' || ltrim(regexp_replace(pg_get_viewdef(o.objid::oid, true), '^\s*SELECT\s+', '', 'i')))::varchar AS definition,
       o.current_db
  FROM _v_object_data o WHERE o.objtype IN ('VIEW', 'MATERIALIZED VIEW');

-- Sessions and the statement each runs (as the query history)
CREATE OR REPLACE VIEW nzcompat._v_session AS
SELECT a.pid::int4 AS id, a.pid::int4 AS pid, a.usename::varchar AS username, a.datname::varchar AS dbname,
       coalesce(a.state, 'active')::varchar AS status, coalesce(a.backend_type, 'sql')::varchar AS type,
       a.backend_start AS conntime, 'normal'::varchar AS priority, a.client_port::int4 AS cid,
       coalesce(host(a.client_addr), 'local')::varchar AS ipaddr, a.query::varchar AS command, nz_current_db() AS current_db
  FROM pg_stat_activity a WHERE a.datname IS NOT NULL;

CREATE OR REPLACE VIEW nzcompat._v_qryhist AS
SELECT a.pid::int4 AS qh_sessionid, a.pid::int8 AS qh_planid, a.usename::varchar AS qh_user, a.datname::varchar AS qh_database,
       a.query_start AS qh_tsubmit, a.query_start AS qh_tstart,
       (CASE WHEN a.state = 'active' THEN NULL ELSE a.state_change END) AS qh_tend,
       0::int4 AS qh_priority, a.query::varchar AS qh_sql, 0::int8 AS qh_estcost, 0::int8 AS qh_estdisk, 0::int8 AS qh_estmem,
       0::int4 AS qh_snippets, 0::int4 AS qh_snptsdone, 0::int8 AS qh_resrows, 0::int8 AS qh_resbytes, nz_current_db() AS current_db
  FROM pg_stat_activity a WHERE a.datname IS NOT NULL;

-- Storage: one data slice (1) on one SPU (1001); used extents (3 MB each) from the databases'
-- sizes, the table slices from each relation's size (8 KB blocks).
CREATE OR REPLACE VIEW nzcompat._vt_disk_partition AS
SELECT 1001::int4 AS hwid, 1::int4 AS dsid, true AS isprimary,
       ceil(sum(pg_database_size(d.oid)) / 3145728.0)::int8 AS extent_count,
       ceil(sum(pg_database_size(d.oid)) / 3145728.0)::int8 AS extents_used, nz_current_db() AS current_db
  FROM pg_database d WHERE NOT d.datistemplate;

CREATE OR REPLACE VIEW nzcompat._v_sys_object_dslice_info AS
SELECT o.objid AS tblid, 1::int4 AS dsid, 1001::int4 AS hwid,
       (pg_total_relation_size(o.objid::oid) / 8192)::int8 AS allocated_blocks, (pg_relation_size(o.objid::oid) / 8192)::int8 AS used_blocks,
       pg_total_relation_size(o.objid::oid)::int8 AS allocated_bytes, pg_relation_size(o.objid::oid)::int8 AS used_bytes,
       0::int8 AS sorted_blocks, 0::int8 AS sorted_bytes, o.current_db
  FROM _v_object_data o WHERE o.objtype = 'TABLE';

-- Functions the table data analysis (018 Analyzers/AnalyzeQueries) calls: NVL2(x, a, b) (a where x is not NULL, else
-- b), and TRIM(TRAILING '0' FROM numeric), which PostgreSQL parses as pg_catalog.rtrim(numeric, text): the appliance
-- trims the number's text (12.3400 gives '12.34').
CREATE OR REPLACE FUNCTION nzcompat.nvl2(anyelement, anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE
    AS 'select case when $1 is null then $3 else $2 end';
CREATE OR REPLACE FUNCTION pg_catalog.rtrim(numeric, text) RETURNS text LANGUAGE sql IMMUTABLE STRICT AS 'select pg_catalog.rtrim($1::text, $2)';
