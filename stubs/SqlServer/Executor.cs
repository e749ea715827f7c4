// Stand-in for SQL Server (see Programa.cs): runs a T-SQL batch, an sp_executesql call or a stored
// procedure on one PostgreSQL connection. Splits the batch into statements, keeps the @variables,
// @@ROWCOUNT and SCOPE_IDENTITY() of the session, runs IF/ELSE, BEGIN..END, DECLARE, SET @v, EXEC,
// RETURN itself and hands every other statement, translated, to PostgreSQL with the variables as
// parameters; loads SqlBulkCopy's rows into the table of its INSERT BULK. What it produces (result
// tables and row counts) is collected in Eventos for the TDS side.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
    public sealed class TdsErro : Exception
    {
        public int Numero;
        public TdsErro(int numero, string mensagem) : base(mensagem) { Numero = numero; }
    }

    public sealed class Valor
    {
        public object Dado;
        public NpgsqlDbType? Tipo;

        public static Valor De(object o)
        {
            switch (o)
            {
                case null: case DBNull _: return new Valor();
                case bool b: return new Valor { Dado = (short)(b ? 1 : 0), Tipo = NpgsqlDbType.Smallint };
                case byte b: return new Valor { Dado = (short)b, Tipo = NpgsqlDbType.Smallint };
                case short s: return new Valor { Dado = s, Tipo = NpgsqlDbType.Smallint };
                case int n: return new Valor { Dado = n, Tipo = NpgsqlDbType.Integer };
                case long n: return new Valor { Dado = n, Tipo = NpgsqlDbType.Bigint };
                case decimal n: return new Valor { Dado = n, Tipo = NpgsqlDbType.Numeric };
                case double n: return new Valor { Dado = n, Tipo = NpgsqlDbType.Double };
                case float n: return new Valor { Dado = n, Tipo = NpgsqlDbType.Real };
                case DateTime d: return new Valor { Dado = DateTime.SpecifyKind(d, DateTimeKind.Unspecified), Tipo = NpgsqlDbType.Timestamp };
                case DateOnly d: return new Valor { Dado = d.ToDateTime(TimeOnly.MinValue), Tipo = NpgsqlDbType.Date };
                case TimeOnly d: return new Valor { Dado = d.ToTimeSpan(), Tipo = NpgsqlDbType.Time };
                case DateTimeOffset d: return new Valor { Dado = d.UtcDateTime, Tipo = NpgsqlDbType.TimestampTz };
                case TimeSpan ts: return new Valor { Dado = ts, Tipo = NpgsqlDbType.Time };
                case Guid g: return new Valor { Dado = g, Tipo = NpgsqlDbType.Uuid };
                case byte[] by: return new Valor { Dado = by, Tipo = NpgsqlDbType.Bytea };
                default: return new Valor { Dado = Convert.ToString(o, CultureInfo.InvariantCulture), Tipo = NpgsqlDbType.Text };
            }
        }

        /// <summary>The value converted to a declared T-SQL type, as SQL Server converts a parameter.</summary>
        public Valor Como(string tipoSql)
        {
            if (tipoSql == null) return this;
            var c = CultureInfo.InvariantCulture;
            object d = Dado;
            switch (tipoSql)
            {
                // A string other than "0" or "false" (in any case) becomes 1 here, so 'abc' gives
                // 1; SQL Server converts only 'TRUE', 'FALSE' and numeric strings to bit and
                // raises a conversion error for other text.
                case "bit": return d == null ? new Valor { Tipo = NpgsqlDbType.Smallint } : De(d is string s0 ? (s0.Equals("true", StringComparison.OrdinalIgnoreCase) || (s0 != "0" && !s0.Equals("false", StringComparison.OrdinalIgnoreCase))) : Convert.ToDecimal(d, c) != 0);
                // tinyint is kept as smallint with no range check, so -5 passes here; SQL Server
                // raises an arithmetic overflow for a tinyint value outside 0 to 255.
                case "tinyint": case "smallint": return d == null ? new Valor { Tipo = NpgsqlDbType.Smallint } : De(Convert.ToInt16(d, c));
                case "int": case "integer": return d == null ? new Valor { Tipo = NpgsqlDbType.Integer } : De(Convert.ToInt32(d, c));
                case "bigint": return d == null ? new Valor { Tipo = NpgsqlDbType.Bigint } : De(Convert.ToInt64(d, c));
                // No precision or scale is applied here, so 1.23456 given for a decimal(5,2) stays
                // 1.23456; SQL Server rounds it to 1.23.
                case "decimal": case "numeric": case "money": case "smallmoney": return d == null ? new Valor { Tipo = NpgsqlDbType.Numeric } : De(Convert.ToDecimal(d, c));
                case "float": case "real": return d == null ? new Valor { Tipo = NpgsqlDbType.Double } : De(Convert.ToDouble(d, c));
                case "datetime": case "datetime2": case "smalldatetime": case "date":
                    return d == null ? new Valor { Tipo = tipoSql == "date" ? NpgsqlDbType.Date : NpgsqlDbType.Timestamp }
                        : d is DateTime dt ? new Valor { Dado = tipoSql == "date" ? dt.Date : dt, Tipo = tipoSql == "date" ? NpgsqlDbType.Date : NpgsqlDbType.Timestamp }
                        : De(Convert.ToString(d, c).Trim() == "" ? new DateTime(1900, 1, 1) : DateTime.Parse(Convert.ToString(d, c), c));
                case "uniqueidentifier": return d == null ? new Valor { Tipo = NpgsqlDbType.Uuid } : De(d is Guid ? d : Guid.Parse(Convert.ToString(d, c)));
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": case "sysname": case "xml":
                    // No declared length is applied here, so a value longer than an nvarchar(n)
                    // keeps every character; SQL Server truncates a string assigned to a variable
                    // or parameter to its declared length.
                    return d == null ? new Valor { Tipo = NpgsqlDbType.Text } : new Valor { Dado = d is DateTime x ? x.ToString("yyyy-MM-dd HH:mm:ss.fff", c) : Convert.ToString(d, c), Tipo = NpgsqlDbType.Text };
                case "varbinary": case "binary": case "image": return d == null ? new Valor { Tipo = NpgsqlDbType.Bytea } : this;
                default: return this;
            }
        }
    }

    public sealed class Coluna { public string Nome; public Type Clr; public string TipoPg; }
    public sealed class Resultado { public List<Coluna> Colunas = new List<Coluna>(); public List<object[]> Linhas = new List<object[]>(); }
    /// <summary>End of a statement: rows affected (Conta false: no count) and the TDS command code.</summary>
    public sealed class Feito { public long Linhas; public bool Conta; public ushort Comando; }

    public sealed class Executor
    {
        readonly NpgsqlConnection con;
        public NpgsqlTransaction Tx;
        public readonly List<object> Eventos = new List<object>();
        long linhas;
        Exception erroAtual;
        Valor identidade = new Valor();
        bool somenteFormato;
        string cargaTabela;
        sealed class Retorno : Exception { }
        sealed class Quebra : Exception { public bool Continuar; }

        static readonly ConcurrentDictionary<string, string> Identidades = new ConcurrentDictionary<string, string>();
        static volatile bool catalogoVelho = true;
        static volatile Dictionary<string, string> catalogo;
        static volatile Dictionary<string, Dictionary<string, string>> colunasDbo;
        Dictionary<string, string> temporarias;
        Dictionary<string, Dictionary<string, string>> colunasTemporarias;
        int mudancasTemporarias;

        static readonly HashSet<string> Inicios = new HashSet<string>("select insert update delete set exec execute return print declare if begin create alter drop raiserror throw truncate while break continue commit rollback merge use go save with".Split(' '));

        /// <summary>Setting Registro: print every translated statement.</summary>
        public static bool Registro;

        /// <summary>A pooled client connection reused (RESETCONNECTION): its transaction and #temp tables go.</summary>
        public void Reiniciar()
        {
            if (Tx != null) { Tx.Rollback(); Tx.Dispose(); Tx = null; }
            somenteFormato = false;
            cargaTabela = null;
            temporarias = null;
            using var cmd = new NpgsqlCommand("DISCARD TEMP", con);
            cmd.ExecuteNonQuery();
        }

        public static void CatalogoMudou() { catalogoVelho = true; Identidades.Clear(); }

        public Executor(NpgsqlConnection con)
        {
            this.con = con;
            Tradutor.Catalogo = AtualizarCatalogo;
            Tradutor.Colunas = ColunasDe;
            Tradutor.Temporaria = n => LerTemporarias().TryGetValue(n, out var r) ? r : null;
        }

        Dictionary<string, Valor> NovasVariaveis() => new Dictionary<string, Valor>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A batch, or the statement of sp_executesql with its declared parameters and values.</summary>
        public void Lote(string sql, string declaracoes, List<(string Nome, Valor Valor)> parametros)
        {
            var v = NovasVariaveis();
            var decl = declaracoes == null ? new List<ParametroDeclarado>() : Procedimentos.Declaracoes(Tradutor.Ler(declaracoes), 0, Tradutor.Ler(declaracoes).Count);
            for (int i = 0; i < (parametros?.Count ?? 0); i++)
            {
                var (nome, valor) = parametros[i];
                var d = nome != null ? decl.FirstOrDefault(x => string.Equals(x.Nome, nome, StringComparison.OrdinalIgnoreCase)) : (i < decl.Count ? decl[i] : null);
                v[nome ?? d?.Nome ?? "@" + i] = d != null ? valor.Como(d.TipoSql) : valor;
            }
            foreach (var d in decl) if (!v.ContainsKey(d.Nome)) v[d.Nome] = new Valor().Como(d.TipoSql);
            Rodar(Tradutor.Ler(sql), v);
        }

        /// <summary>A stored procedure called by name, with named or positional arguments.</summary>
        public void Chamar(string nome, List<(string Nome, Valor Valor)> args)
        {
            string simples = Procedimentos.NomeSimples(nome);
            if (simples.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string sql = args.Count > 0 ? Convert.ToString(args[0].Valor.Dado) : "";
                string decl = args.Count > 1 && args[1].Valor.Dado is string s ? s : null;
                NoEscopo(() => Lote(sql, decl, args.Skip(2).ToList()));
                return;
            }
            if (simples.StartsWith("sp_tablecollations", StringComparison.OrdinalIgnoreCase))
            {
                Colacoes(args.Count > 0 ? Convert.ToString(args[0].Valor.Dado) : "");
                return;
            }
            if (!Procedimentos.Todos.TryGetValue(simples, out var p))
                throw new TdsErro(2812, "Could not find stored procedure '" + nome + "'.");
            var v = NovasVariaveis();
            int pos = 0;
            foreach (var d in p.Parametros)
            {
                int i = args.FindIndex(a => a.Nome != null && string.Equals(a.Nome, d.Nome, StringComparison.OrdinalIgnoreCase));
                Valor valor;
                if (i >= 0) valor = args[i].Valor;
                else if (pos < args.Count && args[pos].Nome == null) valor = args[pos++].Valor;
                else if (d.Padrao != null) valor = Avaliar(d.Padrao, 0, d.Padrao.Count, NovasVariaveis());
                else throw new TdsErro(201, "Procedure or function '" + p.Nome + "' expects parameter '" + d.Nome + "', which was not supplied.");
                v[d.Nome] = valor.Como(d.TipoSql);
            }
            NoEscopo(() => Rodar(p.Corpo, v));
        }

        /// <summary>A procedure's or sp_executesql's run: the #temp tables it creates are dropped when it ends, as in
        /// SQL Server (those that were there before it stay).</summary>
        void NoEscopo(Action corpo)
        {
            var antes = new HashSet<string>(LerTemporarias().Values);
            int versao = mudancasTemporarias;
            try { corpo(); }
            catch { try { Soltar(antes, versao); } catch (Exception) { } throw; }
            Soltar(antes, versao);
        }

        void Soltar(HashSet<string> antes, int versao)
        {
            if (versao == mudancasTemporarias) return;
            temporarias = null;
            var novas = LerTemporarias().Values.Where(n => !antes.Contains(n)).ToList();
            foreach (var n in novas)
            {
                using var cmd = new NpgsqlCommand("DROP TABLE IF EXISTS " + Tradutor.Aspas(n), con, Tx);
                SalvarE(() => cmd.ExecuteNonQuery());
            }
            if (novas.Count > 0) { temporarias = null; mudancasTemporarias++; }
        }

        /// <summary>sp_tablecollations_100 N'schema.table' (SqlBulkCopy asks it before loading): one row per column
        /// in column order, with the collation of the text columns.</summary>
        void Colacoes(string objeto)
        {
            var partes = Tradutor.Ler(objeto).Where(k => !k.S(".")).ToList();
            string tabela = partes.Count == 0 ? "" : partes[partes.Count - 1].Texto;
            var catalogo = AtualizarCatalogo();
            if (!tabela.StartsWith("#") && (catalogo.TryGetValue(tabela, out var real) || catalogo.TryGetValue(tabela.ToLowerInvariant(), out real))) tabela = real;
            var tr = new Traducao();
            // Every text column reports the same fixed collation here, whatever it was created
            // with, and other columns report none; SQL Server returns each column's own collation.
            string sql = "SELECT CAST(a.attnum AS int) AS colid, CAST(a.attname AS text) AS name, " +
                "CASE WHEN y.typcategory = 'S' THEN decode('0904d00034', 'hex') END AS tds_collation_100, " +
                "CASE WHEN y.typcategory = 'S' THEN 'SQL_Latin1_General_CP1_CI_AS' END AS collation_100 " +
                "FROM pg_attribute a JOIN pg_type y ON y.oid = a.atttypid WHERE a.attrelid = to_regclass(" + tr.Parametro("@tabela") + ") AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum";
            var v = NovasVariaveis();
            v["@tabela"] = Valor.De(tabela.StartsWith("#") ? Tradutor.Aspas(tabela) : "dbo." + Tradutor.Aspas(tabela));
            using var cmd = Comando(sql, tr, v);
            var res = SalvarE(() => { using var r = cmd.ExecuteReader(); return Ler(r); });
            Eventos.Add(res);
            Eventos.Add(new Feito { Linhas = res.Linhas.Count, Conta = true, Comando = 0xC1 });
        }

        /// <summary>The rows of a BULK_LOAD into the table that the INSERT BULK statement before it named:
        /// all of them or none, each value as a parameter.</summary>
        public void Carga(string[] colunas, List<Valor[]> linhas)
        {
            if (cargaTabela == null) throw new TdsErro(4804, "Bulk load data came without an INSERT BULK statement before it.");
            string tabela = cargaTabela;
            cargaTabela = null;
            var sql = Tradutor.Ler("INSERT INTO " + tabela + " (" + string.Join(", ", colunas.Select(c => "[" + c.Replace("]", "]]") + "]")) +
                ") VALUES (" + string.Join(", ", colunas.Select((c, i) => "@c" + i)) + ")");
            var propria = Tx == null ? con.BeginTransaction() : null;
            if (propria != null) Tx = propria;
            try
            {
                var v = NovasVariaveis();
                foreach (var linha in linhas)
                {
                    for (int i = 0; i < colunas.Length; i++) v["@c" + i] = linha[i];
                    Sql(sql, 0, sql.Count, v);
                }
                propria?.Commit();
            }
            catch { propria?.Rollback(); throw; }
            finally { if (propria != null) { Tx = null; propria.Dispose(); } }
            Eventos.Clear();
            this.linhas = linhas.Count;
            Eventos.Add(new Feito { Linhas = linhas.Count, Conta = true, Comando = 0 });
        }

        void Rodar(List<Token> t, Dictionary<string, Valor> v)
        {
            try { Bloco(t, 0, t.Count, v); } catch (Retorno) { }
        }

        void Bloco(List<Token> t, int a, int b, Dictionary<string, Valor> v)
        {
            int i = a;
            while (i < b)
            {
                if (t[i].S(";")) { i++; continue; }
                i = Comando(t, i, b, v);
            }
        }

        // ---------------------------------------------------------------- statement bounds
        bool EBegin(List<Token> t, int i, int b) => t[i].E("begin") && !(i + 1 < b && (t[i + 1].E("tran") || t[i + 1].E("transaction") || t[i + 1].E("distributed")));

        int FimBloco(List<Token> t, int i, int b)
        {
            int n = 0;
            for (int j = i; j < b; j++)
            {
                if (EBegin(t, j, b) || t[j].E("case")) n++;
                else if (t[j].E("end") && --n == 0) return j;
            }
            throw new TdsErro(102, "Incorrect syntax: BEGIN without END.");
        }

        int FimCondicao(List<Token> t, int i, int b)
        {
            int d = 0;
            for (int j = i; j < b; j++)
            {
                if (t[j].S("(")) d++; else if (t[j].S(")")) d--;
                else if (d == 0 && t[j].Tipo == TipoToken.Palavra && Inicios.Contains(t[j].Min) && !t[j].E("with")) return j;
            }
            return b;
        }

        int FimUnidade(List<Token> t, int j, int b)
        {
            if (j >= b) return b;
            if (EBegin(t, j, b)) return FimBloco(t, j, b) + 1;
            if (t[j].E("if"))
            {
                int c = FimCondicao(t, j + 1, b);
                int k = FimUnidade(t, c, b);
                int k2 = k; while (k2 < b && t[k2].S(";")) k2++;
                return k2 < b && t[k2].E("else") ? FimUnidade(t, k2 + 1, b) : k;
            }
            return FimComando(t, j, b);
        }

        /// <summary>End (exclusive) of the plain statement starting at i: a ';', or a keyword that starts another statement.</summary>
        public static int FimComando(List<Token> t, int i, int b)
        {
            string tipo = t[i].Min;
            int d = 0, casos = 0;
            bool fonte = false, set = false, principal = false;
            for (int j = i + 1; j < b; j++)
            {
                var k = t[j];
                if (k.S("(")) { d++; continue; }
                if (k.S(")")) { d--; continue; }
                if (d != 0) continue;
                if (k.S(";")) return j;
                if (k.Tipo != TipoToken.Palavra) continue;
                string m = k.Min, ant = t[j - 1].Min, prox = j + 1 < b ? t[j + 1].Min : "";
                switch (m)
                {
                    case "case": casos++; break;
                    case "end": if (casos > 0) casos--; else return j; break;
                    case "else": if (casos == 0) return j; break;
                    case "values": fonte = true; break;
                    case "select":
                        if (ant == "union" || ant == "all" || ant == "except" || ant == "intersect" || ant == "as") break;
                        if (tipo == "insert" && !fonte) { fonte = true; break; }
                        if (tipo == "with" && !principal) { principal = true; break; }
                        return j;
                    case "insert": case "update": case "delete": case "merge":
                        if (ant == "on") break;
                        if (tipo == "with" && !principal) { principal = true; break; }
                        return j;
                    case "set":
                        if (tipo == "update" && !set) { set = true; break; }
                        if (ant == "delete" || ant == "update" || tipo == "alter") break;
                        return j;
                    case "alter": if (tipo == "alter" && prox == "column") break; return j;
                    case "drop": if (tipo == "alter" && (prox == "constraint" || prox == "column" || prox == "index")) break; return j;
                    case "with":
                        if (prox == "(" || prox == "check" || prox == "nocheck" || prox == "ties" || tipo == "create") break;
                        return j;
                    case "if": if (ant == "table" || ant == "index" || ant == "view" || ant == "procedure") break; return j;
                    default: if (Inicios.Contains(m)) return j; break;
                }
            }
            return b;
        }

        // ---------------------------------------------------------------- control statements
        int Comando(List<Token> t, int i, int b, Dictionary<string, Valor> v)
        {
            if (t[i].Tipo == TipoToken.Palavra)
            {
                int e;
                switch (t[i].Min)
                {
                    case "begin":
                        if (!EBegin(t, i, b)) return FimComando(t, i, b);
                        if (i + 1 < b && t[i + 1].E("try"))
                        {
                            // BEGIN TRY ... END TRY BEGIN CATCH ... END CATCH
                            int fimTry = FimBloco(t, i, b), cat = fimTry + 2;
                            if (cat + 1 >= b || !t[cat + 1].E("catch")) throw new TdsErro(102, "Incorrect syntax: END TRY without BEGIN CATCH.");
                            int fimCatch = FimBloco(t, cat, b);
                            try { Bloco(t, i + 2, fimTry, v); }
                            catch (Exception erro) when (erro is TdsErro || erro is PostgresException) { erroAtual = erro; Bloco(t, cat + 2, fimCatch, v); }
                            return Math.Min(b, fimCatch + 2);
                        }
                        e = FimBloco(t, i, b);
                        Bloco(t, i + 1, e, v);
                        return e + 1;
                    case "if":
                        {
                            int c = FimCondicao(t, i + 1, b);
                            int fimEntao = FimUnidade(t, c, b);
                            int k = fimEntao; while (k < b && t[k].S(";")) k++;
                            bool senao = k < b && t[k].E("else");
                            int fim = senao ? FimUnidade(t, k + 1, b) : fimEntao;
                            var cond = new List<Token> { P("CASE"), P("WHEN") };
                            cond.AddRange(t.GetRange(i + 1, c - i - 1));
                            cond.AddRange(new[] { P("THEN"), new Token { Tipo = TipoToken.Numero, Texto = "1" }, P("ELSE"), new Token { Tipo = TipoToken.Numero, Texto = "0" }, P("END") });
                            bool ok = Convert.ToInt32(Avaliar(cond, 0, cond.Count, v).Dado ?? 0) == 1;
                            if (ok) Bloco(t, c, fimEntao, v);
                            else if (senao) Bloco(t, k + 1, fim, v);
                            return fim;
                        }
                    case "declare":
                        e = FimComando(t, i, b);
                        foreach (var (s, f) in Tradutor.Partes(t, i + 1, e))
                        {
                            int j = s + 1;
                            if (j < f && t[j].E("as")) j++;
                            // A table variable or a cursor variable ends the batch with error
                            // 50000 here; SQL Server accepts both.
                            if (t[j].E("table") || t[j].E("cursor")) throw new TdsErro(50000, "DECLARE " + t[j].Texto + " is not supported by the stand-in.");
                            Tradutor.Tipo(t, ref j, out string tipo);
                            var valor = j < f && t[j].S("=") ? Avaliar(t, j + 1, f, v) : new Valor();
                            v[t[s].Texto] = valor.Como(tipo);
                        }
                        return e;
                    case "set":
                        e = FimComando(t, i, b);
                        if (i + 2 < e && t[i + 1].E("fmtonly")) somenteFormato = t[i + 2].E("on");
                        else if (i + 2 < e && t[i + 1].Tipo == TipoToken.Variavel)
                        {
                            string nome = t[i + 1].Texto, op = t[i + 2].Texto;
                            var expr = new List<Token>();
                            if (op != "=") { expr.Add(t[i + 1]); expr.Add(new Token { Tipo = TipoToken.Simbolo, Texto = op.Substring(0, 1) }); }
                            expr.Add(new Token { Tipo = TipoToken.Simbolo, Texto = "(" }); expr.AddRange(t.GetRange(i + 3, e - i - 3)); expr.Add(new Token { Tipo = TipoToken.Simbolo, Texto = ")" });
                            var valor = Avaliar(expr, 0, expr.Count, v);
                            v[nome] = v.TryGetValue(nome, out var velho) && velho.Tipo.HasValue ? valor.Como(TipoSqlDe(velho.Tipo.Value)) : valor;
                        }
                        return e;
                    case "exec": case "execute":
                        e = FimComando(t, i, b);
                        Exec(t, i + 1, e, v);
                        return e;
                    case "return":
                        // The expression after RETURN is neither evaluated nor kept here; in SQL
                        // Server, RETURN n hands n to the caller's EXEC @r = proc.
                        throw new Retorno();
                    case "raiserror": case "throw":
                        {
                            e = FimComando(t, i, b);
                            int s = t[i + 1].S("(") ? i + 2 : i + 1, f = t[i + 1].S("(") ? Tradutor.Fecha(t, i + 1) : e;
                            var p = Tradutor.Partes(t, s, f);
                            if (p.Count == 0) throw erroAtual ?? new TdsErro(10704, "THROW without parameters is only allowed inside a CATCH block.");
                            bool rais = t[i].E("raiserror");
                            var msg = Avaliar(t, p[rais ? 0 : 1].Item1, p[rais ? 0 : 1].Item2, v);
                            int sev = rais && p.Count > 1 ? Convert.ToInt32(Avaliar(t, p[1].Item1, p[1].Item2, v).Dado) : 16;
                            // RAISERROR's substitution arguments and state are ignored, and the
                            // message text is used as given. A severity of 10 or less only moves
                            // on to the next statement, whereas SQL Server sends such a message to
                            // the client as an informational message.
                            if (sev > 10) throw new TdsErro(rais ? 50000 : Convert.ToInt32(Avaliar(t, p[0].Item1, p[0].Item2, v).Dado), Convert.ToString(msg.Dado));
                            return e;
                        }
                    case "while":
                        {
                            int c = FimCondicao(t, i + 1, b), fim = FimUnidade(t, c, b);
                            var cond = new List<Token> { P("CASE"), P("WHEN") };
                            cond.AddRange(t.GetRange(i + 1, c - i - 1));
                            cond.AddRange(new[] { P("THEN"), new Token { Tipo = TipoToken.Numero, Texto = "1" }, P("ELSE"), new Token { Tipo = TipoToken.Numero, Texto = "0" }, P("END") });
                            while (Convert.ToInt32(Avaliar(cond, 0, cond.Count, v).Dado ?? 0) == 1)
                            {
                                try { Bloco(t, c, fim, v); }
                                catch (Quebra q) { if (q.Continuar) continue; break; }
                            }
                            return fim;
                        }
                    case "break": throw new Quebra();
                    case "continue": throw new Quebra { Continuar = true };
                    // These statements do nothing here: PRINT sends no message, USE switches no
                    // database, and COMMIT, ROLLBACK and SAVE leave Tx as it is; SQL Server
                    // performs each of them.
                    case "print": case "go": case "use": case "commit": case "rollback": case "save":
                        return FimComando(t, i, b);
                }
            }
            int fimC = FimComando(t, i, b);
            Sql(t, i, fimC, v);
            return fimC;
        }

        static Token P(string s) => new Token { Tipo = TipoToken.Palavra, Texto = s };

        static string TipoSqlDe(NpgsqlDbType t) => t switch
        {
            NpgsqlDbType.Smallint => "smallint", NpgsqlDbType.Integer => "int", NpgsqlDbType.Bigint => "bigint", NpgsqlDbType.Numeric => "decimal",
            NpgsqlDbType.Double => "float", NpgsqlDbType.Timestamp => "datetime", NpgsqlDbType.Date => "date", NpgsqlDbType.Uuid => "uniqueidentifier",
            NpgsqlDbType.Text => "nvarchar", _ => null
        };

        /// <summary>EXEC proc @a = 1, @b = @x | EXEC('sql') | EXEC @r = proc ...</summary>
        void Exec(List<Token> t, int i, int e, Dictionary<string, Valor> v)
        {
            if (t[i].S("("))
            {
                int f = Tradutor.Fecha(t, i);
                NoEscopo(() => Rodar(Tradutor.Ler(Convert.ToString(Avaliar(t, i + 1, f, v).Dado)), NovasVariaveis()));
                return;
            }
            string retorno = null;
            if (t[i].Tipo == TipoToken.Variavel && t[i + 1].S("=")) { retorno = t[i].Texto; i += 2; }
            string nome = "";
            while (i < e && t[i].S(".")) { nome += "."; i++; }
            while (i < e && (t[i].Tipo == TipoToken.Nome || t[i].Tipo == TipoToken.Palavra))
            {
                nome += t[i].Texto; i++;
                if (i < e && t[i].S(".")) { while (i < e && t[i].S(".")) { nome += "."; i++; } } else break;
            }
            var args = new List<(string, Valor)>();
            foreach (var (s, f0) in Tradutor.Partes(t, i, e))
            {
                int f = f0;
                // The OUTPUT marker is dropped and the argument is passed by value only, so the
                // caller's variable never receives the procedure's value; SQL Server copies OUTPUT
                // parameters back after the call.
                if (f > s && (t[f - 1].E("output") || t[f - 1].E("out"))) f--;
                if (f - s > 2 && t[s].Tipo == TipoToken.Variavel && t[s + 1].S("=")) args.Add((t[s].Texto, Avaliar(t, s + 2, f, v)));
                else args.Add((null, Avaliar(t, s, f, v)));
            }
            Chamar(nome, args);
            // EXEC @r = proc always stores 0 here; SQL Server stores the integer that the
            // procedure's RETURN gave.
            if (retorno != null) v[retorno] = Valor.De(0);
        }

        /// <summary>The value of an expression: SELECT expr.</summary>
        Valor Avaliar(List<Token> t, int a, int b, Dictionary<string, Valor> v)
        {
            var l = new List<Token> { P("SELECT") };
            l.AddRange(t.GetRange(a, b - a));
            var tr = new Traducao();
            string sql = Tradutor.Comando(l, 0, l.Count, tr);
            using var cmd = Comando(sql, tr, v);
            object r = SalvarE(() => cmd.ExecuteScalar());
            return Valor.De(r);
        }

        NpgsqlCommand Comando(string sql, Traducao tr, Dictionary<string, Valor> v)
        {
            var cmd = new NpgsqlCommand(sql, con, Tx);
            foreach (var nome in tr.Variaveis)
            {
                var valor = Obter(nome, v);
                var p = new NpgsqlParameter { Value = valor.Dado ?? DBNull.Value };
                if (valor.Tipo.HasValue) p.NpgsqlDbType = valor.Tipo.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        Valor Obter(string nome, Dictionary<string, Valor> v)
        {
            switch (nome.ToLowerInvariant())
            {
                // linhas changes only after a statement sent to PostgreSQL or a bulk load, so
                // after SET @v = 1 it still holds an earlier count; SQL Server sets @@ROWCOUNT to
                // 1 after a simple assignment.
                case "@@rowcount": return Valor.De((int)linhas);
                case "@@identity": return identidade;
                // @@TRANCOUNT is only ever 0 or 1 here; SQL Server counts each nested BEGIN
                // TRANSACTION, so two of them give 2.
                case "@@trancount": return Valor.De(Tx == null ? 0 : 1);
                case "@@error_message": return Valor.De(erroAtual is PostgresException pe ? pe.MessageText : erroAtual?.Message);
                case "@@error_number": return Valor.De(erroAtual == null ? (object)null : SessaoTds.Mensagem(erroAtual).Item1);
            }
            if (v.TryGetValue(nome, out var r)) return r;
            throw new TdsErro(137, "Must declare the scalar variable \"" + nome + "\".");
        }

        /// <summary>Inside a client transaction each statement runs under a savepoint, so that a failed
        /// statement leaves the transaction usable, as in SQL Server.</summary>
        T SalvarE<T>(Func<T> f)
        {
            if (Tx == null) return f();
            Tx.Save("tds");
            try { var r = f(); Tx.Release("tds"); return r; }
            catch { Tx.Rollback("tds"); throw; }
        }

        // ---------------------------------------------------------------- plain statements
        void Sql(List<Token> t, int a, int b, Dictionary<string, Valor> v)
        {
            string m = t[a].Min;
            if (m == "set" || m == "print") return;
            if (m == "insert" && a + 2 < b && t[a + 1].E("bulk"))
            {
                // INSERT BULK table (columns) [WITH (...)]: the BULK_LOAD packet that follows brings the rows (Carga)
                int j = a + 2;
                var nome = new System.Text.StringBuilder();
                while (j < b && !t[j].S("(") && !t[j].E("with")) { nome.Append(t[j].Tipo == TipoToken.Nome ? "[" + t[j].Texto.Replace("]", "]]") + "]" : t[j].Texto); j++; }
                cargaTabela = nome.ToString();
                return;
            }
            if (m == "create" && a + 2 < b && t[a + 1].E("database"))
            {
                // CREATE DATABASE [X]: every name leads to the one PostgreSQL database; X is listed in sys.databases from now on
                using var c = new NpgsqlCommand("INSERT INTO sys.databases (name, database_id) SELECT $1, COALESCE(MAX(database_id), 4) + 1 FROM sys.databases ON CONFLICT (name) DO NOTHING", con, Tx);
                c.Parameters.Add(new NpgsqlParameter { Value = t[a + 2].Texto });
                SalvarE(() => c.ExecuteNonQuery());
                return;
            }
            // SELECT @a = x, @b = y FROM ...: assigns instead of returning a table
            var atribuir = new List<string>();
            if (m == "select")
            {
                var l = new List<Token>();
                int d = 0; bool inicio = true, corpo = true;
                for (int j = a; j < b; j++)
                {
                    var k = t[j];
                    if (corpo && d == 0 && inicio && j > a && k.Tipo == TipoToken.Variavel && !k.Texto.StartsWith("@@") && j + 1 < b && t[j + 1].S("="))
                    { atribuir.Add(k.Texto); j++; inicio = false; continue; }
                    if (j == a + 1 && k.E("top")) { int f = t[j + 1].S("(") ? Tradutor.Fecha(t, j + 1) : j + 1; l.AddRange(t.GetRange(j, f - j + 1)); j = f; inicio = true; continue; }
                    if (k.E("distinct")) { l.Add(k); continue; }
                    if (k.S("(")) d++; else if (k.S(")")) d--;
                    if (d == 0 && (k.E("from") || k.E("where") || k.E("union"))) corpo = false;
                    inicio = d == 0 && (k.S(",") || j == a);
                    l.Add(k);
                }
                if (atribuir.Count > 0) { t = l; a = 0; b = l.Count; }
            }
            var tr = new Traducao();
            string sql = Tradutor.Comando(t, a, b, tr);
            if (sql == null) return;
            // SET FMTONLY ON: a query answers its columns only
            if (somenteFormato && m == "select" && atribuir.Count == 0) sql = "SELECT * FROM (" + sql + ") AS formato LIMIT 0";
            string colId = null, tabela = null, explicita = null;
            if (m == "insert")
            {
                int j = a + 1;
                if (t[j].E("into")) j++;
                tabela = Tradutor.NomeQualificado(t, ref j, null, out _);
                colId = Identidade(tabela);
                // a value given for the identity column (SET IDENTITY_INSERT ON) moves the identity on past it, as in SQL Server
                if (colId != null && t[j].S("(") && t.GetRange(j, Tradutor.Fecha(t, j) - j).Any(k => k.Texto.Equals(colId, StringComparison.OrdinalIgnoreCase))) explicita = colId;
                if (colId != null && sql.IndexOf(" RETURNING ", StringComparison.OrdinalIgnoreCase) < 0) sql += " RETURNING " + Tradutor.Aspas(colId);
                else colId = null;
            }
            if (Registro) Console.WriteLine(sql);
            bool ddl = m == "create" || m == "alter" || m == "drop" || m == "truncate";
            using (var cmd = Comando(sql, tr, v))
            try
            {
                SalvarE(() =>
                {
                    using var r = cmd.ExecuteReader();
                    if (colId != null)
                    {
                        long n = 0;
                        while (r.Read()) { n++; identidade = Valor.De(r.GetValue(0)); }
                        linhas = n;
                        Eventos.Add(new Feito { Linhas = n, Conta = true, Comando = 0xC3 });
                    }
                    else if (r.FieldCount > 0)
                    {
                        var res = Ler(r);
                        linhas = res.Linhas.Count;
                        if (atribuir.Count > 0)
                        {
                            foreach (var linha in res.Linhas)
                                for (int c = 0; c < atribuir.Count && c < linha.Length; c++)
                                    v[atribuir[c]] = v.TryGetValue(atribuir[c], out var velho) && velho.Tipo.HasValue ? Valor.De(linha[c]).Como(TipoSqlDe(velho.Tipo.Value)) : Valor.De(linha[c]);
                        }
                        else
                        {
                            Eventos.Add(res);
                            Eventos.Add(new Feito { Linhas = res.Linhas.Count, Conta = true, Comando = 0xC1 });
                        }
                    }
                    else
                    {
                        int n = r.RecordsAffected;
                        linhas = Math.Max(n, 0);
                        bool conta = m == "insert" || m == "update" || m == "delete" || m == "merge";
                        Eventos.Add(new Feito { Linhas = linhas, Conta = conta, Comando = (ushort)(m == "insert" ? 0xC3 : m == "delete" ? 0xC4 : m == "update" ? 0xC5 : 0) });
                    }
                    return 0;
                });
            }
            catch (PostgresException) { Console.WriteLine("failed: " + (sql.Length > 2000 ? sql.Substring(0, 2000) + " …" : sql)); throw; }
            finally { for (int j = a; j < b; j++) if (t[j].Tipo == TipoToken.Palavra && t[j].Texto.StartsWith("#")) { temporarias = null; mudancasTemporarias++; break; } }
            if (ddl) { catalogoVelho = true; Identidades.Clear(); }
            if (explicita == null) return;
            using var passo = new NpgsqlCommand("SELECT setval(s::regclass, m) FROM (SELECT pg_get_serial_sequence($1, $2) AS s, (SELECT MAX(" + Tradutor.Aspas(explicita) + ") FROM " + tabela + ") AS m) x WHERE m > COALESCE(pg_sequence_last_value(s::regclass), 0)", con, Tx);
            passo.Parameters.Add(new NpgsqlParameter { Value = tabela });
            passo.Parameters.Add(new NpgsqlParameter { Value = explicita });
            SalvarE(() => passo.ExecuteScalar());
        }

        static Resultado Ler(NpgsqlDataReader r)
        {
            var res = new Resultado();
            for (int i = 0; i < r.FieldCount; i++)
            {
                string nome = r.GetName(i);
                res.Colunas.Add(new Coluna { Nome = nome == "?column?" ? "" : nome, Clr = r.GetFieldType(i), TipoPg = r.GetDataTypeName(i) });
            }
            while (r.Read())
            {
                var linha = new object[r.FieldCount];
                for (int i = 0; i < linha.Length; i++)
                {
                    if (r.IsDBNull(i)) continue;
                    try { linha[i] = r.GetValue(i); }
                    catch (OverflowException) { linha[i] = (decimal)Math.Round(r.GetFieldValue<double>(i), 10); }
                    catch (InvalidCastException) { linha[i] = r.GetString(i); }
                }
                res.Linhas.Add(linha);
            }
            return res;
        }

        /// <summary>The identity column of a table (PostgreSQL name as translated), or null.</summary>
        string Identidade(string tabela)
        {
            if (Identidades.TryGetValue(tabela, out var col)) return col;
            using var cmd = new NpgsqlCommand("SELECT attname FROM pg_attribute WHERE attrelid = to_regclass($1) AND attidentity <> '' AND NOT attisdropped", con, Tx);
            cmd.Parameters.Add(new NpgsqlParameter { Value = tabela });
            col = SalvarE(() => cmd.ExecuteScalar() as string);
            Identidades[tabela] = col;
            return col;
        }

        /// <summary>The names of the dbo tables and columns that unbracketed names are matched to, and each
        /// table's columns; read again after DDL.</summary>
        public Dictionary<string, string> AtualizarCatalogo()
        {
            if (!catalogoVelho && catalogo != null) return catalogo;
            catalogoVelho = false;
            var d = new Dictionary<string, string>();
            var tabelas = Tabelas("c.relnamespace = to_regnamespace('dbo') AND c.relkind IN ('r', 'v', 'p')");
            foreach (var n in tabelas.Keys) { d.TryAdd(n.ToLowerInvariant(), n); d.TryAdd(n, n); }
            foreach (var n in tabelas.Values.SelectMany(c => c.Values).Distinct()) { d.TryAdd(n.ToLowerInvariant(), n); d.TryAdd(n, n); }
            colunasDbo = tabelas;
            return catalogo = d;
        }

        /// <summary>Tables (pg_class rows that the condition picks) -> their columns, exact and lower-case name -> name.</summary>
        Dictionary<string, Dictionary<string, string>> Tabelas(string condicao)
        {
            var r = new Dictionary<string, Dictionary<string, string>>();
            using var cmd = new NpgsqlCommand("SELECT c.relname, a.attname FROM pg_class c LEFT JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped WHERE " + condicao + " ORDER BY c.oid, a.attnum", con, Tx);
            SalvarE(() =>
            {
                using var l = cmd.ExecuteReader();
                while (l.Read())
                {
                    string tabela = l.GetString(0);
                    if (!r.TryGetValue(tabela, out var cols)) r[tabela] = cols = new Dictionary<string, string>();
                    if (l.IsDBNull(1)) continue;
                    string n = l.GetString(1);
                    cols.TryAdd(n, n); cols.TryAdd(n.ToLowerInvariant(), n);
                }
                return 0;
            });
            return r;
        }

        /// <summary>The session's #temp tables (name without regard to case -> name), read again after a statement that names one.</summary>
        Dictionary<string, string> LerTemporarias()
        {
            if (temporarias != null) return temporarias;
            colunasTemporarias = Tabelas("c.relnamespace = pg_my_temp_schema() AND c.relkind = 'r'");
            temporarias = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var n in colunasTemporarias.Keys) temporarias.TryAdd(n, n);
            return temporarias;
        }

        Dictionary<string, Dictionary<string, string>> ColunasDbo() { AtualizarCatalogo(); return colunasDbo; }

        Dictionary<string, string> ColunasDe(string tabela)
        {
            if (tabela.StartsWith("#")) { LerTemporarias(); return colunasTemporarias.TryGetValue(tabela, out var t) ? t : null; }
            return ColunasDbo().TryGetValue(tabela, out var c) ? c : null;
        }
    }
}
