/*
 * Searches a company form's service records for the app and turns the flat result rows into a
 * nested list: one header per IdAtendimentoCadastro, each holding the question-and-answer rows
 * that share that id.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class AtendimentoRepositorio : BaseRepositorio<Atendimento>
    {
        public List<BuscaAtendimentoAppDTO> SelectBuscaAtendimentoApp(int IdEmpresa, int IdFormulario, string Busca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario));
            ListaParametros.Add(new SqlParameter("@Busca", Busca));

            // Each row carries both header fields and one question's answer, so the same record id
            // repeats once per question.
            var lista = ExecuteDataTable("SelectBuscaAtendimentoApp", ListaParametros).ToList<RetornoBuscaAtendimentoAppDTO>();

            List<BuscaAtendimentoAppDTO> listaAtendimento = new List<BuscaAtendimentoAppDTO>();

            // Grouping by record id and keeping each group's first row gives one header per
            // record, filled from that first row; e.g. rows with ids 7, 7, 9 give two headers, 7
            // then 9.
            listaAtendimento = lista.Select(s => new BuscaAtendimentoAppDTO
            {
                IdAtendimentoCadastro = s.IdAtendimentoCadastro,
                Titulo = s.Titulo,
                Descricao = s.Descricao,
                Nome = s.Nome,
                Documento = s.Documento
            }).GroupBy(g => g.IdAtendimentoCadastro).Select(s => s.First()).ToList();

            foreach (var atendimento in listaAtendimento)
            {
                // Every row with the matching id becomes a detail, so record 7 above gets two
                // details and record 9 one.
                atendimento.ListaBuscaAtendimentoDetalheApp = lista.Where(w => w.IdAtendimentoCadastro == atendimento.IdAtendimentoCadastro).Select(s => new BuscaAtendimentoDetalheAppDTO
                {
                    IdAtendimentoCadastro = s.IdAtendimentoCadastro,
                    IdQuestionario = s.IdQuestionario,
                    Questionario = s.Questionario,
                    Resposta = s.Resposta,
                    Liberado = s.Liberado
                }).ToList();
            }

            return listaAtendimento;
        }
    }
}
