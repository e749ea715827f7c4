// Stand-in for SQL Server, which can't run on these machines: a small TDS server that Mono's
// System.Data.SqlClient logs in to as to SQL Server 2012, handing each statement, translated from
// T-SQL, to a PostgreSQL database. It loads the program's stored procedures (T-SQL files with one
// CREATE PROCEDURE each) at start and runs their bodies when called by RPC.
// Settings (appsettings.json beside the program; each may be given as --Name=value or as the
// environment variable SQLSERVER_Name): Endereco, Porta, Postgres (Npgsql connection string),
// BancoDeDados (the name the clients log in to), Procedimentos (folder, relative to the repository root),
// Registro (true: print every translated statement).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using Npgsql;

namespace SqlServer
{
    public static class Programa
    {
        public static int Main(string[] args)
        {
            var cfg = Configuracao(args);
            string endereco = cfg.GetValueOrDefault("Endereco", "127.0.0.1");
            int porta = int.Parse(cfg.GetValueOrDefault("Porta", "1433"));
            Tradutor.NomeBanco = cfg.GetValueOrDefault("BancoDeDados", "Enterprise");
            Executor.Registro = cfg.GetValueOrDefault("Registro", "false").Equals("true", StringComparison.OrdinalIgnoreCase);
            var csb = new NpgsqlConnectionStringBuilder(cfg.GetValueOrDefault("Postgres", "Host=127.0.0.1;Port=5432;Database=enterprise;Username=enterprise;Password=enterprise"))
            {
                SearchPath = "dbo,public",
                Options = "-c jit=off", // SQL Server compiles no plan to machine code: PostgreSQL's JIT costs seconds on big statements
            };
            string conexao = csb.ConnectionString;
            string pasta = cfg.GetValueOrDefault("Procedimentos", "005_SydeRo/Procedures");
            if (!Path.IsPathRooted(pasta)) pasta = RaizRelativa(pasta);
            Procedimentos.Carregar(pasta);
            Preparar(conexao);

            var ouvinte = new TcpListener(IPAddress.Parse(endereco), porta);
            ouvinte.Start();
            Console.WriteLine("SQL Server stand-in listening on " + endereco + ":" + porta + ", PostgreSQL database " + csb.Database);
            while (true)
            {
                var cliente = ouvinte.AcceptTcpClient();
                cliente.NoDelay = true;
                new Thread(() => new SessaoTds(cliente.GetStream(), conexao).Rodar()) { IsBackground = true }.Start();
            }
        }

        static Dictionary<string, string> Configuracao(string[] args)
        {
            var cfg = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var arq in new[] { Path.Combine(AppContext.BaseDirectory, "appsettings.json"), Path.Combine(Directory.GetCurrentDirectory(), "appsettings.json") })
            {
                if (!File.Exists(arq)) continue;
                foreach (var p in JsonDocument.Parse(File.ReadAllText(arq)).RootElement.EnumerateObject()) cfg[p.Name] = p.Value.ToString();
                break;
            }
            foreach (var chave in new[] { "Endereco", "Porta", "Postgres", "BancoDeDados", "Procedimentos", "Registro" })
            {
                var v = Environment.GetEnvironmentVariable("SQLSERVER_" + chave);
                if (!string.IsNullOrEmpty(v)) cfg[chave] = v;
            }
            foreach (var a in args)
            {
                int i = a.IndexOf('=');
                if (a.StartsWith("--") && i > 2) cfg[a.Substring(2, i - 2)] = a.Substring(i + 1);
            }
            return cfg;
        }

        /// <summary>A path relative to the repository root: the first folder upwards (from the working
        /// directory, then from the program) where it exists.</summary>
        static string RaizRelativa(string relativo)
        {
            foreach (var inicio in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(inicio); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, relativo))) return Path.Combine(d.FullName, relativo);
            for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, ".git"))) return Path.Combine(d.FullName, relativo);
            return Path.GetFullPath(relativo);
        }

        /// <summary>What the translated statements rely on: the dbo schema, the few sys catalog views EF
        /// asks about, a SUM that keeps int as int, and + between texts.</summary>
        static void Preparar(string conexao)
        {
            using var con = new NpgsqlConnection(conexao);
            con.Open();
            void Rodar(string sql) { using var c = new NpgsqlCommand(sql, con); c.ExecuteNonQuery(); }
            Rodar("CREATE SCHEMA IF NOT EXISTS dbo");
            Rodar("CREATE SCHEMA IF NOT EXISTS sys");
            Rodar("CREATE TABLE IF NOT EXISTS sys.databases (name varchar(128) PRIMARY KEY, database_id int NOT NULL)");
            using (var c = new NpgsqlCommand("INSERT INTO sys.databases (name, database_id) SELECT n, i FROM unnest($1::text[], $2::int[]) AS x(n, i) ON CONFLICT (name) DO NOTHING", con))
            {
                c.Parameters.Add(new NpgsqlParameter { Value = new[] { "master", "tempdb", "model", "msdb", Tradutor.NomeBanco } });
                c.Parameters.Add(new NpgsqlParameter { Value = new[] { 1, 2, 3, 4, 5 } });
                c.ExecuteNonQuery();
            }
            Rodar("CREATE OR REPLACE VIEW sys.schemas AS SELECT CAST(nspname AS varchar(128)) AS name, CAST(oid AS int) AS schema_id FROM pg_namespace");
            Rodar("CREATE OR REPLACE VIEW sys.objects AS SELECT CAST(c.relname AS varchar(128)) AS name, CAST(c.oid AS int) AS object_id, CAST(c.relnamespace AS int) AS schema_id, " +
                  "CAST(CASE c.relkind WHEN 'v' THEN 'V ' ELSE 'U ' END AS char(2)) AS type FROM pg_class c WHERE c.relkind IN ('r', 'p', 'v') " +
                  "UNION ALL SELECT CAST(p.proname AS varchar(128)), CAST(p.oid AS int), CAST(p.pronamespace AS int), CAST('P ' AS char(2)) FROM pg_proc p WHERE p.pronamespace = to_regnamespace('dbo')");
            Rodar("CREATE OR REPLACE VIEW sys.tables AS SELECT name, object_id, schema_id FROM sys.objects WHERE type = 'U '");
            Rodar("CREATE OR REPLACE VIEW sys.columns AS SELECT CAST(a.attname AS varchar(128)) AS name, CAST(a.attrelid AS int) AS object_id, CAST(a.attnum AS int) AS column_id " +
                  "FROM pg_attribute a WHERE a.attnum > 0 AND NOT a.attisdropped");
            Rodar("CREATE OR REPLACE VIEW sys.indexes AS SELECT CAST(CASE WHEN i.relname LIKE t.relname || '\\_%' THEN substr(i.relname, length(t.relname) + 2) ELSE i.relname END AS varchar(128)) AS name, " +
                  "CAST(t.oid AS int) AS object_id, CAST(i.oid AS int) AS index_id, x.indisunique AS is_unique, x.indisprimary AS is_primary_key FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid JOIN pg_class t ON t.oid = x.indrelid");
            Rodar("CREATE OR REPLACE VIEW sys.default_constraints AS SELECT CAST(NULL AS varchar(128)) AS name, 0 AS object_id, 0 AS parent_object_id, 0 AS parent_column_id WHERE false");
            Rodar("CREATE OR REPLACE FUNCTION public.col_name(int, int) RETURNS varchar LANGUAGE sql STABLE AS " +
                  "$$ SELECT CAST(attname AS varchar) FROM pg_attribute WHERE attrelid = CAST($1 AS oid) AND attnum = $2 $$");
            Rodar("CREATE OR REPLACE FUNCTION public.round(double precision, int) RETURNS double precision LANGUAGE sql IMMUTABLE AS " +
                  "$$ SELECT CAST(round(CAST($1 AS numeric), $2) AS double precision) $$");
            Rodar("CREATE OR REPLACE AGGREGATE public.t_sum(int) (SFUNC = int4pl, STYPE = int)");
            Rodar("CREATE OR REPLACE AGGREGATE public.t_sum(bigint) (SFUNC = int8pl, STYPE = bigint)");
            Rodar("CREATE OR REPLACE AGGREGATE public.t_sum(numeric) (SFUNC = numeric_add, STYPE = numeric)");
            Rodar("CREATE OR REPLACE AGGREGATE public.t_sum(double precision) (SFUNC = float8pl, STYPE = double precision)");
            Rodar("CREATE OR REPLACE AGGREGATE public.t_sum(real) (SFUNC = float4pl, STYPE = real)");
            // TRY_CAST/TRY_CONVERT: the value converted as an assignment does, NULL where that fails (text has its own, for literals)
            foreach (var de in new[] { "anyelement", "text" })
                Rodar("CREATE OR REPLACE FUNCTION public.t_try_cast(v " + de + ", INOUT r anycompatible) LANGUAGE plpgsql IMMUTABLE AS " +
                      "$$ BEGIN r := v; EXCEPTION WHEN others THEN r := NULL; END $$");
            // CAST/CONVERT of a blank string to a date type: 1900-01-01, as in SQL Server (Tradutor.Converte); other values pass as they are
            Rodar("CREATE OR REPLACE FUNCTION public.t_data_vazia(v anyelement) RETURNS anyelement LANGUAGE sql IMMUTABLE AS $$ SELECT v $$");
            Rodar("CREATE OR REPLACE FUNCTION public.t_data_vazia(v text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN trim(v) = '' THEN '1900-01-01' ELSE v END $$");
            // datetime: a timestamp from 1753-01-01 to 9999-12-31, as in SQL Server (out of it: error 242, SessaoTds.Mensagem)
            Rodar("DO $$ BEGIN IF to_regtype('public.t_datetime') IS NULL THEN " +
                  "CREATE DOMAIN public.t_datetime AS timestamp CHECK (VALUE >= '1753-01-01' AND VALUE < '10000-01-01'); END IF; END $$");
            // datetime + n and datetime - n count days, as in T-SQL
            Rodar("CREATE OR REPLACE FUNCTION public.t_mais_dias(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 + $2 * interval '1 day' $$");
            Rodar("CREATE OR REPLACE FUNCTION public.t_menos_dias(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 - $2 * interval '1 day' $$");
            Rodar("DO $$ BEGIN IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'timestamp'::regtype AND oprright = 'numeric'::regtype) THEN " +
                  "CREATE OPERATOR public.+ (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = public.t_mais_dias); " +
                  "CREATE OPERATOR public.- (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = public.t_menos_dias); END IF; END $$");
            Rodar("DO $$ BEGIN IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN " +
                  "CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat); END IF; END $$");
        }
    }
}
