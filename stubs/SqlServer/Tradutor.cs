// Stand-in for SQL Server (see Programa.cs): reads T-SQL into tokens and rewrites one statement as
// PostgreSQL. [bracketed] names keep their case ("quoted"); unbracketed names are matched to the
// tables and columns of the dbo schema without regard to case; dbo is a PostgreSQL schema; bit is
// smallint; values and @variables go as positional parameters ($1, $2 ...) that the caller binds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SqlServer
{
    public enum TipoToken { Palavra, Nome, Texto, Numero, Binario, Variavel, Simbolo }

    public sealed class Token
    {
        public TipoToken Tipo;
        public string Texto;
        public bool E(string p) => Tipo == TipoToken.Palavra && string.Equals(Texto, p, StringComparison.OrdinalIgnoreCase);
        public bool S(string s) => Tipo == TipoToken.Simbolo && Texto == s;
        public string Min => Texto.ToLowerInvariant();
        public override string ToString() => Texto;
    }

    /// <summary>Parameters that a translated statement uses: each @variable gets $n in order.</summary>
    public sealed class Traducao
    {
        public readonly List<string> Variaveis = new List<string>();
        public readonly Dictionary<string, string> Apelidos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The tables the statement names after FROM, JOIN, INTO, UPDATE or APPLY: their names and aliases -> the table.</summary>
        public readonly Dictionary<string, string> Escopo = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The spellings the statement's names were given, and the names left as written.</summary>
        public readonly Dictionary<string, string> Conhecidos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Soltos = new List<string>();
        public string Parametro(string variavel)
        {
            int i = Variaveis.FindIndex(v => string.Equals(v, variavel, StringComparison.OrdinalIgnoreCase));
            if (i < 0) { Variaveis.Add(variavel); i = Variaveis.Count - 1; }
            return "$" + (i + 1);
        }
    }

    public static class Tradutor
    {
        public static string NomeBanco = "Enterprise";
        /// <summary>lower-case name -> name as created, for every table and column of dbo (asked for only
        /// when an unbracketed name needs it; set by the session's Executor on its own thread).</summary>
        [ThreadStatic] public static Func<Dictionary<string, string>> Catalogo;
        /// <summary>The columns of a table named as it stands (a dbo table, or a #temp table of the session): exact and
        /// lower-case name -> name; null if there is no such table (set by the session's Executor).</summary>
        [ThreadStatic] public static Func<string, Dictionary<string, string>> Colunas;
        /// <summary>The name of the session's #temp table that a name means without regard to case, or null.</summary>
        [ThreadStatic] public static Func<string, string> Temporaria;

        static readonly HashSet<string> Reservadas = new HashSet<string>(("select from where and or not null is in exists between like as on join inner left right full outer cross " +
            "apply group by order having union all distinct top case when then else end insert into values update set delete create alter drop table index view procedure proc " +
            "exec execute declare begin commit rollback tran transaction if while return primary key foreign references constraint default check unique identity asc desc with " +
            "nolock offset rows row fetch next only over partition cast convert count sum min max avg go print collate escape percent ties output inserted deleted merge using " +
            "matched add column clustered nonclustered cascade no action true false include except intersect any some nulls").Split(' '));
        static readonly HashSet<string> Tipos = new HashSet<string>(("int integer bigint smallint tinyint bit decimal numeric money smallmoney float real nvarchar varchar nchar char " +
            "ntext text xml sysname datetime datetime2 smalldatetime date time datetimeoffset uniqueidentifier varbinary binary image rowversion timestamp sql_variant").Split(' '));
        static readonly HashSet<string> Dicas = new HashSet<string>("nolock readuncommitted readcommitted updlock rowlock holdlock paglock tablock tablockx xlock nowait readpast serializable repeatableread index forceseek".Split(' '));

        // ---------------------------------------------------------------- tokens
        public static List<Token> Ler(string sql)
        {
            var l = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*') { int f = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = f < 0 ? n : f + 2; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; continue; }
                if (c == '\'')
                {
                    int f = i + 1; var sb = new StringBuilder();
                    while (f < n) { if (sql[f] == '\'') { if (f + 1 < n && sql[f + 1] == '\'') { sb.Append("''"); f += 2; continue; } break; } sb.Append(sql[f]); f++; }
                    l.Add(new Token { Tipo = TipoToken.Texto, Texto = sb.ToString() }); i = f + 1; continue;
                }
                if (c == '[' || c == '"')
                {
                    char fim = c == '[' ? ']' : '"'; int f = i + 1; var sb = new StringBuilder();
                    while (f < n) { if (sql[f] == fim) { if (f + 1 < n && sql[f + 1] == fim) { sb.Append(fim); f += 2; continue; } break; } sb.Append(sql[f]); f++; }
                    l.Add(new Token { Tipo = TipoToken.Nome, Texto = sb.ToString() }); i = f + 1; continue;
                }
                if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    int f = i + 2; while (f < n && Uri.IsHexDigit(sql[f])) f++;
                    l.Add(new Token { Tipo = TipoToken.Binario, Texto = sql.Substring(i + 2, f - i - 2) }); i = f; continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int f = i; while (f < n && (char.IsDigit(sql[f]) || sql[f] == '.')) f++;
                    if (f < n && (sql[f] == 'e' || sql[f] == 'E') && f + 1 < n && (char.IsDigit(sql[f + 1]) || ((sql[f + 1] == '-' || sql[f + 1] == '+') && f + 2 < n && char.IsDigit(sql[f + 2]))))
                    { f += 2; while (f < n && char.IsDigit(sql[f])) f++; }
                    l.Add(new Token { Tipo = TipoToken.Numero, Texto = sql.Substring(i, f - i) }); i = f; continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    int f = i; while (f < n && sql[f] == '@') f++;
                    while (f < n && (char.IsLetterOrDigit(sql[f]) || sql[f] == '_' || sql[f] == '#' || sql[f] == '$' || sql[f] == '@')) f++;
                    l.Add(new Token { Tipo = c == '@' ? TipoToken.Variavel : TipoToken.Palavra, Texto = sql.Substring(i, f - i) }); i = f; continue;
                }
                string dois = i + 1 < n ? sql.Substring(i, 2) : "";
                if (dois == "<>" || dois == ">=" || dois == "<=" || dois == "!=" || dois == "!<" || dois == "!>" || dois == "::" || dois == "||" || dois == "+=" || dois == "-=")
                { l.Add(new Token { Tipo = TipoToken.Simbolo, Texto = dois }); i += 2; continue; }
                l.Add(new Token { Tipo = TipoToken.Simbolo, Texto = c.ToString() }); i++;
            }
            return l;
        }

        public static int Fecha(List<Token> t, int abre)
        {
            int d = 0;
            for (int i = abre; i < t.Count; i++)
            {
                if (t[i].S("(")) d++;
                else if (t[i].S(")") && --d == 0) return i;
            }
            throw new TdsErro(102, "Incorrect syntax near '('.");
        }

        /// <summary>Splits [a, b) at commas outside parentheses.</summary>
        public static List<(int, int)> Partes(List<Token> t, int a, int b)
        {
            var r = new List<(int, int)>(); int d = 0, ini = a;
            for (int i = a; i < b; i++)
            {
                if (t[i].S("(")) d++; else if (t[i].S(")")) d--;
                else if (d == 0 && t[i].S(",")) { r.Add((ini, i)); ini = i + 1; }
            }
            if (b > ini) r.Add((ini, b));
            return r;
        }

        // ---------------------------------------------------------------- names
        /// <summary>PostgreSQL keeps 63 bytes of a name: longer ones get a short, stable form.</summary>
        public static string Curto(string nome)
        {
            if (Encoding.UTF8.GetByteCount(nome) <= 63) return nome;
            string h = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(nome))).Substring(0, 8).ToLowerInvariant();
            return nome.Substring(0, Math.Min(nome.Length, 50)) + "_" + h;
        }

        public static string Aspas(string nome) => "\"" + Curto(nome).Replace("\"", "\"\"") + "\"";

        static bool Catalogo_(string nome, out string real)
        {
            real = null;
            // A name spelt as it stands in the database wins over another table's column that differs only in case.
            return !Reservadas.Contains(nome.ToLowerInvariant()) && Catalogo != null && (Catalogo().TryGetValue(nome, out real) || Catalogo().TryGetValue(nome.ToLowerInvariant(), out real));
        }

        static string Nome(List<Token> t, int i, Traducao tr)
        {
            var k = t[i];
            string min = k.Min;
            bool qualificado = i >= 2 && t[i - 1].S(".") && (t[i - 2].Min == "sys" || t[i - 2].Min == "information_schema");
            if (qualificado || ((min == "sys" || min == "information_schema") && i + 1 < t.Count && t[i + 1].S("."))) return min;
            if (min == "dbo") return "dbo";
            string r = NomeReal(t, i, tr);
            if (r != null) { tr?.Conhecidos.TryAdd(r, r); return Aspas(r); }
            // a derived table's or CTE's column spelt elsewhere in the statement (see Comando)
            if (tr != null && !(i + 1 < t.Count && t[i + 1].S("(")))
            {
                if (tr.Conhecidos.TryGetValue(k.Texto, out var c)) return Aspas(c);
                tr.Soltos.Add(k.Texto);
            }
            return k.Texto;
        }

        /// <summary>The name as it stands in the database (or as the statement spells it), or null to leave it as written.</summary>
        static string NomeReal(List<Token> t, int i, Traducao tr)
        {
            var k = t[i];
            if (k.Tipo == TipoToken.Nome) return k.Texto;
            if (k.Texto.StartsWith("#")) return Temporaria?.Invoke(k.Texto) ?? k.Texto;
            // An alias (AS x) names a result column or a table: before "." it wins; elsewhere a column of the
            // tables the statement reads comes first (of the table that "T." names), then a name spelt exactly
            // as a dbo table or column, then the alias (a derived table's column after "T.").
            bool depoisDePonto = i > 0 && t[i - 1].S("."), antesDePonto = i + 1 < t.Count && t[i + 1].S(".");
            string ap = null;
            if (tr != null && tr.Apelidos.TryGetValue(k.Texto, out ap) && !depoisDePonto && (ap == k.Texto || antesDePonto)) return ap;
            string coluna = tr == null || antesDePonto ? null : ColunaDoEscopo(t, i, tr, depoisDePonto);
            if (coluna != null) return coluna;
            bool achou = Catalogo_(k.Texto, out var real);
            if (achou && real == k.Texto) return real;
            if (ap != null) return ap;
            return achou ? real : null;
        }

        /// <summary>The column a name means among the tables the statement reads: the one of the table its
        /// qualifier names, or the spelling that those tables agree on (exact spelling first).</summary>
        static string ColunaDoEscopo(List<Token> t, int i, Traducao tr, bool qualificada)
        {
            string nome = t[i].Texto;
            if (Colunas == null || tr.Escopo.Count == 0 || (!qualificada && tr.Escopo.ContainsKey(nome))) return null;
            if (qualificada)
            {
                if (i < 2 || !tr.Escopo.TryGetValue(t[i - 2].Texto, out var tabela)) return null;
                var cols = Colunas(tabela);
                return cols != null && (cols.TryGetValue(nome, out var c) || cols.TryGetValue(nome.ToLowerInvariant(), out c)) ? c : null;
            }
            string achada = null;
            foreach (var tabela in tr.Escopo.Values.Distinct())
            {
                var cols = Colunas(tabela);
                if (cols == null) continue;
                if (cols.TryGetValue(nome, out var c) && c == nome) return c;
                if (cols.TryGetValue(nome.ToLowerInvariant(), out c)) { if (achada != null && achada != c) return null; achada = c; }
            }
            return achada;
        }

        /// <summary>Fills the statement's Escopo: a table name after FROM, JOIN, INTO, UPDATE or APPLY (or after
        /// dbo.), and the alias that follows it.</summary>
        static void Escopo(List<Token> t, int a, int b, Traducao tr)
        {
            if (Colunas == null) return;
            for (int j = a + 1; j < b; j++)
            {
                var k = t[j];
                if (k.Tipo != TipoToken.Palavra && k.Tipo != TipoToken.Nome) continue;
                var ant = t[j - 1];
                bool lugar = ant.E("from") || ant.E("join") || ant.E("into") || ant.E("update") || ant.E("apply") || (ant.S(".") && j >= a + 2 && t[j - 2].Min == "dbo");
                if (!lugar || (j + 1 < b && t[j + 1].S("."))) continue;
                string tabela = k.Texto.StartsWith("#") ? Temporaria?.Invoke(k.Texto) : k.Tipo == TipoToken.Nome ? k.Texto : Catalogo_(k.Texto, out var real) ? real : null;
                if (tabela == null || Colunas(tabela) == null) continue;
                tr.Escopo[k.Texto] = tabela;
                int x = j + 1;
                if (x < b && t[x].E("as")) x++;
                if (x < b && (t[x].Tipo == TipoToken.Nome || (t[x].Tipo == TipoToken.Palavra && !Reservadas.Contains(t[x].Min) && !Dicas.Contains(t[x].Min)))) tr.Escopo[t[x].Texto] = tabela;
            }
        }

        /// <summary>Qualified name starting at i ([a].[b].[c]); advances i past it; returns the last part in 'ultimo'.</summary>
        public static string NomeQualificado(List<Token> t, ref int i, Traducao tr, out string ultimo)
        {
            var sb = new StringBuilder(); ultimo = null;
            while (i < t.Count && (t[i].Tipo == TipoToken.Nome || t[i].Tipo == TipoToken.Palavra))
            {
                ultimo = t[i].Texto; sb.Append(Nome(t, i, tr)); i++;
                if (i < t.Count && t[i].S(".")) { sb.Append('.'); i++; } else break;
            }
            return sb.ToString();
        }

        // ---------------------------------------------------------------- types
        public static string Tipo(List<Token> t, ref int i, out string baseSql)
        {
            baseSql = t[i].Min; i++;
            if (baseSql == "double" && i < t.Count && t[i].E("precision")) { i++; baseSql = "float"; }
            var args = new List<string>();
            if (i < t.Count && t[i].S("("))
            {
                int f = Fecha(t, i);
                for (int j = i + 1; j < f; j++) if (!t[j].S(",")) args.Add(t[j].Min);
                i = f + 1;
            }
            string a0 = args.Count > 0 ? args[0] : null;
            switch (baseSql)
            {
                case "int": case "integer": return "integer";
                case "bigint": return "bigint";
                case "bit": case "smallint": case "tinyint": return "smallint";
                case "decimal": case "numeric": case "dec":
                    return args.Count == 0 ? "numeric(18,0)" : "numeric(" + string.Join(",", args) + ")";
                case "money": case "smallmoney": return "numeric(19,4)";
                case "float": return a0 != null && int.TryParse(a0, out var p) && p <= 24 ? "real" : "double precision";
                case "real": return "real";
                case "nvarchar": case "varchar": case "sysname":
                    if (baseSql == "sysname") return "varchar(128)";
                    // A varchar or nvarchar with no length becomes unbounded text here, whereas
                    // SQL Server takes the length as 1 in a declaration and as 30 in CAST or
                    // CONVERT.
                    return a0 == null || a0 == "max" ? "text" : "varchar(" + a0 + ")";
                case "nchar": case "char": return "char(" + (a0 ?? "1") + ")";
                case "ntext": case "text": case "xml": case "sql_variant": return "text";
                case "datetime": return "t_datetime"; // timestamp within datetime's range (Programa.Preparar)
                case "datetime2": case "smalldatetime": return "timestamp";
                case "date": return "date";
                case "time": return "time";
                case "datetimeoffset": return "timestamptz";
                case "uniqueidentifier": return "uuid";
                case "varbinary": case "binary": case "image": case "rowversion": case "timestamp": return "bytea";
                default: return baseSql;
            }
        }

        // ---------------------------------------------------------------- statements
        /// <summary>Translates the statement in [a, b). Returns null for statements with nothing to run here.</summary>
        public static string Comando(List<Token> t, int a, int b, Traducao tr)
        {
            string sql = Traduzir(t, a, b, tr);
            // a name left as written that the statement spells elsewhere (a derived table's or CTE's column,
            // named after the column it comes from): once more, with those spellings
            if (tr.Soltos.Any(n => tr.Conhecidos.ContainsKey(n))) { tr.Soltos.Clear(); sql = Traduzir(t, a, b, tr); }
            return sql;
        }

        static string Traduzir(List<Token> t, int a, int b, Traducao tr)
        {
            while (b > a && t[b - 1].S(";")) b--;
            if (b <= a) return null;
            for (int i = a; i + 1 < b; i++)
                if (t[i].E("as") && t[i + 1].Tipo == TipoToken.Palavra && !Reservadas.Contains(t[i + 1].Min) && !Tipos.Contains(t[i + 1].Min))
                    tr.Apelidos[t[i + 1].Texto] = t[i + 1].Texto;
            Escopo(t, a, b, tr);
            var o = new StringBuilder();
            string k0 = t[a].Min, k1 = a + 1 < b ? t[a + 1].Min : "";
            if (k0 == "create" && k1 == "table") return CriarTabela(t, a, b, tr);
            if (k0 == "alter" && k1 == "table") return AlterarTabela(t, a, b, tr);
            if (k0 == "create" && t.Skip(a).Take(b - a).TakeWhile(x => !x.S("(")).Any(x => x.E("index"))) return CriarIndice(t, a, b, tr);
            if (k0 == "drop" && k1 == "index") return ApagarIndice(t, a, b, tr);
            // CREATE DATABASE and ALTER DATABASE give null, so nothing runs, whereas SQL Server
            // creates or changes the database.
            if ((k0 == "create" || k0 == "alter") && k1 == "database") return null;
            if (k0 == "update" || k0 == "delete") { string comJuncao = ComJuncao(t, a, b, tr); if (comJuncao != null) return comJuncao; }
            Emitir(t, a, b, o, tr);
            if (k0 == "truncate") o.Append(" RESTART IDENTITY");
            return o.ToString();
        }

        /// <summary>UPDATE x SET … FROM t x JOIN … WHERE … and DELETE x FROM t x JOIN … WHERE …: x (an alias or a
        /// table of the FROM clause) is the table changed; the FROM clause, joins and WHERE pick its rows (by
        /// ctid) and, for UPDATE, the values. Null when the statement has no such FROM clause.</summary>
        static string ComJuncao(List<Token> t, int a, int b, Traducao tr)
        {
            bool atualiza = t[a].E("update");
            int set = -1, de = -1, onde = -1, d = 0;
            for (int j = a + 1; j < b; j++)
            {
                if (t[j].S("(")) d++; else if (t[j].S(")")) d--;
                else if (d == 0 && t[j].E("set") && set < 0 && atualiza) set = j;
                else if (d == 0 && t[j].E("from") && de < 0 && (atualiza ? set > 0 : j > a + 1)) de = j;
                else if (d == 0 && t[j].E("where") && de > 0 && onde < 0) onde = j;
            }
            int alvoIni = atualiza || !t[a + 1].E("from") ? a + 1 : a + 2, alvoFim = atualiza ? set : de;
            if (de < 0 || alvoFim < 0) return null;
            while (alvoFim > alvoIni && (t[alvoFim - 1].S(")") || Dicas.Contains(t[alvoFim - 1].Min) || t[alvoFim - 1].E("with"))) alvoFim = t[alvoFim - 1].S(")") ? AbreDe(t, alvoFim - 1) : alvoFim - 1;
            if (alvoFim <= alvoIni || t[alvoFim - 1].Tipo == TipoToken.Simbolo || (!atualiza && t.Skip(alvoIni).Take(alvoFim - alvoIni).Any(x => x.E("where")))) return null;
            var alvo = t[alvoFim - 1];
            string tabela = tr.Escopo.TryGetValue(alvo.Texto, out var e) ? e : NomeReal(t, alvoFim - 1, tr) ?? alvo.Texto;
            string referencia = Nome(t, alvoFim - 1, tr);
            var sub = new StringBuilder("SELECT " + referencia + ".ctid AS t_linha");
            var colunas = new List<string>();
            if (atualiza)
            {
                var cols = Colunas?.Invoke(tabela);
                foreach (var (s0, f0) in Partes(t, set + 1, de))
                {
                    int igual = s0; while (igual < f0 && !t[igual].S("=") && !t[igual].S("+=") && !t[igual].S("-=")) igual++;
                    if (igual >= f0 || igual == s0) throw new TdsErro(102, "Incorrect syntax near SET.");
                    var col = t[igual - 1];
                    // SET @variable = … inside UPDATE … FROM throws here, whereas SQL Server
                    // accepts it and assigns the variable.
                    if (col.Tipo == TipoToken.Variavel) throw new TdsErro(50000, "SET @variable in UPDATE … FROM is not supported by the stand-in.");
                    string nome = col.Tipo == TipoToken.Nome ? col.Texto : cols != null && (cols.TryGetValue(col.Texto, out var c) || cols.TryGetValue(col.Texto.ToLowerInvariant(), out c)) ? c : col.Texto;
                    sub.Append(", (");
                    if (!t[igual].S("=")) { Emitir(t, s0, igual, sub, tr); sub.Append(' ').Append(t[igual].Texto[0]).Append(" ("); }
                    Emitir(t, igual + 1, f0, sub, tr);
                    sub.Append(t[igual].S("=") ? ")" : "))").Append(" AS t_valor" + colunas.Count);
                    colunas.Add(Aspas(nome) + " = t_origem.t_valor" + colunas.Count);
                }
            }
            sub.Append(' ');
            Emitir(t, de, b, sub, tr);
            string alvoPg = Aspas(tabela);
            return atualiza
                ? "UPDATE " + alvoPg + " AS t_alvo SET " + string.Join(", ", colunas) + " FROM (" + sub + ") AS t_origem WHERE t_alvo.ctid = t_origem.t_linha"
                : "DELETE FROM " + alvoPg + " AS t_alvo WHERE t_alvo.ctid IN (SELECT t_origem.t_linha FROM (" + sub + ") AS t_origem)";
        }

        static int AbreDe(List<Token> t, int fecha)
        {
            int d = 0;
            for (int i = fecha; i >= 0; i--) { if (t[i].S(")")) d++; else if (t[i].S("(") && --d == 0) return i; }
            return 0;
        }

        static string CriarTabela(List<Token> t, int a, int b, Traducao tr)
        {
            int i = a + 2;
            bool temp = t[i].Texto.StartsWith("#");
            string nome = NomeQualificado(t, ref i, tr, out _);
            var o = new StringBuilder("CREATE " + (temp ? "TEMP " : "") + "TABLE " + nome + " (");
            int f = Fecha(t, i);
            var defs = Partes(t, i + 1, f);
            var itens = new List<string>();
            foreach (var (s, e) in defs)
            {
                string m = t[s].Min;
                // An inline INDEX in CREATE TABLE is dropped, so no index is made, whereas SQL
                // Server creates it with the table.
                if (m == "index") continue;
                var sb = new StringBuilder();
                if (t[s].Tipo == TipoToken.Palavra && (m == "constraint" || m == "primary" || m == "unique" || m == "foreign" || m == "check")) Emitir(t, s, e, sb, tr);
                else Coluna(t, s, e, sb, tr);
                itens.Add(sb.ToString());
            }
            o.Append(string.Join(", ", itens)).Append(')');
            return o.ToString();
        }

        /// <summary>A column definition: name, type, then IDENTITY, NULL/NOT NULL, DEFAULT, constraints.</summary>
        static void Coluna(List<Token> t, int s, int e, StringBuilder o, Traducao tr, bool soTipo = false)
        {
            o.Append(Aspas(t[s].Texto)).Append(' '); // a new column is named as written
            int i = s + 1;
            o.Append(Tipo(t, ref i, out _));
            int ini = i;
            for (; i < e; i++)
            {
                // IDENTITY becomes an identity column whose seed and increment are skipped.
                // ROWGUIDCOL, COLLATE with its name and SPARSE are dropped. In SQL Server these
                // start and step the identity as given, mark the row GUID column, set the column's
                // collation and make the column sparse.
                if (t[i].E("identity") || t[i].E("rowguidcol") || t[i].E("collate") || t[i].E("sparse"))
                {
                    if (i > ini) { o.Append(' '); Emitir(t, ini, i, o, tr); }
                    if (t[i].E("identity")) o.Append(" GENERATED BY DEFAULT AS IDENTITY");
                    if (t[i].E("collate")) i++;
                    if (i + 1 < e && t[i + 1].S("(")) i = Fecha(t, i + 1);
                    ini = i + 1;
                }
            }
            if (e > ini) { o.Append(' '); Emitir(t, ini, e, o, tr); }
        }

        static string AlterarTabela(List<Token> t, int a, int b, Traducao tr)
        {
            int i = a + 2;
            string nome = NomeQualificado(t, ref i, tr, out _);
            var o = new StringBuilder("ALTER TABLE " + nome + " ");
            if (i < b && t[i].E("with") && i + 1 < b && (t[i + 1].E("check") || t[i + 1].E("nocheck"))) i += 2;
            if (i >= b) return null;
            string m = t[i].Min;
            // ALTER TABLE … NOCHECK, CHECK, ENABLE or DISABLE gives null and does nothing, whereas
            // SQL Server turns the named constraints or triggers off or on.
            if (m == "nocheck" || m == "check" || m == "enable" || m == "disable") return null;
            if (m == "add" && i + 1 < b && t[i + 1].Tipo != TipoToken.Simbolo && !new[] { "constraint", "primary", "foreign", "unique", "check" }.Contains(t[i + 1].Min))
            {
                var cols = Partes(t, i + 1, b).Select(p => { var sb = new StringBuilder("ADD COLUMN "); Coluna(t, p.Item1, p.Item2, sb, tr); return sb.ToString(); });
                return o.Append(string.Join(", ", cols)).ToString();
            }
            if (m == "alter" && i + 1 < b && t[i + 1].E("column"))
            {
                int j = i + 2;
                string col = Nome(t, j, tr); j++;
                string tipo = Tipo(t, ref j, out _);
                o.Append("ALTER COLUMN " + col + " TYPE " + tipo + " USING " + col + "::" + tipo);
                bool naoNulo = false, nulo = false;
                for (; j < b; j++) { if (t[j].E("not") && j + 1 < b && t[j + 1].E("null")) { naoNulo = true; j++; } else if (t[j].E("null")) nulo = true; }
                if (naoNulo) o.Append(", ALTER COLUMN " + col + " SET NOT NULL");
                else if (nulo) o.Append(", ALTER COLUMN " + col + " DROP NOT NULL");
                return o.ToString();
            }
            Emitir(t, i, b, o, tr);
            return o.ToString();
        }

        public static string NomeIndice(string tabela, string indice) => Aspas(tabela + "_" + indice);

        static string CriarIndice(List<Token> t, int a, int b, Traducao tr)
        {
            int i = a + 1;
            bool unico = false;
            for (; !t[i].E("index"); i++) if (t[i].E("unique")) unico = true;
            string indice = t[i + 1].Texto; i += 3; // INDEX name ON
            string tabela = NomeQualificado(t, ref i, tr, out string ultimo);
            string schema = tabela.Contains('.') ? tabela.Substring(0, tabela.LastIndexOf('.') + 1) : "";
            var o = new StringBuilder("CREATE " + (unico ? "UNIQUE " : "") + "INDEX " + NomeIndice(ultimo, indice) + " ON " + tabela + " ");
            int f = Fecha(t, i);
            Emitir(t, i, f + 1, o, tr);
            int ini = f + 1;
            for (i = f + 1; i < b; i++)
            {
                // WITH (…) index options and ON with a filegroup or partition scheme are dropped
                // from CREATE INDEX, whereas SQL Server applies them.
                if ((t[i].E("with") && i + 1 < b && t[i + 1].S("(")) || t[i].E("on"))
                {
                    if (i > ini) { o.Append(' '); Emitir(t, ini, i, o, tr); }
                    i = t[i].E("on") ? i + 1 : Fecha(t, i + 1);
                    ini = i + 1;
                }
                else if (t[i].S("(")) i = Fecha(t, i);
            }
            if (b > ini) { o.Append(' '); Emitir(t, ini, b, o, tr); }
            return o.ToString();
        }

        static string ApagarIndice(List<Token> t, int a, int b, Traducao tr)
        {
            int i = a + 2;
            var partes = new List<int>();
            while (i < b && t[i].Tipo != TipoToken.Simbolo && !t[i].E("on")) { partes.Add(i); i++; if (i < b && t[i].S(".")) i++; }
            string indice, tabelaSchema = "dbo";
            string tabela;
            if (i < b && t[i].E("on"))
            {
                indice = t[partes[0]].Texto; i++;
                var cols = new List<string>();
                while (i < b && t[i].Tipo != TipoToken.Simbolo) { cols.Add(t[i].Texto); i++; if (i < b && t[i].S(".")) i++; }
                tabela = cols[cols.Count - 1]; if (cols.Count > 1) tabelaSchema = cols[cols.Count - 2];
            }
            else
            {
                indice = t[partes[partes.Count - 1]].Texto; tabela = t[partes[partes.Count - 2]].Texto;
                if (partes.Count > 2) tabelaSchema = t[partes[partes.Count - 3]].Texto;
            }
            return "DROP INDEX " + (tabelaSchema.ToLowerInvariant() == "dbo" ? "dbo" : Aspas(tabelaSchema)) + "." + NomeIndice(tabela, indice);
        }

        // ---------------------------------------------------------------- expressions
        public static void Emitir(List<Token> t, int a, int b, StringBuilder o, Traducao tr)
        {
            var limites = new Dictionary<int, string>();
            int d = 0;
            for (int i = a; i < b; i++)
            {
                var k = t[i];
                Token ant = i > a ? t[i - 1] : null, prox = i + 1 < b ? t[i + 1] : null;
                if (o.Length > 0 && o[o.Length - 1] != ' ' && o[o.Length - 1] != '(' && !k.S(")") && !k.S(",") && !k.S(".") && !(ant != null && ant.S("."))) o.Append(' ');
                switch (k.Tipo)
                {
                    case TipoToken.Simbolo:
                        // A table hint in parentheses such as (NOLOCK) is dropped here, as is WITH
                        // (hint) further down. SQL Server uses such hints to change locking or the
                        // index chosen.
                        if (k.Texto == "(" && i + 2 < b && t[i + 1].Tipo == TipoToken.Palavra && Dicas.Contains(t[i + 1].Min) && t[i + 2].S(")") && ant != null && ant.Tipo != TipoToken.Simbolo)
                        { i += 2; if (o.Length > 0 && o[o.Length - 1] == ' ') o.Length--; break; }
                        if (k.Texto == "(") d++;
                        else if (k.Texto == ")") { if (limites.Remove(d, out var lim)) o.Append(" LIMIT " + lim); d--; }
                        if (k.Texto == "+" && ((ant != null && ant.Tipo == TipoToken.Texto) || (prox != null && prox.Tipo == TipoToken.Texto))) o.Append("||");
                        else if (k.Texto == "!<") o.Append(">=");
                        else if (k.Texto == "!>") o.Append("<=");
                        else o.Append(k.Texto);
                        break;
                    case TipoToken.Texto:
                        if (ant != null && ant.E("as")) o.Append(Aspas(k.Texto.Replace("''", "'")));
                        else o.Append('\'').Append(k.Texto).Append('\'');
                        break;
                    case TipoToken.Numero: o.Append(k.Texto.IndexOfAny(new[] { 'e', 'E' }) > 0 ? "CAST(" + k.Texto + " AS double precision)" : k.Texto); break;
                    case TipoToken.Binario: o.Append("decode('").Append(k.Texto).Append("', 'hex')"); break;
                    case TipoToken.Variavel: o.Append(Variavel(k.Texto, tr)); break;
                    case TipoToken.Nome: o.Append(Nome(t, i, tr)); break;
                    case TipoToken.Palavra:
                        string m = k.Min;
                        if (prox != null && prox.S("(") && !(ant != null && ant.S(".")) && Funcao(t, ref i, b, o, tr)) break;
                        if (m == "top" && ant != null && (ant.E("select") || ant.E("distinct")))
                        {
                            string lim;
                            if (prox.S("(")) { int f = Fecha(t, i + 1); var sb = new StringBuilder(); Emitir(t, i + 2, f, sb, tr); lim = sb.ToString(); i = f; }
                            else { lim = Variavel(prox.Texto, tr, prox.Tipo); i++; }
                            // TOP n PERCENT is taken as n rows and WITH TIES is dropped. SQL
                            // Server returns n percent of the rows and adds the rows tied with the
                            // last one.
                            if (i + 1 < b && t[i + 1].E("percent")) i++;
                            if (i + 2 < b && t[i + 1].E("with") && t[i + 2].E("ties")) i += 2;
                            limites[d] = lim;
                            if (o.Length > 0 && o[o.Length - 1] == ' ') o.Length--;
                            break;
                        }
                        if ((m == "cross" || m == "outer") && prox != null && prox.E("apply"))
                        {
                            o.Append(m == "cross" ? "CROSS JOIN LATERAL" : "LEFT JOIN LATERAL");
                            int ini = i + 2, fim = ini;
                            if (fim < b && t[fim].S("(")) fim = Fecha(t, fim) + 1; else { while (fim < b && (t[fim].Tipo != TipoToken.Simbolo || t[fim].S("."))) fim++; if (fim < b && t[fim].S("(")) fim = Fecha(t, fim) + 1; }
                            if (fim < b && t[fim].E("as")) fim++;
                            if (fim < b && (t[fim].Tipo == TipoToken.Nome || (t[fim].Tipo == TipoToken.Palavra && !Reservadas.Contains(t[fim].Min)))) fim++;
                            o.Append(' '); Emitir(t, ini, fim, o, tr);
                            if (m == "outer") o.Append(" ON TRUE");
                            i = fim - 1; break;
                        }
                        if (m == "with" && prox != null && prox.S("(") && i + 2 < b && Dicas.Contains(t[i + 2].Min)) { i = Fecha(t, i + 1); if (o.Length > 0 && o[o.Length - 1] == ' ') o.Length--; break; }
                        if (m == "clustered" || m == "nonclustered") { if (o.Length > 0 && o[o.Length - 1] == ' ') o.Length--; break; }
                        // COLLATE and its collation name are dropped, so the expression keeps its
                        // own collation, whereas SQL Server applies the named one.
                        if (m == "collate") { i++; if (o.Length > 0 && o[o.Length - 1] == ' ') o.Length--; break; }
                        // LIKE always becomes the case-insensitive ILIKE, whereas in SQL Server
                        // LIKE follows the collation, which may be case-sensitive.
                        if (m == "like") { o.Append("ILIKE"); break; }
                        if (m == "into" && prox != null && prox.Texto.StartsWith("#") && !(ant != null && ant.E("insert"))) { o.Append("INTO TEMP"); break; }
                        if (m == "current_timestamp") { o.Append("LOCALTIMESTAMP"); break; }
                        if (m == "insert") { o.Append("INSERT"); if (prox != null && !prox.E("into")) o.Append(" INTO"); break; }
                        if (m == "delete" && !(ant != null && ant.E("on"))) { o.Append("DELETE"); if (prox != null && !prox.E("from")) o.Append(" FROM"); break; }
                        if (m == "as" && prox != null && prox.Tipo == TipoToken.Palavra && !Reservadas.Contains(prox.Min)) { o.Append("AS ").Append(Aspas(prox.Texto)); i++; break; }
                        if (Reservadas.Contains(m)) { o.Append(k.Texto.ToUpperInvariant()); break; }
                        o.Append(Nome(t, i, tr));
                        break;
                }
            }
            foreach (var lim in limites.Values) o.Append(" LIMIT " + lim);
        }

        static string Variavel(string nome, Traducao tr, TipoToken tipo = TipoToken.Variavel)
        {
            if (tipo != TipoToken.Variavel) return nome;
            switch (nome.ToLowerInvariant())
            {
                case "@@version": return "'Microsoft SQL Server 2012 (SP4) - 11.0.7001.0 (X64) (stand-in on PostgreSQL)'";
                case "@@spid": return "pg_backend_pid()";
                // @@SERVERNAME is a fixed address here, whereas SQL Server gives the server's
                // name.
                case "@@servername": return "'127.0.0.1'";
                // @@ERROR and @@FETCH_STATUS are always 0 here. SQL Server gives the last
                // statement's error number for @@ERROR and a nonzero status after a FETCH that
                // finds no row.
                case "@@error": case "@@fetch_status": return "0";
                case "@@language": return "'us_english'";
                // @@OPTIONS is always 0, whereas SQL Server gives a bitmask of the session's SET
                // options.
                case "@@options": return "0";
                case "@@identity": return "CAST(" + tr.Parametro("@@identity") + " AS numeric(38,0))";
            }
            return tr.Parametro(nome);
        }

        static string Arg(List<Token> t, (int, int) p, Traducao tr)
        {
            var sb = new StringBuilder(); Emitir(t, p.Item1, p.Item2, sb, tr); return sb.ToString();
        }

        static readonly Dictionary<string, string> Unidades = new Dictionary<string, string>
        {
            ["year"] = "year", ["yy"] = "year", ["yyyy"] = "year", ["quarter"] = "quarter", ["qq"] = "quarter", ["q"] = "quarter",
            ["month"] = "month", ["mm"] = "month", ["m"] = "month", ["dayofyear"] = "doy", ["dy"] = "doy", ["y"] = "doy",
            ["day"] = "day", ["dd"] = "day", ["d"] = "day", ["week"] = "week", ["wk"] = "week", ["ww"] = "week",
            ["weekday"] = "dow", ["dw"] = "dow", ["w"] = "dow", ["hour"] = "hour", ["hh"] = "hour", ["minute"] = "minute", ["mi"] = "minute", ["n"] = "minute",
            ["second"] = "second", ["ss"] = "second", ["s"] = "second", ["millisecond"] = "millisecond", ["ms"] = "millisecond",
        };

        static string Unidade(Token k)
        {
            string u = k.Tipo == TipoToken.Texto ? k.Texto.ToLowerInvariant() : k.Min;
            if (!Unidades.TryGetValue(u, out var r)) throw new TdsErro(155, "'" + u + "' is not a recognized datepart option.");
            return r;
        }

        /// <summary>T-SQL functions that PostgreSQL lacks or spells otherwise. False: leave the call as it is.</summary>
        static bool Funcao(List<Token> t, ref int i, int b, StringBuilder o, Traducao tr)
        {
            string m = t[i].Min;
            int f = Fecha(t, i + 1);
            var p = Partes(t, i + 2, f);
            string A(int n) => Arg(t, p[n], tr);
            string r;
            switch (m)
            {
                case "isnull": r = "COALESCE(" + A(0) + ", " + A(1) + ")"; break;
                case "len": r = "char_length(rtrim(CAST(" + A(0) + " AS text)))"; break;
                case "datalength": r = "octet_length(" + A(0) + ")"; break;
                case "charindex":
                    r = p.Count < 3 ? "strpos(" + A(1) + ", " + A(0) + ")"
                        : "(CASE WHEN strpos(substr(" + A(1) + ", " + A(2) + "), " + A(0) + ") = 0 THEN 0 ELSE strpos(substr(" + A(1) + ", " + A(2) + "), " + A(0) + ") + " + A(2) + " - 1 END)";
                    break;
                case "getdate": case "sysdatetime": r = "LOCALTIMESTAMP"; break;
                case "getutcdate": case "sysutcdatetime": r = "(now() AT TIME ZONE 'utc')"; break;
                case "sysdatetimeoffset": r = "now()"; break;
                case "newid": case "newsequentialid": r = "gen_random_uuid()"; break;
                // SCOPE_IDENTITY and IDENT_CURRENT both give the value bound for @@identity, and
                // IDENT_CURRENT's table argument is ignored. SQL Server's IDENT_CURRENT gives the
                // last identity value of that table from any session.
                case "scope_identity": case "ident_current": r = "CAST(" + tr.Parametro("@@identity") + " AS numeric(38,0))"; break;
                // DB_ID is always 5 and ignores its argument, whereas SQL Server gives the id of
                // the current or named database, or NULL for an unknown name.
                case "db_id": r = "5"; break;
                case "error_message": case "error_number": r = tr.Parametro("@@" + m); break;
                // ERROR_SEVERITY is always 16, ERROR_STATE and ERROR_LINE are always 1, and
                // ERROR_PROCEDURE is always NULL. SQL Server reports the caught error's values,
                // and NULL outside a CATCH block.
                case "error_severity": r = "16"; break;
                case "error_state": case "error_line": r = "1"; break;
                case "error_procedure": r = "NULL"; break;
                // XACT_STATE gives whatever is bound for @@trancount, whereas SQL Server's
                // XACT_STATE gives only 1, 0 or -1, with -1 for an uncommittable transaction.
                case "xact_state": r = tr.Parametro("@@trancount"); break;
                case "db_name": r = "'" + NomeBanco.Replace("'", "''") + "'"; break;
                // These always give 'dbo' and ignore any argument. In SQL Server, SUSER_SNAME
                // gives a login name, USER_NAME a database user and SCHEMA_NAME the name of the
                // given schema id.
                case "suser_sname": case "user_name": case "schema_name": case "current_user": r = "'dbo'"; break;
                // HAS_PERMS_BY_NAME is always 1, whereas SQL Server checks the permission and
                // gives 0, 1 or NULL.
                case "has_perms_by_name": r = "1"; break;
                case "serverproperty":
                    switch (t[p[0].Item1].Texto.ToLowerInvariant())
                    {
                        case "engineedition": r = "3"; break;
                        case "productversion": r = "'11.0.7001.0'"; break;
                        case "productlevel": r = "'SP4'"; break;
                        case "edition": r = "'Enterprise Edition (64-bit)'"; break;
                        // A property not listed gives NULL, whereas SQL Server gives the value of
                        // any property it knows.
                        default: r = "NULL"; break;
                    }
                    break;
                case "object_id": r = ObjetoId(t, p, tr); break;
                case "count":
                    {
                        // COUNT(...) OVER (...): the window goes inside the cast
                        r = "count(" + (p.Count == 0 ? "*" : Arg(t, (p[0].Item1, f), tr)) + ")";
                        if (f + 2 < b && t[f + 1].E("over") && t[f + 2].S("(")) { int g = Fecha(t, f + 2); r += " " + Arg(t, (f + 1, g + 1), tr); f = g; }
                        r = "CAST(" + r + " AS int)";
                        break;
                    }
                case "count_big": r = "count(" + Arg(t, (i + 2, f), tr) + ")"; break;
                case "sum": r = "t_sum(" + Arg(t, (i + 2, f), tr) + ")"; break;
                case "stuff": r = "overlay(" + A(0) + " placing " + A(3) + " from " + A(1) + " for " + A(2) + ")"; break;
                case "format":
                    {
                        var f0 = t[p[1].Item1];
                        // FORMAT handles only date and time patterns and throws otherwise, whereas
                        // SQL Server's FORMAT also takes numeric format strings such as N2 or C.
                        if (p.Count < 2 || f0.Tipo != TipoToken.Texto || f0.Texto.IndexOfAny(new[] { 'd', 'M', 'y', 'H', 'h', 'm', 's' }) < 0 || f0.Texto.Length < 2 || char.IsUpper(f0.Texto[0]) && char.IsDigit(f0.Texto[^1]))
                            throw new TdsErro(50000, "FORMAT with this pattern is not supported by the stand-in.");
                        string fmt = f0.Texto.Replace("yyyy", "YYYY").Replace("yy", "YY").Replace("dd", "DD").Replace("HH", "HH24").Replace("hh", "HH12").Replace("mm", "MI").Replace("ss", "SS").Replace("fff", "MS");
                        r = "to_char(" + A(0) + ", '" + fmt + "')";
                        break;
                    }
                case "iif": r = "(CASE WHEN " + A(0) + " THEN " + A(1) + " ELSE " + A(2) + " END)"; break;
                case "space": r = "repeat(' ', " + A(0) + ")"; break;
                case "replicate": r = "repeat(" + A(0) + ", " + A(1) + ")"; break;
                case "char": case "nchar": r = "chr(" + A(0) + ")"; break;
                case "unicode": r = "ascii(" + A(0) + ")"; break;
                case "square": r = "power(" + A(0) + ", 2)"; break;
                // RAND ignores a seed argument, whereas in SQL Server RAND(seed) gives a
                // repeatable value.
                case "rand": r = "random()"; break;
                case "datefromparts": r = "make_date(" + A(0) + ", " + A(1) + ", " + A(2) + ")"; break;
                case "eomonth": r = "CAST(date_trunc('month', " + A(0) + ") + interval '1 month' - interval '1 day' AS date)"; break;
                case "year": case "month": case "day": r = "CAST(EXTRACT(" + m + " FROM CAST(" + A(0) + " AS timestamp)) AS int)"; break;
                case "datepart":
                    {
                        string u = Unidade(t[p[0].Item1]), x = "CAST(" + A(1) + " AS timestamp)";
                        r = u == "dow" ? "CAST(EXTRACT(dow FROM " + x + ") + 1 AS int)"
                          : u == "millisecond" ? "CAST(EXTRACT(milliseconds FROM " + x + ") AS int) % 1000"
                          : "CAST(EXTRACT(" + u + " FROM " + x + ") AS int)";
                        break;
                    }
                case "dateadd":
                    {
                        string u = Unidade(t[p[0].Item1]);
                        string iv = u == "quarter" ? "3 month" : u == "week" ? "7 day" : u == "doy" || u == "dow" ? "1 day" : "1 " + u;
                        r = "(CAST(" + A(2) + " AS timestamp) + (" + A(1) + ") * INTERVAL '" + iv + "')";
                        break;
                    }
                case "datediff": case "datediff_big":
                    {
                        string u = Unidade(t[p[0].Item1]), x = "CAST(" + A(1) + " AS timestamp)", y = "CAST(" + A(2) + " AS timestamp)";
                        string ano = "(EXTRACT(year FROM " + y + ") - EXTRACT(year FROM " + x + "))";
                        string seg(string unid, int div) => "floor(EXTRACT(epoch FROM (date_trunc('" + unid + "', " + y + ") - date_trunc('" + unid + "', " + x + "))) / " + div + ")";
                        switch (u)
                        {
                            case "year": r = ano; break;
                            case "quarter": r = "(" + ano + " * 4 + EXTRACT(quarter FROM " + y + ") - EXTRACT(quarter FROM " + x + "))"; break;
                            case "month": r = "(" + ano + " * 12 + EXTRACT(month FROM " + y + ") - EXTRACT(month FROM " + x + "))"; break;
                            case "week": r = "floor((CAST(" + y + " AS date) - EXTRACT(dow FROM " + y + ")::int - (CAST(" + x + " AS date) - EXTRACT(dow FROM " + x + ")::int)) / 7)"; break;
                            case "hour": r = seg("hour", 3600); break;
                            case "minute": r = seg("minute", 60); break;
                            case "second": r = seg("second", 1); break;
                            case "millisecond": r = "floor(EXTRACT(epoch FROM (" + y + " - " + x + ")) * 1000)"; break;
                            default: r = "(CAST(" + y + " AS date) - CAST(" + x + " AS date))"; break;
                        }
                        r = "CAST(" + r + " AS " + (m == "datediff" ? "int" : "bigint") + ")";
                        break;
                    }
                case "cast": case "try_cast":
                    {
                        int asI = -1, d = 0;
                        for (int j = i + 2; j < f; j++) { if (t[j].S("(")) d++; else if (t[j].S(")")) d--; else if (d == 0 && t[j].E("as")) asI = j; }
                        int k = asI + 1;
                        string tipo = Tipo(t, ref k, out _);
                        r = Converte(m == "try_cast", Arg(t, (i + 2, asI), tr), tipo);
                        break;
                    }
                case "convert": case "try_convert":
                    {
                        int k = p[0].Item1;
                        string tipo = Tipo(t, ref k, out string baseSql);
                        string estilo = p.Count > 2 ? t[p[2].Item1].Texto : null;
                        // CONVERT styles not listed here are ignored and the value is cast
                        // plainly, whereas SQL Server applies every style it defines.
                        string fmt = estilo switch { "103" => "DD/MM/YYYY", "104" => "DD.MM.YYYY", "101" => "MM/DD/YYYY", "102" => "YYYY.MM.DD", "112" => "YYYYMMDD", "108" => "HH24:MI:SS", "23" => "YYYY-MM-DD", "120" => "YYYY-MM-DD HH24:MI:SS", "121" => "YYYY-MM-DD HH24:MI:SS.MS", "126" => "YYYY-MM-DD\"T\"HH24:MI:SS.MS", _ => null };
                        bool texto = tipo == "text" || tipo.StartsWith("varchar") || tipo.StartsWith("char");
                        if (fmt != null && texto) r = "CAST(to_char(" + A(1) + ", '" + fmt + "') AS " + tipo + ")";
                        else if (fmt != null && (tipo == "timestamp" || tipo == "t_datetime" || tipo == "date") && estilo != "121" && estilo != "120" && estilo != "23" && estilo != "126")
                            r = "CAST(CASE WHEN trim(" + A(1) + ") = '' THEN timestamp '1900-01-01' ELSE to_timestamp(" + A(1) + ", '" + fmt + "') END AS " + tipo + ")";
                        else r = Converte(m == "try_convert", A(1), tipo);
                        break;
                    }
                default: return false;
            }
            o.Append(r);
            i = f;
            return true;
        }

        /// <summary>CAST(x AS tipo); TRY_CAST/TRY_CONVERT: NULL where the conversion fails (public.t_try_cast, Programa.Preparar);
        /// a blank string to a date type is 1900-01-01 (public.t_data_vazia).</summary>
        static string Converte(bool tenta, string x, string tipo)
        {
            if (tipo == "timestamp" || tipo == "t_datetime" || tipo == "date") x = "public.t_data_vazia(" + x + ")";
            return tenta ? "CAST(public.t_try_cast(" + x + ", CAST(NULL AS " + tipo + ")) AS " + tipo + ")" : "CAST(" + x + " AS " + tipo + ")";
        }

        /// <summary>OBJECT_ID(N'[dbo].[X]' [, N'type']): the relation's oid, or a constraint's oid for F/PK/D/UQ/C.</summary>
        static string ObjetoId(List<Token> t, List<(int, int)> p, Traducao tr)
        {
            var nome = t[p[0].Item1];
            if (nome.Tipo != TipoToken.Texto) return "CAST(CAST(to_regclass(" + Arg(t, p[0], tr) + ") AS oid) AS int)";
            var partes = Ler(nome.Texto.Replace("''", "'")).Where(x => !x.S(".")).ToList();
            string tipo = p.Count > 1 ? t[p[1].Item1].Texto.Trim().ToUpperInvariant() : "U";
            string ultimo = partes[partes.Count - 1].Texto;
            if (tipo == "F" || tipo == "PK" || tipo == "D" || tipo == "UQ" || tipo == "C")
                return "(SELECT CAST(c.oid AS int) FROM pg_constraint c WHERE c.conname = " + Literal(Curto(ultimo)) + " LIMIT 1)";
            string schema = partes.Count > 1 ? partes[partes.Count - 2].Texto : "dbo";
            string q = ultimo.StartsWith("#") ? Aspas(ultimo) : (schema.ToLowerInvariant() == "dbo" ? "dbo" : Aspas(schema)) + "." + Aspas(ultimo);
            return "CAST(CAST(to_regclass(" + Literal(q) + ") AS oid) AS int)";
        }

        static string Literal(string s) => "'" + s.Replace("'", "''") + "'";
    }
}
