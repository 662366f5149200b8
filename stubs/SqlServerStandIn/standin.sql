-- Stands in for SQL Server's built-in functions and its string + operator on PostgreSQL 15, for the T-SQL that
-- TSqlRewriter hands on (len, datalength, charindex, getdate, sysdatetime, getutcdate, dateadd, datediff, datepart,
-- text + text, and citext versions of ltrim, rtrim, substring, left, right).
-- Run once per database, before the schema (idempotent).
CREATE EXTENSION IF NOT EXISTS citext WITH SCHEMA public;
CREATE SCHEMA IF NOT EXISTS dbo;

CREATE OR REPLACE FUNCTION public.len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT length(rtrim($1, ' ')) $$;

CREATE OR REPLACE FUNCTION public.charindex(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT position(lower($1) in lower($2)) $$;

CREATE OR REPLACE FUNCTION public.charindex(text, text, integer) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE WHEN p = 0 THEN 0 ELSE p + s - 1 END
   FROM (SELECT greatest($3, 1) AS s, position(lower($1) in lower(substr($2, greatest($3, 1)))) AS p) x $$;

CREATE OR REPLACE FUNCTION public.getdate() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT localtimestamp $$;
CREATE OR REPLACE FUNCTION public.sysdatetime() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT localtimestamp $$;
CREATE OR REPLACE FUNCTION public.getutcdate() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT now() AT TIME ZONE 'utc' $$;

-- SQL Server compares text case-insensitively: the string functions keep citext as citext.
CREATE OR REPLACE FUNCTION public.ltrim(public.citext) RETURNS public.citext LANGUAGE sql IMMUTABLE AS $$ SELECT ltrim($1::text)::public.citext $$;
CREATE OR REPLACE FUNCTION public.rtrim(public.citext) RETURNS public.citext LANGUAGE sql IMMUTABLE AS $$ SELECT rtrim($1::text)::public.citext $$;
CREATE OR REPLACE FUNCTION public.substring(public.citext, integer, integer) RETURNS public.citext LANGUAGE sql IMMUTABLE AS $$ SELECT substring($1::text, $2, $3)::public.citext $$;
CREATE OR REPLACE FUNCTION public.left(public.citext, integer) RETURNS public.citext LANGUAGE sql IMMUTABLE AS $$ SELECT left($1::text, $2)::public.citext $$;
CREATE OR REPLACE FUNCTION public.right(public.citext, integer) RETURNS public.citext LANGUAGE sql IMMUTABLE AS $$ SELECT right($1::text, $2)::public.citext $$;

-- DATALENGTH counts bytes: two per character of nvarchar (LINQ to SQL divides it by 2).
CREATE OR REPLACE FUNCTION public.datalength(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT 2 * length($1) $$;
CREATE OR REPLACE FUNCTION public.datalength(bytea) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT length($1) $$;

-- T-SQL date part names and abbreviations (year, yy, yyyy, mm, dd, hh, mi, ss, ms, dw, dy, wk, qq, ...).
CREATE OR REPLACE FUNCTION public.tsql_unidade(text) RETURNS text LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE lower($1)
     WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter'
     WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month' WHEN 'dy' THEN 'dayofyear' WHEN 'y' THEN 'dayofyear'
     WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week'
     WHEN 'dw' THEN 'weekday' WHEN 'w' THEN 'weekday' WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute'
     WHEN 'n' THEN 'minute' WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'ms' THEN 'millisecond'
     WHEN 'mcs' THEN 'microsecond' ELSE lower($1) END $$;

CREATE OR REPLACE FUNCTION public.datepart(text, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT (CASE public.tsql_unidade($1)
     WHEN 'dayofyear' THEN extract(doy FROM $2)
     WHEN 'weekday' THEN extract(dow FROM $2) + 1
     WHEN 'week' THEN floor((extract(doy FROM $2) + extract(dow FROM date_trunc('year', $2)) - 1) / 7) + 1
     WHEN 'second' THEN floor(extract(second FROM $2))
     WHEN 'millisecond' THEN floor(extract(milliseconds FROM $2))::integer % 1000
     WHEN 'microsecond' THEN extract(microseconds FROM $2)::integer % 1000000
     ELSE date_part(public.tsql_unidade($1), $2) END)::integer $$;

CREATE OR REPLACE FUNCTION public.dateadd(text, double precision, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE public.tsql_unidade($1)
     WHEN 'year' THEN $3 + make_interval(years => trunc($2)::integer)
     WHEN 'quarter' THEN $3 + make_interval(months => 3 * trunc($2)::integer)
     WHEN 'month' THEN $3 + make_interval(months => trunc($2)::integer)
     WHEN 'week' THEN $3 + make_interval(days => 7 * trunc($2)::integer)
     WHEN 'hour' THEN $3 + trunc($2) * interval '1 hour'
     WHEN 'minute' THEN $3 + trunc($2) * interval '1 minute'
     WHEN 'second' THEN $3 + trunc($2) * interval '1 second'
     WHEN 'millisecond' THEN $3 + trunc($2) * interval '1 millisecond'
     WHEN 'microsecond' THEN $3 + trunc($2) * interval '1 microsecond'
     ELSE $3 + make_interval(days => trunc($2)::integer) END $$;

-- Counts the boundaries crossed between the two dates, as SQL Server does (weeks start on Sunday).
CREATE OR REPLACE FUNCTION public.datediff(text, timestamp, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT (CASE public.tsql_unidade($1)
     WHEN 'year' THEN extract(year FROM $3) - extract(year FROM $2)
     WHEN 'quarter' THEN (extract(year FROM $3) * 4 + extract(quarter FROM $3)) - (extract(year FROM $2) * 4 + extract(quarter FROM $2))
     WHEN 'month' THEN (extract(year FROM $3) * 12 + extract(month FROM $3)) - (extract(year FROM $2) * 12 + extract(month FROM $2))
     WHEN 'week' THEN (($3::date - extract(dow FROM $3)::integer) - ($2::date - extract(dow FROM $2)::integer)) / 7
     WHEN 'hour' THEN round(extract(epoch FROM date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600)
     WHEN 'minute' THEN round(extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60)
     WHEN 'second' THEN round(extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2)))
     WHEN 'millisecond' THEN round(extract(epoch FROM date_trunc('milliseconds', $3) - date_trunc('milliseconds', $2)) * 1000)
     ELSE $3::date - $2::date END)::integer $$;

-- T-SQL's string concatenation with +.
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
    CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'public.citext'::regtype AND oprright = 'public.citext'::regtype) THEN
    CREATE FUNCTION public.tsql_concat(public.citext, public.citext) RETURNS public.citext LANGUAGE sql IMMUTABLE AS 'SELECT ($1::text || $2::text)::public.citext';
    CREATE OPERATOR public.+ (LEFTARG = public.citext, RIGHTARG = public.citext, FUNCTION = public.tsql_concat);
  END IF;
END $$;
