/*
 * Loads an external form for a company, tag and schedule type, and reads schedule report rows for
 * a schedule task. SelectFormularioExterno gets a flat result set in which header values repeat on
 * each row, then folds it into one FormularioExternoDTO holding distinct questionnaires, each with
 * its distinct criteria. Both methods reset the inherited ListaParametros before running a named
 * command through ExecuteDataTable. Geral.ToList converts the returned table into typed rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using QualeMex.Base;
using QualeMex.Formularios;
using QualeMex.ServicosFacilities;

namespace BelreVik.Formularios
{
    public class FormularioExternoRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Each returned row pairs one questionnaire with at most one criterion, so a questionnaire
        /// appears once per criterion. Example: rows (Q1,C1), (Q1,C2), (Q2,null) give
        /// questionnaires Q1 and Q2, with Q1 holding C1 and C2.
        /// </summary>
        public FormularioExternoDTO SelectFormularioExterno(int IdEmpresa, string Tag, int TipoCronograma)
        {
            // When no rows come back, this empty DTO is returned as is.
            var formulario = new FormularioExternoDTO();

            // ListaParametros is inherited shared state, so it is replaced here to avoid reusing
            // parameters left by an earlier call on this instance.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Tag", Tag));
            ListaParametros.Add(new SqlParameter("@TipoCronograma", TipoCronograma));

            var lstRetorno = Geral.ToList<RetornoFormularioExternoDTO>(ExecuteDataTable("SelectFormularioExterno", ListaParametros));

            if (lstRetorno.Any())
            {

                // Grouping keeps each key in order of first appearance, so this yields the first
                // returned row; Any above guarantees it is not null.
                var primeiroRetorno = lstRetorno.GroupBy(g => new { g.IdEmpresa, g.IdFacilitiesCronograma, g.IdFacilitiesCronogramaTarefa, g.QRCode }).Select(s => s.First()).FirstOrDefault();

                formulario.Formulario = primeiroRetorno.Formulario;
                formulario.IdEmpresa = primeiroRetorno.IdEmpresa;
                formulario.IdFacilitiesCronograma = primeiroRetorno.IdFacilitiesCronograma;
                formulario.IdFacilitiesCronogramaTarefa = primeiroRetorno.IdFacilitiesCronogramaTarefa;
                formulario.QRCode = primeiroRetorno.QRCode;

                //lista de Questionário
                var lstQuestionario = lstRetorno.Select(s => new QuestionarioDTO
                {
                    Id = s.IdQuestionario,
                    Nome = s.Questionario,
                    Descricao = s.Descricao,
                    IdTipoQuestionario = s.IdTipoQuestionario,
                    Ordem = s.Ordem,
                    Obrigatorio = s.Obrigatorio,
                    IdTipoIndicador = s.IdTipoIndicador,

                }).GroupBy(g => g.Id).Select(s => s.First()).ToList();


                // The list was deduplicated by questionnaire Id, keeping the first row's values
                // for each.
                formulario.ListaQuestionario = lstQuestionario;

                //Percorrendo lista de Questionário para pegar seus dependentes lista de Questionário critério
                foreach (var questionario in lstQuestionario)
                {
                    // Questionnaires whose rows all have a null criterion Id are skipped and get
                    // no criteria list assigned.
                    if (lstRetorno.Where(w => w.IdQuestionario == questionario.Id && w.IdQuestionarioCriterio != null).Any())
                    {
                        // Takes every row of this questionnaire and keeps one criterion per
                        // criterion Id.
                        var lstQuestionarioCriterio = lstRetorno.Where(w => w.IdQuestionario == questionario.Id).ToList().Select(s => new QuestionarioCriterioDTO
                        {
                            Id = s.IdQuestionarioCriterio.Value,
                            Pontuacao = s.Pontuacao,
                            Correta = s.Correta,
                            IdTipoCriterio = s.IdTipoCriterio.Value,
                            IdQuestionario = s.IdQuestionario,
                            IdCriterio = s.IdCriterio.Value,
                            Criterio = s.Criterio,

                        }).GroupBy(g => g.Id).Select(s => s.First()).ToList();

                        // This sets the list on the same object held in
                        // formulario.ListaQuestionario, so the returned DTO sees it.
                        questionario.ListaQuestionarioCriterio = lstQuestionarioCriterio;
                    }
                }
            }

            return formulario;

        }
        /// <summary>
        /// Rows map one to one onto EmailFacilitiesCronogramaDTO, with no grouping or filtering.
        /// </summary>
        public List<EmailFacilitiesCronogramaDTO> SelectRelatorioCronogramaExternoPorId(int IdFacilitiesCronogramaTarefas, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdFacilitiesCronogramaTarefas", IdFacilitiesCronogramaTarefas));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return Geral.ToList<EmailFacilitiesCronogramaDTO>(ExecuteDataTable("SelectRelatorioCronogramaExternoPorId", ListaParametros));
        }
    }
}
