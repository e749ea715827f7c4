// Stand-in for SQL Server (see Programa.cs): the program's stored procedures, read at start from
// T-SQL files holding one CREATE PROCEDURE each, and the declared parameter lists (@a int = 0 ...)
// that procedures and sp_executesql carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SqlServer
{
    public sealed class ParametroDeclarado
    {
        public string Nome;
        public string TipoSql;
        public List<Token> Padrao;
        public bool Saida;
    }

    public sealed class Procedimento
    {
        public string Nome;
        public List<ParametroDeclarado> Parametros = new List<ParametroDeclarado>();
        public List<Token> Corpo;
    }

    public static class Procedimentos
    {
        public static readonly Dictionary<string, Procedimento> Todos = new Dictionary<string, Procedimento>(StringComparer.OrdinalIgnoreCase);

        public static void Carregar(string pasta)
        {
            if (!Directory.Exists(pasta)) { Console.WriteLine("procedures folder not found: " + pasta); return; }
            foreach (var arq in Directory.GetFiles(pasta, "*.sql", SearchOption.AllDirectories).OrderBy(x => x, StringComparer.Ordinal))
            {
                try
                {
                    var p = Ler(File.ReadAllText(arq));
                    if (p == null) { Console.WriteLine("no CREATE PROCEDURE in " + arq); continue; }
                    // A later file whose procedure has the same name, case ignored, silently
                    // replaces the earlier one here, whereas SQL Server's CREATE PROCEDURE fails
                    // when that name already exists.
                    Todos[p.Nome] = p;
                }
                catch (Exception e) { Console.WriteLine("cannot read " + arq + ": " + e.Message); }
            }
            Console.WriteLine(Todos.Count + " procedures loaded from " + pasta);
        }

        /// <summary>Name without schema or brackets: [dbo].[X] -> X.</summary>
        public static string NomeSimples(string nome)
        {
            var partes = Tradutor.Ler(nome).Where(t => !t.S(".")).ToList();
            return partes.Count == 0 ? nome : partes[partes.Count - 1].Texto;
        }

        static Procedimento Ler(string texto)
        {
            var t = Tradutor.Ler(texto);
            int i = t.FindIndex(k => k.E("proc") || k.E("procedure"));
            if (i < 1 || !(t[i - 1].E("create") || t[i - 1].E("alter") || t[i - 1].E("alter"))) return null;
            i++;
            string nome = null;
            while (i < t.Count && (t[i].Tipo == TipoToken.Nome || t[i].Tipo == TipoToken.Palavra)) { nome = t[i].Texto; i++; if (i < t.Count && t[i].S(".")) i++; else break; }
            int fim = i;
            int d = 0;
            while (fim < t.Count && !(d == 0 && t[fim].E("as"))) { if (t[fim].S("(")) d++; else if (t[fim].S(")")) d--; fim++; }
            int ini = i, ate = fim;
            if (ini < ate && t[ini].S("(") && t[ate - 1].S(")")) { ini++; ate--; }
            var p = new Procedimento { Nome = nome, Parametros = Declaracoes(t, ini, ate) };
            int corpo = fim + 1;
            // Every token reading go is dropped from the body wherever it stands, whereas in a
            // T-SQL script GO separates batches only on a line of its own.
            var c = t.Skip(corpo).Where(k => !k.E("go")).ToList();
            p.Corpo = c;
            return p;
        }

        /// <summary>@a int, @b nvarchar(50) = NULL, @c int OUTPUT</summary>
        public static List<ParametroDeclarado> Declaracoes(List<Token> t, int a, int b)
        {
            var r = new List<ParametroDeclarado>();
            foreach (var (s, e) in Tradutor.Partes(t, a, b))
            {
                if (s >= e || t[s].Tipo != TipoToken.Variavel) continue;
                var p = new ParametroDeclarado { Nome = t[s].Texto };
                int i = s + 1;
                if (i < e && t[i].E("as")) i++;
                if (i < e) { Tradutor.Tipo(t, ref i, out p.TipoSql); }
                for (; i < e; i++)
                {
                    if (t[i].S("=")) { int f = i + 1; while (f < e && !t[f].E("output") && !t[f].E("out") && !t[f].E("readonly")) f++; p.Padrao = t.GetRange(i + 1, f - i - 1); i = f - 1; }
                    else if (t[i].E("output") || t[i].E("out")) p.Saida = true;
                }
                r.Add(p);
            }
            return r;
        }
    }
}
