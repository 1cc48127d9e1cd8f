// Stand-in of Microsoft SQL Server for the project's tests and runs: the helper schema "sqlsrv"
// (always on the search_path) with SQL Server's catalog views and functions computed from pg_catalog.
namespace SqlServer
{
    /// <summary>
    /// Installs a PostgreSQL schema whose views and functions answer SQL Server's catalog queries,
    /// with less than SQL Server gives. sysobjects lists only tables, views, constraints and
    /// routines, every routine as FN. Every database holds the single schema dbo, and a type
    /// missing from typename's list is reported as nvarchar. OBJECT_ID drops any owner prefix and
    /// ignores its second argument, where SQL Server filters by object type. OBJECTPROPERTY gives 0
    /// for IsProcedure and null for any property it does not list.
    /// </summary>
    static class Catalog
    {
        // A SQL Server database is a PostgreSQL schema ("master" is public). Names are folded to
        // lower case by the rewriter; sqlsrv.names keeps the spelling they were created with, so
        // the catalog answers "tblPerson" and not "tblperson". Name columns use a case-insensitive
        // collation, as SQL Server's default collation is.
        public const string Install = @"
CREATE SCHEMA IF NOT EXISTS sqlsrv;
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_collation WHERE collname = 'ci' AND collnamespace = 'sqlsrv'::regnamespace) THEN
    CREATE COLLATION sqlsrv.ci (provider = icu, locale = 'und-u-ks-level2', deterministic = false);
  END IF;
  -- bit columns are boolean: let INSERT/UPDATE store the integers 0 and 1 in them, as T-SQL does.
  UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'int4'::regtype AND casttarget = 'bool'::regtype AND castcontext = 'e';
EXCEPTION WHEN insufficient_privilege THEN NULL;
END $$;
CREATE TABLE IF NOT EXISTS sqlsrv.names (lname text PRIMARY KEY, name text NOT NULL);
CREATE OR REPLACE FUNCTION sqlsrv.nm(text) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT coalesce((SELECT name FROM sqlsrv.names WHERE lname = lower($1)), $1) $$;
CREATE OR REPLACE FUNCTION sqlsrv.dbname(text) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT CASE WHEN $1 = 'public' THEN 'master' ELSE sqlsrv.nm($1) END $$;
CREATE OR REPLACE FUNCTION sqlsrv.curdb() RETURNS oid LANGUAGE sql STABLE AS
  $$ SELECT oid FROM pg_namespace WHERE nspname = current_schema() $$;
CREATE OR REPLACE FUNCTION sqlsrv.typename(oid) RETURNS text LANGUAGE sql STABLE AS
  $$ SELECT CASE t.typname WHEN 'int4' THEN 'int' WHEN 'int2' THEN 'smallint' WHEN 'int8' THEN 'bigint'
     WHEN 'float8' THEN 'float' WHEN 'float4' THEN 'real' WHEN 'bool' THEN 'bit' WHEN 'timestamp' THEN 'datetime'
     WHEN 'timestamptz' THEN 'datetime' WHEN 'date' THEN 'date' WHEN 'numeric' THEN 'decimal' WHEN 'bytea' THEN 'varbinary'
     WHEN 'uuid' THEN 'uniqueidentifier' WHEN 'bpchar' THEN 'nchar' ELSE 'nvarchar' END
     FROM pg_type t WHERE t.oid = $1 $$;
CREATE OR REPLACE FUNCTION sqlsrv.charlen(oid, int) RETURNS int LANGUAGE sql IMMUTABLE AS
  $$ SELECT CASE WHEN $1 IN (1043, 1042, 25) THEN (CASE WHEN $2 > 4 THEN $2 - 4 ELSE -1 END) END $$;

CREATE OR REPLACE VIEW sqlsrv.sysdatabases AS
  SELECT sqlsrv.dbname(nspname) COLLATE sqlsrv.ci AS name, oid::int AS dbid
  FROM pg_namespace WHERE nspname NOT LIKE 'pg\_%' AND nspname NOT IN ('information_schema', 'sqlsrv');

CREATE OR REPLACE VIEW sqlsrv.sysobjects AS
  SELECT sqlsrv.nm(o.name) COLLATE sqlsrv.ci AS name, o.id, o.xtype COLLATE sqlsrv.ci AS xtype,
         o.type COLLATE sqlsrv.ci AS type, o.parent_obj, 1 AS uid
  FROM (SELECT c.relname::text AS name, c.oid::int AS id, CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END AS xtype,
               CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END AS type, 0 AS parent_obj
          FROM pg_class c WHERE c.relnamespace = sqlsrv.curdb() AND c.relkind IN ('r', 'v', 'p')
        UNION ALL
        SELECT k.conname::text, k.oid::int, CASE k.contype WHEN 'p' THEN 'PK' WHEN 'f' THEN 'F' WHEN 'u' THEN 'UQ' ELSE 'C' END,
               CASE k.contype WHEN 'p' THEN 'K' WHEN 'u' THEN 'K' WHEN 'f' THEN 'F' ELSE 'C' END, k.conrelid::int
          FROM pg_constraint k WHERE k.connamespace = sqlsrv.curdb() AND k.contype IN ('p', 'f', 'u', 'c')
        UNION ALL
        SELECT p.proname::text, p.oid::int, 'FN', 'FN', 0 FROM pg_proc p WHERE p.pronamespace = sqlsrv.curdb()) o;

CREATE OR REPLACE VIEW sqlsrv.syscolumns AS
  SELECT sqlsrv.nm(a.attname) COLLATE sqlsrv.ci AS name, a.attrelid::int AS id, a.attnum::smallint AS colid,
         (CASE WHEN sqlsrv.charlen(a.atttypid, a.atttypmod) > 0 THEN 2 * sqlsrv.charlen(a.atttypid, a.atttypmod)
               WHEN sqlsrv.charlen(a.atttypid, a.atttypmod) < 0 THEN -1 WHEN a.atttypid = 1700 THEN 9
               ELSE a.attlen END)::smallint AS length,
         (CASE WHEN sqlsrv.charlen(a.atttypid, a.atttypmod) IS NOT NULL THEN sqlsrv.charlen(a.atttypid, a.atttypmod)
               WHEN a.atttypid = 23 THEN 10 WHEN a.atttypid = 21 THEN 5 WHEN a.atttypid = 20 THEN 19
               WHEN a.atttypid = 701 THEN 53 WHEN a.atttypid = 700 THEN 24 WHEN a.atttypid IN (1114, 1184) THEN 23
               WHEN a.atttypid = 16 THEN 1 WHEN a.atttypid = 1700 AND a.atttypmod > 4 THEN (a.atttypmod - 4) >> 16
               ELSE 0 END)::smallint AS prec,
         (CASE WHEN a.atttypid = 1700 AND a.atttypmod > 4 THEN (a.atttypmod - 4) & 65535 ELSE 0 END) AS scale,
         (NOT a.attnotnull)::int AS isnullable, NULL::bytea AS autoval, sqlsrv.typename(a.atttypid) AS typename
  FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid
  WHERE a.attnum > 0 AND NOT a.attisdropped AND c.relnamespace = sqlsrv.curdb() AND c.relkind IN ('r', 'v', 'p');

CREATE OR REPLACE VIEW sqlsrv.is_schemata AS
  SELECT name AS catalog_name, 'dbo'::text COLLATE sqlsrv.ci AS schema_name, 'dbo'::text AS schema_owner FROM sqlsrv.sysdatabases;

CREATE OR REPLACE VIEW sqlsrv.is_tables AS
  SELECT sqlsrv.dbname(current_schema()) COLLATE sqlsrv.ci AS table_catalog, 'dbo'::text COLLATE sqlsrv.ci AS table_schema,
         sqlsrv.nm(c.relname) COLLATE sqlsrv.ci AS table_name,
         CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'BASE TABLE' END::varchar(10) AS table_type
  FROM pg_class c WHERE c.relnamespace = sqlsrv.curdb() AND c.relkind IN ('r', 'v', 'p');

CREATE OR REPLACE VIEW sqlsrv.is_columns AS
  SELECT sqlsrv.dbname(current_schema()) COLLATE sqlsrv.ci AS table_catalog, 'dbo'::text COLLATE sqlsrv.ci AS table_schema,
         sqlsrv.nm(c.relname) COLLATE sqlsrv.ci AS table_name, sqlsrv.nm(a.attname) COLLATE sqlsrv.ci AS column_name,
         a.attnum::int AS ordinal_position, pg_get_expr(d.adbin, d.adrelid) AS column_default,
         (CASE WHEN a.attnotnull THEN 'NO' ELSE 'YES' END)::varchar(3) AS is_nullable,
         sqlsrv.typename(a.atttypid) COLLATE sqlsrv.ci AS data_type,
         sqlsrv.charlen(a.atttypid, a.atttypmod) AS character_maximum_length,
         (CASE WHEN a.atttypid = 1700 AND a.atttypmod > 4 THEN (a.atttypmod - 4) >> 16 END) AS numeric_precision,
         (CASE WHEN a.atttypid = 1700 AND a.atttypmod > 4 THEN (a.atttypmod - 4) & 65535 END) AS numeric_scale
  FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid
  LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum
  WHERE a.attnum > 0 AND NOT a.attisdropped AND c.relnamespace = sqlsrv.curdb() AND c.relkind IN ('r', 'v', 'p');

CREATE OR REPLACE VIEW sqlsrv.is_constraint_column_usage AS
  SELECT sqlsrv.dbname(current_schema()) COLLATE sqlsrv.ci AS table_catalog, 'dbo'::text COLLATE sqlsrv.ci AS table_schema,
         sqlsrv.nm(c.relname) COLLATE sqlsrv.ci AS table_name, sqlsrv.nm(a.attname) COLLATE sqlsrv.ci AS column_name,
         sqlsrv.dbname(current_schema()) COLLATE sqlsrv.ci AS constraint_catalog, 'dbo'::text COLLATE sqlsrv.ci AS constraint_schema,
         sqlsrv.nm(k.conname) COLLATE sqlsrv.ci AS constraint_name
  FROM pg_constraint k JOIN pg_class c ON c.oid = k.conrelid
  CROSS JOIN LATERAL unnest(k.conkey) AS u(attnum)
  JOIN pg_attribute a ON a.attrelid = k.conrelid AND a.attnum = u.attnum
  WHERE k.connamespace = sqlsrv.curdb() AND k.contype IN ('p', 'f', 'u', 'c');

-- OBJECT_ID('[dbo].[name]') and OBJECTPROPERTY(id, 'IsView' | 'IsUserTable' | ...), for the current database.
CREATE OR REPLACE FUNCTION sqlsrv.object_id(text) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT id FROM sqlsrv.sysobjects WHERE name = regexp_replace(replace(replace(replace($1, '[', ''), ']', ''), '""', ''), '^.*\.', '') LIMIT 1 $$;
CREATE OR REPLACE FUNCTION sqlsrv.object_id(text, text) RETURNS int LANGUAGE sql STABLE AS $$ SELECT sqlsrv.object_id($1) $$;
CREATE OR REPLACE FUNCTION sqlsrv.objectproperty(int, text) RETURNS int LANGUAGE sql STABLE AS
  $$ SELECT CASE lower($2)
       WHEN 'isview' THEN (SELECT count(*)::int FROM pg_class WHERE oid = $1::oid AND relkind = 'v')
       WHEN 'isusertable' THEN (SELECT count(*)::int FROM pg_class WHERE oid = $1::oid AND relkind IN ('r', 'p'))
       WHEN 'istable' THEN (SELECT count(*)::int FROM pg_class WHERE oid = $1::oid AND relkind IN ('r', 'p'))
       WHEN 'isprimarykey' THEN (SELECT count(*)::int FROM pg_constraint WHERE oid = $1::oid AND contype = 'p')
       WHEN 'isforeignkey' THEN (SELECT count(*)::int FROM pg_constraint WHERE oid = $1::oid AND contype = 'f')
       WHEN 'isconstraint' THEN (SELECT count(*)::int FROM pg_constraint WHERE oid = $1::oid)
       WHEN 'isscalarfunction' THEN (SELECT count(*)::int FROM pg_proc WHERE oid = $1::oid)
       WHEN 'isprocedure' THEN 0
       END $$;

-- T-SQL compares bit columns with the integers 0 and 1.
CREATE OR REPLACE FUNCTION sqlsrv.bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION sqlsrv.bool_ne_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION sqlsrv.int_eq_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT ($1 <> 0) = $2 $$;
CREATE OR REPLACE FUNCTION sqlsrv.int_ne_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT ($1 <> 0) <> $2 $$;
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprnamespace = 'sqlsrv'::regnamespace AND oprname = '=' AND oprleft = 'bool'::regtype) THEN
    CREATE OPERATOR sqlsrv.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = sqlsrv.bool_eq_int);
    CREATE OPERATOR sqlsrv.<> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = sqlsrv.bool_ne_int);
    CREATE OPERATOR sqlsrv.= (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = sqlsrv.int_eq_bool);
    CREATE OPERATOR sqlsrv.<> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = sqlsrv.int_ne_bool);
  END IF;
END $$;
";
    }
}
