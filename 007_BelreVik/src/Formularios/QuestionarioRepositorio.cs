/*
 * Maintains questionnaire records and builds their registration view. The edit and toggle methods
 * each open a Context, load the questionnaire by Id, change it and persist it before the context
 * is disposed. SelectCadastroQuestionario fetches flat rows through a named command. PreencherDTO
 * then regroups those rows into a tree: steps, each holding questionnaires, each holding criteria.
 * SelectTipoQuestionario lists questionnaire types with no parameters.
 */
using SydeRo;
using QualeMex.Formularios;
using WellaNix.Formularios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BelreVik.Formularios
{
    public class QuestionarioRepositorio : BaseRepositorio<Questionario>
    {
        public void AtivarDesativarQuestionario(int idQuestionario)
        {
            using (Context ctx = new Context())
            {
                // Expects idQuestionario to match an existing questionnaire, because the result is
                // used without a null check.
                var Questionario = ctx.Questionarios.FirstOrDefault(f => f.Id == idQuestionario);

                // Flips the active flag, so calling this twice restores the original state. The
                // update time is stamped as well.
                Questionario.Ativo = !Questionario.Ativo;
                Questionario.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }

        public void AlterarQuestionario(QuestionarioCadastroDTO questionarioDTO)
        {
            using(Context ctx = new Context())
            {
                // The questionnaire is loaded in this context. Every editable field is then
                // overwritten from the DTO, including those the caller left at default values.
                var Questionario = ctx.Questionarios.FirstOrDefault(f => f.Id == questionarioDTO.Id);
                Questionario.Nome = questionarioDTO.Nome;
                Questionario.Descricao = questionarioDTO.Descricao;
                Questionario.IdTipoQuestionario = questionarioDTO.IdTipoQuestionario;
                Questionario.IdTipoInternoConcorrente = questionarioDTO.IdTipoInternoConcorrente;
                Questionario.IdTipoAvaliacaoQuestionario = questionarioDTO.IdTipoAvaliacaoQuestionario;
                Questionario.Ordem = questionarioDTO.Ordem;
                Questionario.IdPasso = questionarioDTO.IdPasso;
                Questionario.Obrigatorio = questionarioDTO.Obrigatorio;
                Questionario.IdTipoIndicador = questionarioDTO.IdTipoIndicador;

                Questionario.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                // Persistence goes through the inherited Save while the context is still open.
                Save(Questionario);
            }
            
        }

        public List<PassoQuestionarioDTO> SelectCadastroQuestionario(Boolean Status, int IdFormulario)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFormulario", IdFormulario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Status", Status));

            // Each returned row pairs one step, one questionnaire and one criterion. PreencherDTO
            // regroups these flat rows.
            var passoQuestionario = ExecuteDataTable("SelectCadastroQuestionario", ListaParametros).ToList<PassoQuestionarioDTO>();
          
            return PreencherDTO(passoQuestionario);
        }

        /// <summary>
        /// Builds the tree in row order. Distinct on anonymous types compares every property by
        /// value. Example: rows (A,1,7,Q7,100), (A,1,7,Q7,101) and (B,2,8,Q8,102) become step 1
        /// with Q7 holding criteria 100 and 101, and step 2 with Q8 holding 102.
        /// </summary>
        public List<PassoQuestionarioDTO> PreencherDTO(List<PassoQuestionarioDTO> passoQuestionario)
        {


            var LConsulta = new List<PassoQuestionarioDTO>();

            // Steps are distinct by the pair of Passo and IdPasso. The same IdPasso with two
            // different Passo texts would give two step entries.
            foreach (var item in passoQuestionario.Select(s => new { s.Passo, s.IdPasso }).Distinct())
            {
                var PassoQuestionarioDTO = new PassoQuestionarioDTO();
                var ListaQuestionario = new List<QuestionarioCadastroDTO>();

                PassoQuestionarioDTO.Passo = item.Passo;
                PassoQuestionarioDTO.IdPasso = item.IdPasso;

                // Questionnaires are distinct by IdQuestionario, Nome and IdPasso, and are kept
                // only under the step whose IdPasso matches.
                foreach (var itemListaQuestionario in passoQuestionario.Select(ss => new { ss.IdQuestionario, ss.Nome, ss.IdPasso }).Distinct().Where(w => w.IdPasso == item.IdPasso))
                {
                    var QuestionarioCadastroDTO = new QuestionarioCadastroDTO();
                    var ListaCriterio = new List<CriterioDTO>();
                    QuestionarioCadastroDTO.Id = itemListaQuestionario.IdQuestionario;
                    QuestionarioCadastroDTO.Nome = itemListaQuestionario.Nome;

                    ListaQuestionario.Add(QuestionarioCadastroDTO);

                    // Criteria are matched by IdQuestionario alone, one per row, with no Distinct.
                    // Duplicate rows therefore give duplicate criteria.
                    foreach (var itemCriterio in passoQuestionario.Where(w => w.IdQuestionario == itemListaQuestionario.IdQuestionario))
                    {
                        var CriterioDTO = new CriterioDTO();
                        CriterioDTO.Id = itemCriterio.IdCriterio;
                        CriterioDTO.Nome = itemCriterio.Criterio;
                        ListaCriterio.Add(CriterioDTO);
                    }
                    QuestionarioCadastroDTO.ListaCriterio = ListaCriterio.ToList();
                }
                PassoQuestionarioDTO.ListaQuestionario = ListaQuestionario.ToList();
                LConsulta.Add(PassoQuestionarioDTO);




            }
            
            return LConsulta;
        }

        public List<TipoQuestionarioDTO> SelectTipoQuestionario()
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            // No parameters are needed here, so an empty list is passed.
            return ExecuteDataTable("SelectTipoQuestionario", ListaParametros).ToList<TipoQuestionarioDTO>();
        }
    }
}
