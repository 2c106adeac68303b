-- Stand-in for a ParAccel server on the local PostgreSQL, in its own database (pastandin): what its
-- catalog has beyond PostgreSQL's, computed from what PostgreSQL knows. version() names the engine
-- (found ahead of pg_catalog's through the search_path that tests/services/start.sh sets for nmtest
-- in this database); the columns ParAccel adds to pg_class/pg_attribute are functions of the row
-- (PostgreSQL reads "a.attisdistkey" as attisdistkey(a)) over the distribution a table was given
-- with pacompat.distribute/pacompat.encode; the stv_/stl_ relations the helper names with
-- pg_catalog. are views and tables there. One node with pacompat.slice_count() slices: a KEY table's
-- rows sit on the slice its key hashes to, other tables' by row position. stl_query and the plan
-- tables log the statements run through pacompat.run_logged. Idempotent; run as a superuser.
SET allow_system_table_mods = on;
CREATE SCHEMA IF NOT EXISTS pacompat;
GRANT USAGE ON SCHEMA pacompat TO PUBLIC;

CREATE OR REPLACE FUNCTION pacompat.version() RETURNS text
  LANGUAGE sql STABLE AS $$ SELECT 'PostgreSQL 8.0.2 on x86_64-pc-linux-gnu, compiled by GCC, ParAccel 5.0.0 (stand-in)'::text $$;
CREATE OR REPLACE FUNCTION pacompat.slice_count() RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT 2 $$;

-- Distribution style (0 EVEN, 1 KEY, 2 NONE), key, sort keys and column encodings of the tables
CREATE TABLE IF NOT EXISTS pacompat.pa_class (reloid oid PRIMARY KEY, reldiststyle int NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS pacompat.pa_attribute (attrelid oid, attnum int2, attisdistkey bool NOT NULL DEFAULT false,
  attsortkeyord int NOT NULL DEFAULT 0, attencodingtype int2 NOT NULL DEFAULT 0, attencrypttype int NOT NULL DEFAULT 0,
  PRIMARY KEY (attrelid, attnum));
CREATE OR REPLACE FUNCTION pacompat.encodings() RETURNS text[] LANGUAGE sql IMMUTABLE AS
  $$ SELECT '{none,bytedict,delta,delta32k,lzo,mostly8,mostly16,mostly32,runlength,text255,text32k}'::text[] $$;

CREATE OR REPLACE FUNCTION pacompat.distribute(tbl regclass, diststyle text, distkey name DEFAULT NULL, sortkeys name[] DEFAULT '{}')
  RETURNS void LANGUAGE sql AS $$
  INSERT INTO pacompat.pa_class VALUES (tbl, CASE upper(diststyle) WHEN 'KEY' THEN 1 WHEN 'NONE' THEN 2 ELSE 0 END)
    ON CONFLICT (reloid) DO UPDATE SET reldiststyle = EXCLUDED.reldiststyle;
  INSERT INTO pacompat.pa_attribute (attrelid, attnum, attisdistkey, attsortkeyord)
  SELECT a.attrelid, a.attnum, a.attname = coalesce(distkey, ''), coalesce(array_position(sortkeys, a.attname), 0)
    FROM pg_catalog.pg_attribute a WHERE a.attrelid = tbl AND a.attnum > 0
    ON CONFLICT (attrelid, attnum) DO UPDATE SET attisdistkey = EXCLUDED.attisdistkey, attsortkeyord = EXCLUDED.attsortkeyord;
$$;
CREATE OR REPLACE FUNCTION pacompat.encode(tbl regclass, col name, encoding text) RETURNS void LANGUAGE sql AS $$
  INSERT INTO pacompat.pa_attribute (attrelid, attnum, attencodingtype)
  SELECT a.attrelid, a.attnum, array_position(pacompat.encodings(), lower(encoding)) - 1
    FROM pg_catalog.pg_attribute a WHERE a.attrelid = tbl AND a.attname = col
    ON CONFLICT (attrelid, attnum) DO UPDATE SET attencodingtype = EXCLUDED.attencodingtype;
$$;

CREATE OR REPLACE FUNCTION pacompat.reldiststyle(pg_catalog.pg_class) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT coalesce((SELECT p.reldiststyle FROM pacompat.pa_class p WHERE p.reloid = $1.oid), 0) $$;
CREATE OR REPLACE FUNCTION pacompat.attisdistkey(pg_catalog.pg_attribute) RETURNS bool LANGUAGE sql STABLE AS
  $$ SELECT coalesce((SELECT p.attisdistkey FROM pacompat.pa_attribute p WHERE p.attrelid = $1.attrelid AND p.attnum = $1.attnum), false) $$;
CREATE OR REPLACE FUNCTION pacompat.attsortkeyord(pg_catalog.pg_attribute) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT coalesce((SELECT p.attsortkeyord FROM pacompat.pa_attribute p WHERE p.attrelid = $1.attrelid AND p.attnum = $1.attnum), 0) $$;
CREATE OR REPLACE FUNCTION pacompat.attencodingtype(pg_catalog.pg_attribute) RETURNS int2 LANGUAGE sql STABLE AS
  $$ SELECT coalesce((SELECT p.attencodingtype FROM pacompat.pa_attribute p WHERE p.attrelid = $1.attrelid AND p.attnum = $1.attnum), 0::int2) $$;
CREATE OR REPLACE FUNCTION pacompat.attencrypttype(pg_catalog.pg_attribute) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT coalesce((SELECT p.attencrypttype FROM pacompat.pa_attribute p WHERE p.attrelid = $1.attrelid AND p.attnum = $1.attnum), 0) $$;
CREATE OR REPLACE FUNCTION pacompat.format_encoding(integer) RETURNS text LANGUAGE sql IMMUTABLE AS
  $$ SELECT (pacompat.encodings())[$1 + 1] $$;

-- Redshift/ParAccel functions the SQL uses: datediff(part, start, end) and decode(value, match, then, else)
CREATE OR REPLACE FUNCTION pacompat.datediff(text, timestamp, timestamp) RETURNS bigint LANGUAGE sql IMMUTABLE AS
  $$ SELECT floor(extract(epoch FROM $3 - $2) / CASE lower($1) WHEN 'ms' THEN 0.001 WHEN 'millisecond' THEN 0.001
       WHEN 'minute' THEN 60 WHEN 'hour' THEN 3600 WHEN 'day' THEN 86400 ELSE 1 END)::bigint $$;
CREATE OR REPLACE FUNCTION pacompat.decode(integer, integer, boolean, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS
  $$ SELECT CASE WHEN $1 = $2 THEN $3 ELSE $4 END $$;

-- Tables per slice: rows, sorted rows (those not inserted since the last vacuum), deleted rows, bytes
CREATE OR REPLACE FUNCTION pacompat.tbl_perm()
  RETURNS TABLE(slice int, id oid, name text, rows bigint, sorted_rows bigint, delete_rows bigint, temp int, db_id oid, bytes bigint)
  LANGUAGE plpgsql STABLE AS $$
DECLARE r record;
BEGIN
  FOR r IN SELECT c.oid, c.relname, pg_catalog.pg_relation_size(c.oid) AS size,
                  coalesce(s.n_ins_since_vacuum, 0) AS unsorted, coalesce(s.n_dead_tup, 0) AS dead,
                  (SELECT pg_catalog.quote_ident(a.attname) FROM pg_catalog.pg_attribute a
                     JOIN pacompat.pa_attribute p ON p.attrelid = a.attrelid AND p.attnum = a.attnum AND p.attisdistkey
                    WHERE a.attrelid = c.oid) AS distkey
             FROM pg_catalog.pg_class c
             JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace
             LEFT JOIN pg_catalog.pg_stat_user_tables s ON s.relid = c.oid
            WHERE c.relkind = 'r' AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'pacompat', 'pgcompat')
              AND n.nspname NOT LIKE 'pg_toast%' AND n.nspname NOT LIKE 'pg_temp%'
  LOOP
    RETURN QUERY EXECUTE format(
      'SELECT s.slice, %s::oid, %L::text, coalesce(x.n, 0),
              coalesce(x.n - round(x.n * least(1, %s::numeric / nullif(sum(x.n) over (), 0))), 0)::bigint,
              coalesce(round(%s::numeric * x.n / nullif(sum(x.n) over (), 0)), 0)::bigint, 0, d.oid,
              coalesce(ceil(%s::numeric * x.n / nullif(sum(x.n) over (), 0)), 0)::bigint
         FROM generate_series(0, pacompat.slice_count() - 1) s(slice)
         JOIN pg_catalog.pg_database d ON d.datname = current_database()
         LEFT JOIN (SELECT coalesce(abs(hashtext((%s)::text)), 0) %% pacompat.slice_count() AS slice, count(*) AS n
                      FROM %s t GROUP BY 1) x ON x.slice = s.slice',
      r.oid, r.relname, r.unsorted, r.dead, r.size, coalesce('t.' || r.distkey, 't.ctid'), r.oid::regclass);
  END LOOP;
END $$;
CREATE OR REPLACE VIEW pg_catalog.stv_tbl_perm AS SELECT * FROM pacompat.tbl_perm();
-- Each column of a slice's rows takes its share of the table's bytes, in blocks of block_size
CREATE OR REPLACE VIEW pg_catalog.stv_blocklist AS
SELECT p.slice, a.attnum - 1 AS col, p.id AS tbl, b.blocknum, p.rows AS num_values
  FROM pacompat.tbl_perm() p
  JOIN pg_catalog.pg_attribute a ON a.attrelid = p.id AND a.attnum > 0 AND NOT a.attisdropped
 CROSS JOIN LATERAL generate_series(0, greatest(ceil(p.bytes::numeric / current_setting('block_size')::int
        / (SELECT count(*) FROM pg_catalog.pg_attribute x WHERE x.attrelid = p.id AND x.attnum > 0 AND NOT x.attisdropped)), 1)::int - 1) b(blocknum)
 WHERE p.rows > 0;

-- Sessions: the client backends
CREATE OR REPLACE VIEW pg_catalog.stv_sessions AS
SELECT a.backend_start::timestamp AS starttime, a.pid AS process, a.usename::text AS user_name, a.datname::text AS db_name
  FROM pg_catalog.pg_stat_activity a WHERE a.backend_type = 'client backend';

-- Query log and plans
CREATE SEQUENCE IF NOT EXISTS pacompat.query_id;
CREATE TABLE IF NOT EXISTS pg_catalog.stl_query (userid int, query int PRIMARY KEY, label text DEFAULT 'default', xid bigint, pid int,
  database text, querytxt text, starttime timestamp, endtime timestamp, aborted boolean);
CREATE TABLE IF NOT EXISTS pg_catalog.stl_querytext (userid int, xid bigint, pid int, query int, sequence int, text text);
CREATE TABLE IF NOT EXISTS pg_catalog.stl_explain (userid int, query int, nodeid int, parentid int, plannode text, info text);
-- "second": Redshift's datediff takes the date part as a bare word, which PostgreSQL reads as a column
CREATE TABLE IF NOT EXISTS pg_catalog.stl_compile (userid int, xid bigint, pid int, query int, segment int, locus int,
  starttime timestamp, endtime timestamp, compile int, bytes bigint, path text, optimized int, second text DEFAULT 'second');
GRANT SELECT ON pg_catalog.stl_query, pg_catalog.stl_querytext, pg_catalog.stl_explain, pg_catalog.stl_compile TO PUBLIC;

-- Runs the statement and logs it with its plan (one node per EXPLAIN line with a cost, child of the
-- nearest node above it indented less; the lines between nodes are the info of the node above).
-- Returns the query id.
CREATE OR REPLACE FUNCTION pacompat.run_logged(sql text) RETURNS int LANGUAGE plpgsql AS $$
DECLARE
  q int := nextval('pacompat.query_id'); uid int := (SELECT usesysid FROM pg_catalog.pg_user WHERE usename = current_user);
  t0 timestamp := clock_timestamp(); line text; ind int; node int := 0; inds int[] := '{}'; ids int[] := '{}'; ok bool := true;
BEGIN
  FOR line IN EXECUTE 'EXPLAIN ' || sql LOOP
    ind := length(line) - length(ltrim(line));
    IF position('(cost' IN line) > 1 THEN
      WHILE cardinality(inds) > 0 AND inds[cardinality(inds)] >= ind LOOP
        inds := inds[1:cardinality(inds) - 1]; ids := ids[1:cardinality(ids) - 1];
      END LOOP;
      node := node + 1;
      INSERT INTO pg_catalog.stl_explain VALUES (uid, q, node, coalesce(ids[cardinality(ids)], 0), btrim(line), '');
      inds := inds || ind; ids := ids || node;
    ELSIF cardinality(ids) > 0 AND btrim(line) <> '' THEN
      UPDATE pg_catalog.stl_explain SET info = ltrim(info || E'\n' || btrim(line), E'\n') WHERE query = q AND nodeid = ids[cardinality(ids)];
    END IF;
  END LOOP;
  BEGIN
    EXECUTE sql;
  EXCEPTION WHEN others THEN ok := false;
  END;
  INSERT INTO pg_catalog.stl_query VALUES (uid, q, 'default', txid_current(), pg_backend_pid(), current_database(), sql, t0, clock_timestamp(), NOT ok);
  INSERT INTO pg_catalog.stl_querytext SELECT uid, txid_current(), pg_backend_pid(), q, s, substr(sql, s * 200 + 1, 200)
    FROM generate_series(0, greatest(ceil(length(sql) / 200.0)::int - 1, 0)) s;
  INSERT INTO pg_catalog.stl_compile (userid, xid, pid, query, segment, locus, starttime, endtime, compile, bytes, path, optimized)
  SELECT uid, txid_current(), pg_backend_pid(), q, s - 1, 1, t0, clock_timestamp(), 0, 0, '', 1 FROM generate_series(1, node) s;
  RETURN q;
END $$;

-- Disks: the tablespaces, with a capacity each (bytes); usage from their sizes, fragmentation from dead rows
CREATE TABLE IF NOT EXISTS pacompat.disks (diskno int PRIMARY KEY, spcname name NOT NULL, capacity bigint NOT NULL);
INSERT INTO pacompat.disks VALUES (0, 'pg_default', 10737418240), (1, 'pg_global', 1073741824) ON CONFLICT DO NOTHING;
CREATE OR REPLACE VIEW pg_catalog.stv_ip AS SELECT 0 AS node, coalesce(host(inet_server_addr()), '127.0.0.1') AS ip;
CREATE OR REPLACE VIEW pg_catalog.stv_nodes AS SELECT node, ip FROM pg_catalog.stv_ip;
CREATE OR REPLACE VIEW pg_catalog.stv_disk_map AS SELECT 0 AS node, d.diskno AS disk, d.spcname::text AS device FROM pacompat.disks d;
CREATE OR REPLACE VIEW pg_catalog.stv_partitions AS
SELECT 0 AS owner, 0 AS host, d.diskno, ceil(pg_catalog.pg_tablespace_size(t.oid)::numeric / current_setting('block_size')::int)::bigint AS used,
       0::bigint AS tossed, (d.capacity / current_setting('block_size')::int)::bigint AS capacity, pg_catalog.pg_tablespace_location(t.oid) AS mount
  FROM pacompat.disks d JOIN pg_catalog.pg_tablespace t ON t.spcname = d.spcname;
CREATE OR REPLACE VIEW pg_catalog.stv_fragmentation AS
SELECT 0 AS node, d.diskno AS disk,
       coalesce(100.0 * sum(s.n_dead_tup) / nullif(sum(s.n_live_tup + s.n_dead_tup), 0), 0) AS frag_pct
  FROM pacompat.disks d
  JOIN pg_catalog.pg_tablespace t ON t.spcname = d.spcname
  LEFT JOIN pg_catalog.pg_class c ON c.relkind = 'r' AND t.oid = CASE WHEN c.reltablespace = 0
       THEN (SELECT dattablespace FROM pg_catalog.pg_database WHERE datname = current_database()) ELSE c.reltablespace END
  LEFT JOIN pg_catalog.pg_stat_all_tables s ON s.relid = c.oid
 GROUP BY d.diskno;

-- Sample tables: sales by region (KEY distribution, sort keys, an encoded column) and regions (NONE)
CREATE TABLE IF NOT EXISTS public.regions (region_id int PRIMARY KEY, name varchar(40) NOT NULL);
CREATE TABLE IF NOT EXISTS public.sales (sale_id int NOT NULL, region_id int NOT NULL, sold_on date NOT NULL, amount numeric(12,2));
INSERT INTO public.regions SELECT i, 'Region ' || i FROM generate_series(1, 4) i WHERE NOT EXISTS (SELECT 1 FROM public.regions);
INSERT INTO public.sales SELECT i, i % 4 + 1, date '2024-01-01' + i % 90, i * 1.5 FROM generate_series(1, 1000) i
 WHERE NOT EXISTS (SELECT 1 FROM public.sales);
SELECT pacompat.distribute('public.sales', 'KEY', 'region_id', '{sold_on,sale_id}');
SELECT pacompat.encode('public.sales', 'amount', 'bytedict');
SELECT pacompat.distribute('public.regions', 'NONE');
ANALYZE public.regions, public.sales;
