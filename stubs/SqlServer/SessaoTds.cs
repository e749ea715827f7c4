// Stand-in for SQL Server (see Programa.cs): one client connection speaking the TDS 7.4 subset that
// System.Data.SqlClient uses: PRELOGIN (no encryption), LOGIN7, SQL batches, RPC requests
// (sp_executesql and procedures by name), transaction-manager requests, attention and SqlBulkCopy's
// bulk load. Requests go to an Executor on the session's own PostgreSQL connection; results go back
// as COLMETADATA/ROW/DONE tokens with SQL Server's types, errors as ERROR tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Npgsql;

namespace SqlServer
{
    public sealed class SessaoTds
    {
        static readonly byte[] Colacao = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1), Base1753 = new DateTime(1753, 1, 1);
        static int proximoSpid = 51;

        readonly Stream rede;
        readonly string conexaoPg;
        readonly int spid = System.Threading.Interlocked.Increment(ref proximoSpid);
        int tamanhoPacote = 4096;
        NpgsqlConnection con;
        Executor ex;
        long transacao;

        public SessaoTds(Stream rede, string conexaoPg) { this.rede = rede; this.conexaoPg = conexaoPg; }

        public void Rodar()
        {
            try
            {
                while (true)
                {
                    var (tipo, status, dados) = LerMensagem();
                    if (dados == null) return;
                    if ((status & 0x08) != 0 && ex != null) ex.Reiniciar();
                    switch (tipo)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(dados); break;
                        case 0x01: Pedido(false, () => ex.Lote(Encoding.Unicode.GetString(dados, Cabecalhos(dados), dados.Length - Cabecalhos(dados)), null, null)); break;
                        case 0x03: Pedido(true, () => Rpc(dados)); break;
                        case 0x0E: Transacao(dados); break;
                        case 0x07: Pedido(false, () => CargaEmMassa(dados)); break;
                        // An attention request is answered at once with a DONE carrying the
                        // attention bit, and nothing is cancelled, because each request here runs
                        // to its end before the next message is read; SQL Server stops the running
                        // batch instead.
                        case 0x06: var s = new Saida(); s.Feito(0xFD, 0x20, 0, 0); Enviar(s); break;
                        default: throw new IOException("TDS packet type " + tipo + " not handled");
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is EndOfStreamException || e is ObjectDisposedException) { }
            catch (Exception e) { Console.WriteLine("session ended: " + e); }
            finally { ex?.Tx?.Dispose(); con?.Dispose(); rede.Dispose(); }
        }

        // ---------------------------------------------------------------- packets
        (byte, byte, byte[]) LerMensagem()
        {
            var ms = new MemoryStream();
            var cab = new byte[8];
            byte tipo = 0, status;
            do
            {
                if (!LerTudo(cab, 8)) return (0, 0, null);
                tipo = cab[0]; status = cab[1];
                int tam = (cab[2] << 8) | cab[3];
                var corpo = new byte[tam - 8];
                if (!LerTudo(corpo, corpo.Length)) return (0, 0, null);
                ms.Write(corpo, 0, corpo.Length);
            } while ((status & 0x01) == 0);
            return (tipo, status, ms.ToArray());
        }

        bool LerTudo(byte[] b, int n)
        {
            int lido = 0;
            while (lido < n) { int r = rede.Read(b, lido, n - lido); if (r <= 0) return false; lido += r; }
            return true;
        }

        void Enviar(Saida s, byte tipo = 0x04)
        {
            var dados = s.Bytes();
            int max = tamanhoPacote - 8, pos = 0, id = 1;
            do
            {
                int n = Math.Min(max, dados.Length - pos);
                var p = new byte[n + 8];
                p[0] = tipo; p[1] = (byte)(pos + n >= dados.Length ? 0x01 : 0x00);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[4] = (byte)(spid >> 8); p[5] = (byte)spid; p[6] = (byte)id++;
                Buffer.BlockCopy(dados, pos, p, 8, n);
                rede.Write(p, 0, p.Length);
                pos += n;
            } while (pos < dados.Length);
            rede.Flush();
        }

        /// <summary>Length of the ALL_HEADERS block that TDS 7.2+ puts before a batch or RPC (0 if absent).</summary>
        static int Cabecalhos(byte[] d)
        {
            if (d.Length < 4) return 0;
            int total = BitConverter.ToInt32(d, 0);
            return total >= 4 && total <= d.Length && (total == 4 || (d.Length >= 8 && BitConverter.ToInt32(d, 4) <= total)) ? total : 0;
        }

        // ---------------------------------------------------------------- login
        void PreLogin()
        {
            var s = new Saida();
            // VERSION, ENCRYPTION, INSTOPT, THREADID, MARS; then terminator
            byte[] ops = { 0, 1, 2, 3, 4 };
            int[] tam = { 6, 1, 1, 0, 1 };
            int off = ops.Length * 5 + 1;
            for (int i = 0; i < ops.Length; i++) { s.U8(ops[i]); s.U16BE(off); s.U16BE(tam[i]); off += tam[i]; }
            s.U8(0xFF);
            s.Bytes(new byte[] { 11, 0, 0x1B, 0x59, 0, 0 });
            // Encryption is always refused, whatever the client asks, while SQL Server can
            // negotiate TLS for the connection.
            s.U8(2);  // ENCRYPT_NOT_SUP
            s.U8(0);
            s.U8(0);
            Enviar(s);
        }

        void Login(byte[] d)
        {
            // Only the packet size at offset 8 and the database name are read from LOGIN7, and the
            // user name and password are never checked, so every login succeeds once PostgreSQL
            // opens, unlike SQL Server, which rejects bad credentials with error 18456.
            int pedido = BitConverter.ToInt32(d, 8);
            if (pedido >= 512 && pedido <= 32767) tamanhoPacote = pedido;
            string Campo(int pos) { int ib = BitConverter.ToUInt16(d, pos), cch = BitConverter.ToUInt16(d, pos + 2); return Encoding.Unicode.GetString(d, ib, cch * 2); }
            string banco = Campo(68);
            if (banco == "") banco = Tradutor.NomeBanco;
            var s = new Saida();
            try
            {
                con = new NpgsqlConnection(conexaoPg);
                con.Open();
                ex = new Executor(con);
            }
            catch (Exception e)
            {
                s.Erro(18456, 1, 14, "Login failed: the PostgreSQL database behind the stand-in is not available (" + e.Message + ").");
                s.Feito(0xFD, 0x02, 0, 0);
                Enviar(s);
                throw new IOException("login failed");
            }
            s.EnvTexto(1, banco, "master");
            s.EnvBytes(7, Colacao, Array.Empty<byte>());
            s.EnvTexto(2, "us_english", "");
            // LOGINACK
            var nome = "Microsoft SQL Server";
            s.U8(0xAD); s.U16(1 + 4 + 1 + nome.Length * 2 + 4);
            s.U8(1); s.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); s.BVarchar(nome); s.Bytes(new byte[] { 11, 0, 0x1B, 0x59 });
            s.EnvTexto(4, tamanhoPacote.ToString(), "4096");
            s.Feito(0xFD, 0, 0, 0);
            Enviar(s);
        }

        // ---------------------------------------------------------------- requests
        void Pedido(bool rpc, Action acao)
        {
            ex.Eventos.Clear();
            var s = new Saida();
            Exception erro = null;
            try { acao(); }
            catch (Exception e) { erro = e; }
            if (!con.State.HasFlag(System.Data.ConnectionState.Open)) throw new IOException("PostgreSQL connection lost");
            byte done = rpc ? (byte)0xFF : (byte)0xFD;
            for (int i = 0; i < ex.Eventos.Count; i++)
            {
                if (ex.Eventos[i] is Resultado r) Tabela(s, r);
                else if (ex.Eventos[i] is Feito f)
                {
                    bool ultimo = !rpc && erro == null && i == ex.Eventos.Count - 1;
                    s.Feito(done, (ushort)((ultimo ? 0 : 0x01) | (f.Conta ? 0x10 : 0)), f.Comando, f.Linhas);
                }
            }
            if (erro != null)
            {
                var (num, msg) = Mensagem(erro);
                Console.WriteLine("error " + num + ": " + msg);
                s.Erro(num, 1, 16, msg);
                if (!rpc) s.Feito(0xFD, 0x02, 0, 0);
            }
            // RPC replies always carry a return status of 0 and no RETURNVALUE tokens, so OUTPUT
            // parameters and a procedure's RETURN value never reach the client, unlike SQL Server.
            if (rpc) { s.U8(0x79); s.I32(0); s.Feito(0xFE, (ushort)(erro != null ? 0x02 : 0), 0, 0); }
            else if (erro == null && ex.Eventos.Count == 0) s.Feito(0xFD, 0, 0, 0);
            Enviar(s);
        }

        internal static (int, string) Mensagem(Exception e)
        {
            if (e is TdsErro t) return (t.Numero, t.Message);
            if (e is PostgresException == false && e.InnerException is PostgresException) e = e.InnerException;
            if (e is PostgresException p)
            {
                if (p.SqlState == "23514" && p.DataTypeName == "t_datetime")
                    return (242, "The conversion of a datetime2 data type to a datetime data type resulted in an out-of-range value.");
                // Only a few PostgreSQL SQLSTATE codes map to SQL Server error numbers, and any
                // other state is reported as 50000, so a number the client tests for may differ
                // from the one SQL Server would raise.
                int n = p.SqlState switch { "42P01" => 208, "42703" => 207, "23505" => 2627, "23503" => 547, "23502" => 515, "42601" => 102, "22003" => 8115, "22012" => 8134, "42P07" => 2714, "22P02" => 245, "22007" or "22008" => 241, _ => 50000 };
                return (n, p.MessageText + (p.Detail != null ? " (" + p.Detail + ")" : ""));
            }
            return (50000, e is NpgsqlException || e is FormatException || e is InvalidCastException || e is OverflowException ? e.Message : "stand-in: " + e);
        }

        void Rpc(byte[] d)
        {
            int i = Cabecalhos(d);
            while (i < d.Length)
            {
                var l = new Leitor(d, i);
                string nome;
                int tam = l.U16();
                if (tam == 0xFFFF)
                {
                    int id = l.U16();
                    // Among the numbered system procedures only id 10, sp_executesql, is accepted,
                    // while SQL Server also serves ids such as sp_prepare and sp_execute, which
                    // here end the request with error 50000.
                    if (id != 10) throw new TdsErro(50000, "RPC procedure id " + id + " is not supported by the stand-in (only sp_executesql).");
                    nome = "sp_executesql";
                }
                else nome = l.Unicode(tam);
                l.U16(); // option flags
                var args = new List<(string, Valor)>();
                while (l.Pos < d.Length && d[l.Pos] != 0x80 && d[l.Pos] != 0xFF && d[l.Pos] != 0xFE)
                {
                    string pn = l.Unicode(l.U8());
                    l.U8(); // status flags
                    args.Add((pn == "" ? null : pn, Valor.De(l.Valor())));
                }
                ex.Chamar(nome, args);
                i = l.Pos < d.Length ? l.Pos + 1 : l.Pos;
            }
        }

        /// <summary>BULK_LOAD (SqlBulkCopy, after its INSERT BULK statement): COLMETADATA, then a ROW token
        /// per row with the values in the columns' types, then DONE.</summary>
        void CargaEmMassa(byte[] d)
        {
            var l = new Leitor(d, 0);
            if (l.U8() != 0x81) throw new TdsErro(4804, "The bulk load data does not start with COLMETADATA.");
            int n = l.U16();
            var tipos = new TipoTds[n];
            var nomes = new string[n];
            for (int c = 0; c < n; c++)
            {
                l.I32(); l.U16(); // user type, flags
                tipos[c] = l.Tipo();
                // Text, ntext and image columns are refused here, whereas SQL Server's bulk load
                // accepts them.
                if (tipos[c].Codigo == 0x63 || tipos[c].Codigo == 0x23 || tipos[c].Codigo == 0x22)
                    throw new TdsErro(4816, "Bulk load of text, ntext or image columns is not supported by the stand-in.");
                nomes[c] = l.Unicode(l.U8());
            }
            var linhas = new List<Valor[]>();
            while (l.Pos < d.Length)
            {
                int token = l.U8();
                if (token == 0xFD) break;
                if (token != 0xD1) throw new TdsErro(4804, "Bulk load token 0x" + token.ToString("X2") + " is not supported by the stand-in.");
                var linha = new Valor[n];
                for (int c = 0; c < n; c++) linha[c] = Valor.De(l.Dado(tipos[c]));
                linhas.Add(linha);
            }
            ex.Carga(nomes, linhas);
        }

        void Transacao(byte[] d)
        {
            int i = Cabecalhos(d);
            int tipo = BitConverter.ToUInt16(d, i);
            var s = new Saida();
            try
            {
                var desc = BitConverter.GetBytes(transacao);
                switch (tipo)
                {
                    case 5: // begin
                        ex.Tx = con.BeginTransaction();
                        transacao++;
                        s.EnvBytes(8, BitConverter.GetBytes(transacao), Array.Empty<byte>());
                        break;
                    case 7: case 8: // commit, rollback
                        if (ex.Tx != null) { if (tipo == 7) ex.Tx.Commit(); else ex.Tx.Rollback(); Executor.CatalogoMudou(); ex.Tx.Dispose(); ex.Tx = null; }
                        s.EnvBytes(tipo == 7 ? (byte)9 : (byte)10, Array.Empty<byte>(), desc);
                        break;
                    // A savepoint request is acknowledged and ignored, and case 8 always undoes
                    // the whole transaction, whereas SQL Server records savepoints and can roll
                    // back to one by name.
                    case 9: // save
                        break;
                    default: throw new TdsErro(50000, "Transaction request " + tipo + " is not supported by the stand-in.");
                }
                s.Feito(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                s = new Saida();
                s.Erro(e is TdsErro t ? t.Numero : 3902, 1, 16, e.Message);
                s.Feito(0xFD, 0x02, 0, 0);
            }
            Enviar(s);
        }

        // ---------------------------------------------------------------- results
        enum Tds { Bit, Int, BigInt, Decimal, Float, Real, DateTime, DateTime2, Date, Time, Guid, NVarChar, VarBinary }

        static Tds TipoDe(Coluna c)
        {
            if (c.Clr == typeof(short) || c.Clr == typeof(bool)) return Tds.Bit;
            if (c.Clr == typeof(int)) return Tds.Int;
            if (c.Clr == typeof(long)) return Tds.BigInt;
            if (c.Clr == typeof(decimal)) return Tds.Decimal;
            if (c.Clr == typeof(double)) return Tds.Float;
            if (c.Clr == typeof(float)) return Tds.Real;
            if (c.Clr == typeof(DateTime)) return c.TipoPg == "date" ? Tds.Date : Tds.DateTime;
            if (c.Clr == typeof(DateOnly)) return Tds.Date;
            if ((c.Clr == typeof(TimeSpan) || c.Clr == typeof(TimeOnly)) && c.TipoPg.StartsWith("time")) return Tds.Time;
            if (c.Clr == typeof(Guid)) return Tds.Guid;
            if (c.Clr == typeof(byte[])) return Tds.VarBinary;
            return Tds.NVarChar;
        }

        static void Tabela(Saida s, Resultado r)
        {
            int n = r.Colunas.Count;
            var tipos = r.Colunas.Select(TipoDe).ToArray();
            var escalas = new byte[n];
            var longo = new bool[n];
            for (int c = 0; c < n; c++)
            {
                // a decimal column keeps at least its declared scale (numeric(18,2)), rows or none
                var declarada = System.Text.RegularExpressions.Regex.Match(r.Colunas[c].TipoPg ?? "", @"^numeric\(\d+, *(\d+)\)");
                if (tipos[c] == Tds.Decimal && declarada.Success) escalas[c] = byte.Parse(declarada.Groups[1].Value);
                foreach (var linha in r.Linhas)
                {
                    var v = linha[c];
                    if (v == null) continue;
                    if (tipos[c] == Tds.NVarChar) { linha[c] = v = v is string ? v : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture); if (((string)v).Length > 4000) longo[c] = true; }
                    else if (tipos[c] == Tds.VarBinary && ((byte[])v).Length > 8000) longo[c] = true;
                    else if (tipos[c] == Tds.Decimal) escalas[c] = Math.Max(escalas[c], ((decimal)v).Scale);
                    else if (tipos[c] == Tds.DateTime && (DateTime)v < Base1753) tipos[c] = Tds.DateTime2; // datetime2 (0001-01-01 …)
                }
            }
            s.U8(0x81); s.U16(n);
            for (int c = 0; c < n; c++)
            {
                // Every column gets the same fixed flags, so all are reported nullable whatever
                // PostgreSQL declares, unlike SQL Server, which sends each column's own
                // nullability.
                s.I32(0); s.U16(0x0009);
                switch (tipos[c])
                {
                    case Tds.Bit: s.U8(0x68); s.U8(1); break;
                    case Tds.Int: s.U8(0x26); s.U8(4); break;
                    case Tds.BigInt: s.U8(0x26); s.U8(8); break;
                    // Decimal columns always announce precision 38 with the scale found above,
                    // where SQL Server reports the declared precision, for example 18 for
                    // numeric(18,2).
                    case Tds.Decimal: s.U8(0x6A); s.U8(17); s.U8(38); s.U8(escalas[c]); break;
                    case Tds.Float: s.U8(0x6D); s.U8(8); break;
                    case Tds.Real: s.U8(0x6D); s.U8(4); break;
                    case Tds.DateTime: s.U8(0x6F); s.U8(8); break;
                    case Tds.DateTime2: s.U8(0x2A); s.U8(7); break;
                    case Tds.Date: s.U8(0x28); break;
                    case Tds.Time: s.U8(0x29); s.U8(7); break;
                    case Tds.Guid: s.U8(0x24); s.U8(16); break;
                    // Strings always announce 8000 bytes, or max once a value passes 4000
                    // characters, and the same collation, rather than the column's declared length
                    // and collation as SQL Server sends.
                    case Tds.NVarChar: s.U8(0xE7); s.U16(longo[c] ? 0xFFFF : 8000); s.Bytes(Colacao); break;
                    case Tds.VarBinary: s.U8(0xA5); s.U16(longo[c] ? 0xFFFF : 8000); break;
                }
                s.BVarchar(r.Colunas[c].Nome);
            }
            foreach (var linha in r.Linhas)
            {
                s.U8(0xD1);
                for (int c = 0; c < n; c++) s.ValorTds(tipos[c], linha[c], escalas[c], longo[c]);
            }
        }

        // ---------------------------------------------------------------- writing
        sealed class Saida
        {
            readonly MemoryStream m = new MemoryStream();
            public byte[] Bytes() => m.ToArray();
            public void U8(int v) => m.WriteByte((byte)v);
            public void U16(int v) { U8(v); U8(v >> 8); }
            public void U16BE(int v) { U8(v >> 8); U8(v); }
            public void I32(int v) => Bytes(BitConverter.GetBytes(v));
            public void I64(long v) => Bytes(BitConverter.GetBytes(v));
            public void Bytes(byte[] b) => m.Write(b, 0, b.Length);
            public void BVarchar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
            public void UsVarchar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

            public void EnvTexto(byte tipo, string novo, string velho)
            {
                U8(0xE3); U16(1 + 1 + novo.Length * 2 + 1 + velho.Length * 2);
                U8(tipo); BVarchar(novo); BVarchar(velho);
            }

            public void EnvBytes(byte tipo, byte[] novo, byte[] velho)
            {
                U8(0xE3); U16(1 + 1 + novo.Length + 1 + velho.Length);
                U8(tipo); U8(novo.Length); Bytes(novo); U8(velho.Length); Bytes(velho);
            }

            public void Feito(byte token, ushort status, ushort comando, long linhas)
            {
                U8(token); U16(status); U16(comando); I64(linhas);
            }

            public void Erro(int numero, byte estado, byte classe, string msg)
            {
                if (msg.Length > 4000) msg = msg.Substring(0, 4000);
                string servidor = "127.0.0.1";
                U8(0xAA); U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + servidor.Length * 2 + 1 + 4);
                I32(numero); U8(estado); U8(classe); UsVarchar(msg); BVarchar(servidor); BVarchar(""); I32(1);
            }

            public void ValorTds(Tds tipo, object v, byte escala, bool longo)
            {
                switch (tipo)
                {
                    case Tds.Bit: if (v == null) U8(0); else { U8(1); U8(Convert.ToInt32(v) != 0 ? 1 : 0); } break;
                    case Tds.Int: if (v == null) U8(0); else { U8(4); I32((int)v); } break;
                    case Tds.BigInt: if (v == null) U8(0); else { U8(8); I64((long)v); } break;
                    case Tds.Float: if (v == null) U8(0); else { U8(8); Bytes(BitConverter.GetBytes((double)v)); } break;
                    case Tds.Real: if (v == null) U8(0); else { U8(4); Bytes(BitConverter.GetBytes((float)v)); } break;
                    case Tds.Guid: if (v == null) U8(0); else { U8(16); Bytes(((Guid)v).ToByteArray()); } break;
                    case Tds.Decimal:
                        {
                            if (v == null) { U8(0); break; }
                            decimal x = (decimal)v;
                            var bits = decimal.GetBits(x);
                            var mant = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
                            mant *= BigInteger.Pow(10, escala - x.Scale);
                            var b = new byte[16];
                            var mb = mant.ToByteArray(isUnsigned: true, isBigEndian: false);
                            Buffer.BlockCopy(mb, 0, b, 0, Math.Min(16, mb.Length));
                            U8(17); U8(x < 0 ? 0 : 1); Bytes(b);
                            break;
                        }
                    case Tds.DateTime:
                        {
                            if (v == null) { U8(0); break; }
                            var dt = (DateTime)v;
                            int dias = (dt.Date - Base1900).Days;
                            long t300 = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                            if (t300 >= 300L * 86400) { dias++; t300 = 0; }
                            U8(8); I32(dias); I32((int)t300);
                            break;
                        }
                    case Tds.DateTime2:
                        {
                            if (v == null) { U8(0); break; }
                            var dt = (DateTime)v;
                            int dias = (dt.Date - DateTime.MinValue).Days;
                            U8(8); for (int i = 0; i < 5; i++) U8((int)(dt.TimeOfDay.Ticks >> (8 * i)));
                            U8(dias); U8(dias >> 8); U8(dias >> 16);
                            break;
                        }
                    case Tds.Date:
                        {
                            if (v == null) { U8(0); break; }
                            int dias = v is DateOnly dn ? dn.DayNumber : (((DateTime)v).Date - DateTime.MinValue).Days;
                            U8(3); U8(dias); U8(dias >> 8); U8(dias >> 16);
                            break;
                        }
                    case Tds.Time:
                        {
                            if (v == null) { U8(0); break; }
                            long t = v is TimeOnly to ? to.Ticks : ((TimeSpan)v).Ticks;
                            U8(5); for (int i = 0; i < 5; i++) U8((int)(t >> (8 * i)));
                            break;
                        }
                    case Tds.NVarChar:
                        {
                            byte[] b = v == null ? null : Encoding.Unicode.GetBytes((string)v);
                            if (longo) Plp(b); else if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); }
                            break;
                        }
                    case Tds.VarBinary:
                        {
                            var b = (byte[])v;
                            if (longo) Plp(b); else if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); }
                            break;
                        }
                }
            }

            void Plp(byte[] b)
            {
                if (b == null) { I64(-1); return; }
                I64(b.Length);
                if (b.Length > 0) { I32(b.Length); Bytes(b); }
                I32(0);
            }
        }

        // ---------------------------------------------------------------- reading RPC parameters and bulk load rows
        public sealed class TipoTds { public int Codigo, Max, Escala; }

        sealed class Leitor
        {
            readonly byte[] d;
            public int Pos;
            public Leitor(byte[] d, int pos) { this.d = d; Pos = pos; }
            public int U8() => d[Pos++];
            public int U16() { int v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
            public int I32() { int v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
            public long I64() { long v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
            public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(d, Pos, b, 0, n); Pos += n; return b; }
            public string Unicode(int chars) { var s = Encoding.Unicode.GetString(d, Pos, chars * 2); Pos += chars * 2; return s; }

            byte[] Plp()
            {
                long total = I64();
                if (total == -1) return null;
                var ms = new MemoryStream();
                while (true) { int n = I32(); if (n == 0) break; ms.Write(d, Pos, n); Pos += n; }
                return ms.ToArray();
            }

            static DateTime DataDe(int dias) => DateTime.MinValue.AddDays(dias);
            static long Fracao(byte[] b, int escala) { long v = 0; for (int i = b.Length - 1; i >= 0; i--) v = (v << 8) | b[i]; for (int i = escala; i < 7; i++) v *= 10; return v; }
            static int Dias3(byte[] b, int o) => b[o] | (b[o + 1] << 8) | (b[o + 2] << 16);

            /// <summary>TYPE_INFO followed by the value, as an RPC parameter carries it.</summary>
            public object Valor() => Dado(Tipo());

            /// <summary>TYPE_INFO: the type code and what follows it (maximum length, scale, collation skipped).</summary>
            public TipoTds Tipo()
            {
                var ti = new TipoTds { Codigo = U8() };
                switch (ti.Codigo)
                {
                    case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: ti.Max = U8(); break;
                    case 0x6A: case 0x6C: ti.Max = U8(); U8(); ti.Escala = U8(); break;
                    case 0x29: case 0x2A: case 0x2B: ti.Escala = U8(); break;
                    case 0xE7: case 0xA7: case 0xEF: case 0xAF: ti.Max = U16(); Pos += 5; break;
                    case 0xA5: case 0xAD: ti.Max = U16(); break;
                    case 0x63: case 0x23: ti.Max = I32(); Pos += 5; break;
                    case 0x22: ti.Max = I32(); break;
                }
                return ti;
            }

            /// <summary>A value of the type that TYPE_INFO gave (an RPC parameter's, or a column's in a bulk load row).</summary>
            public object Dado(TipoTds ti)
            {
                int tipo = ti.Codigo;
                switch (tipo)
                {
                    case 0x1F: return null;
                    case 0x30: return (short)U8();
                    case 0x32: return U8() != 0;
                    case 0x34: return (short)U16();
                    case 0x38: return I32();
                    case 0x7F: return I64();
                    case 0x3B: { var v = BitConverter.ToSingle(d, Pos); Pos += 4; return v; }
                    case 0x3E: { var v = BitConverter.ToDouble(d, Pos); Pos += 8; return v; }
                    case 0x3D: return DataHora(8);
                    case 0x3A: return DataHora(4);
                    case 0x3C: return Dinheiro(8);
                    case 0x7A: return Dinheiro(4);
                    case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                        {
                            int n = U8();
                            if (n == 0) return null;
                            switch (tipo)
                            {
                                case 0x26: return n == 1 ? (short)U8() : n == 2 ? (short)U16() : n == 4 ? I32() : (object)I64();
                                case 0x68: return U8() != 0;
                                case 0x6D: if (n == 4) { var f = BitConverter.ToSingle(d, Pos); Pos += 4; return (double)f; } else { var f = BitConverter.ToDouble(d, Pos); Pos += 8; return f; }
                                case 0x6E: return Dinheiro(n);
                                case 0x6F: return DataHora(n);
                                default: return new Guid(Bytes(16));
                            }
                        }
                    case 0x6A: case 0x6C:
                        {
                            int n = U8();
                            if (n == 0) return null;
                            bool pos = U8() == 1;
                            var mant = new BigInteger(Bytes(n - 1), isUnsigned: true, isBigEndian: false);
                            var v = (decimal)mant / (decimal)BigInteger.Pow(10, ti.Escala);
                            return pos ? v : -v;
                        }
                    case 0x28: { int n = U8(); if (n == 0) return null; return DataDe(Dias3(Bytes(3), 0)); }
                    case 0x29: { int n = U8(); if (n == 0) return null; return new TimeSpan(Fracao(Bytes(n), ti.Escala)); }
                    case 0x2A: case 0x2B:
                        {
                            int n = U8(); if (n == 0) return null;
                            var b = Bytes(n);
                            int tt = tipo == 0x2A ? n - 3 : n - 5;
                            var dt = DataDe(Dias3(b, tt)).AddTicks(Fracao(b.Take(tt).ToArray(), ti.Escala));
                            if (tipo == 0x2B) return new DateTimeOffset(dt, TimeSpan.Zero);
                            return dt;
                        }
                    case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
                        {
                            bool texto = tipo != 0xA5 && tipo != 0xAD, unicode = tipo == 0xE7 || tipo == 0xEF;
                            byte[] b;
                            if (ti.Max == 0xFFFF) b = Plp();
                            else { int n = U16(); b = n == 0xFFFF ? null : Bytes(n); }
                            if (b == null || !texto) return b;
                            return unicode ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                        }
                    case 0x63: case 0x23: case 0x22:
                        {
                            int n = I32();
                            if (n == -1) return null;
                            var b = Bytes(n);
                            return tipo == 0x63 ? Encoding.Unicode.GetString(b) : tipo == 0x23 ? Encoding.Latin1.GetString(b) : (object)b;
                        }
                    // Types not listed above, such as xml, sql_variant or table-valued parameters,
                    // end the request with error 50000 here, although SQL Server accepts them as
                    // RPC parameters.
                    default: throw new TdsErro(50000, "TDS type 0x" + tipo.ToString("X2") + " is not supported by the stand-in.");
                }
            }

            object DataHora(int n)
            {
                if (n == 4) { int dias = U16(), min = U16(); return Base1900.AddDays(dias).AddMinutes(min); }
                int d1 = I32(); uint t = (uint)I32();
                return Base1900.AddDays(d1).AddTicks((long)Math.Round(t * (double)TimeSpan.TicksPerSecond / 300));
            }

            object Dinheiro(int n)
            {
                long v = n == 4 ? I32() : ((long)I32() << 32) | (uint)I32();
                return v / 10000m;
            }
        }
    }
}
