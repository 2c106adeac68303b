-- Stand-in for the older PostgreSQL (8.x-9.5) whose catalog columns the helper reads: schema pgcompat
-- computes the columns that PostgreSQL 15 no longer has from the real catalogs. The helper names the
-- catalogs with pg_catalog, so a view of the same name would never be reached; a function taking the
-- catalog's row type is: PostgreSQL reads "p.proisagg" as proisagg(p) when the row has no such column,
-- and finds that function through the search_path (tests/services/start.sh sets it for nmtest).
-- Idempotent: run as a superuser in each database the helper browses.
CREATE SCHEMA IF NOT EXISTS pgcompat;
GRANT USAGE ON SCHEMA pgcompat TO PUBLIC;

-- pg_proc.proisagg and pg_proc.proiswindow (gone in 11: prokind)
CREATE OR REPLACE FUNCTION pgcompat.proisagg(pg_catalog.pg_proc) RETURNS boolean
  LANGUAGE sql STABLE AS $$ SELECT $1.prokind = 'a' $$;
CREATE OR REPLACE FUNCTION pgcompat.proiswindow(pg_catalog.pg_proc) RETURNS boolean
  LANGUAGE sql STABLE AS $$ SELECT $1.prokind = 'w' $$;

-- pg_constraint.consrc (gone in 12): the source of a check expression, null for other kinds
CREATE OR REPLACE FUNCTION pgcompat.consrc(pg_catalog.pg_constraint) RETURNS text
  LANGUAGE sql STABLE AS $$ SELECT pg_catalog.pg_get_expr($1.conbin, $1.conrelid) $$;

-- pg_stat_activity.waiting (gone in 9.6): waiting for a lock
CREATE OR REPLACE FUNCTION pgcompat.waiting(pg_catalog.pg_stat_activity) RETURNS boolean
  LANGUAGE sql STABLE AS $$ SELECT coalesce($1.wait_event_type = 'Lock', false) $$;

-- pg_authid.rolcatupdate (gone in 9.5): only superusers could update the catalogs
CREATE OR REPLACE FUNCTION pgcompat.rolcatupdate(pg_catalog.pg_authid) RETURNS boolean
  LANGUAGE sql STABLE AS $$ SELECT $1.rolsuper $$;

-- Type "char" (pg_class.relkind, ...) is in the string category before PostgreSQL 15, so a UNION of it
-- with text resolves to text
UPDATE pg_catalog.pg_type SET typcategory = 'S' WHERE oid = '"char"'::pg_catalog.regtype AND typcategory <> 'S';
