/*
 * Reads a student's performance data for the app by calling stored procedures through the
 * inherited ExecuteDataTable and mapping the resulting DataTable rows into DTOs. Each method
 * rebuilds the inherited ListaParametros field just before its call, so concurrent calls on one
 * instance would share that field. SelectPerformanceAlunoApp and
 * SelectIndicadorPerformanceAjudaApp reshape flat rows into one header object plus child lists.
 * The remaining methods return the procedure rows directly.
 */
using WellaNix.Sports;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using QualeMex.Sports;
using ZenraVel.Funcoes;
using QualeMex.Global;

namespace BelreVik.Sports
{
    public class AvaliacaoPerformanceRepositorio : BaseRepositorio<AvaliacaoPerformance>
    {

        /// <summary>
        /// Builds the student header from the first row and fills its child lists from all rows,
        /// removing repeats.
        /// </summary>
        public PerformanceAlunoAppDTO SelectPerformanceAlunoApp(int IdAluno, string CaminhoImagem)
        {
            PerformanceAlunoAppDTO resultado = new PerformanceAlunoAppDTO();

            // A new list is assigned so that parameters from an earlier call on this instance are
            // not sent again.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAluno", IdAluno));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@CaminhoImagem", CaminhoImagem));
            List<ProcPerformanceAlunoAppDTO> listaDados = ExecuteDataTable("SelectPerformanceAlunoApp", ListaParametros).ToList<ProcPerformanceAlunoAppDTO>();

            // GroupBy keeps groups in order of first appearance, so this yields the first row's
            // IdAluno, Nome and Foto, or null when the procedure returns no rows.
            resultado = listaDados.Select(s => new PerformanceAlunoAppDTO { IdAluno = s.IdAluno, Nome = s.Nome, Foto = s.Foto }).GroupBy(g => g.Id).Select(s => s.First()).FirstOrDefault();

            // With no rows, a blank DTO is returned and none of the child lists below are
            // assigned.
            if (resultado == null)
            {
                resultado = new PerformanceAlunoAppDTO();
            }
            else
            {
                // Idade is read only from the first row and stored as text.
                resultado.Idade = listaDados.FirstOrDefault().Idade.ToString();
                // Rows repeat the same values across columns, so each list keeps only the first
                // row per key; profiles are keyed by Nome.
                resultado.ListaPerfilAlunoApp = listaDados.Select(s => new PerfilAlunoAppDTO{ IdAluno = s.IdAluno, Nome = s.NomePerfil, Descricao = s.DescricaoPerfil}).GroupBy(g => g.Nome).Select(s => s.First()).ToList();
                // Medical notes are de-duplicated by Descricao, so two diseases sharing the same
                // description text collapse into one entry.
                resultado.ListaObservacoesMedicas = listaDados.Select(s => new ObservacoesMedicasAppDTO { IdAluno = s.IdAluno, Descricao = s.ObservacaoMedica, Doenca = s.Doenca }).GroupBy(g => g.Descricao).Select(s => s.First()).ToList();
                // Indicators are keyed by IdIndicador: rows with IdIndicador 5, 5 and 7 give two
                // entries. Id takes IdTipoIndicadorPerformance, not the indicator id.
                resultado.ListaPerformanceAlunoIndicador = listaDados.Select(s => new PerformanceAlunoIndicadorAppDTO { Id = s.IdTipoIndicadorPerformance, IdAluno = s.IdAluno, IdIndicador = s.IdIndicador, Indicador = s.Indicador, Valor = s.Valor, IdTipoQuestionario = s.IdTipoQuestionario, Sulfixo = s.Sulfixo, Descricao = s.Descricao }).GroupBy(g => g.IdIndicador).Select(s => s.First()).ToList();
            }

            return resultado;
        }

        public List<TipoTabPerformanceDTO> SelectTabsPerformanceAluno(int IdAluno)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAluno", IdAluno));
            return ExecuteDataTable("SelectTabsPerformanceAluno", ListaParametros).ToList<TipoTabPerformanceDTO>();
        }
        public List<GraficoAvaliacaoAlunoDTO> SelectGraficoAvaliacaoAlunoApp(int IdAluno)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAluno", IdAluno));
            return ExecuteDataTable("SelectGraficoAvaliacaoAlunoApp", ListaParametros).ToList<GraficoAvaliacaoAlunoDTO>();
        }

        /// <summary>
        /// Returns the help text of one indicator for a class category, together with all help
        /// image paths found in the returned rows.
        /// </summary>
        public IndicadorPerformanceAjudaDTO SelectIndicadorPerformanceAjudaApp(int IdCategoriaTurma, int IdIndicadorPerformance, string CaminhoImagemAjuda)
        {
            IndicadorPerformanceAjudaDTO resultado = new IndicadorPerformanceAjudaDTO();

            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCategoriaTurma", IdCategoriaTurma));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdIndicadorPerformance", IdIndicadorPerformance));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@CaminhoImagemAjuda", CaminhoImagemAjuda));
            var lista = ExecuteDataTable("SelectIndicadorPerformanceAjudaApp", ListaParametros).ToList<IndicadorPerformanceAjudaDTO>();

            // Header fields come from the first row; with no rows, an empty DTO is used and gets
            // an empty image list below.
            resultado = lista.FirstOrDefault() ?? new IndicadorPerformanceAjudaDTO();

            // The check ignores empty strings, but the filter on the next line drops only nulls,
            // so rows "a.png", "" and null give a list holding "a.png" and "".
            if (lista.Where(w => !string.IsNullOrEmpty(w.Imagem)).Count() > 0)
            {
                resultado.ListaIndicadorPerformanceAjudaImagem = lista.Where(w => w.Imagem != null).Select(s => new IndicadorPerformanceAjudaImagemDTO { Imagem = s.Imagem }).ToList();
            }
            else
            {
                resultado.ListaIndicadorPerformanceAjudaImagem = new List<IndicadorPerformanceAjudaImagemDTO>();
            }

            return resultado;


        }

        public List<ValorDTO> SelectTabAvaliacaoAluno(int IdAluno)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAluno", IdAluno));
            return ExecuteDataTable("SelectTabAvaliacaoAluno", ListaParametros).ToList<ValorDTO>();
        }



    }
}
