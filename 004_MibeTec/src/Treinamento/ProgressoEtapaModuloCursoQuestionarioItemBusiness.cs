/*
 * Saves one answer item of a questionnaire. InsertProgressoEtapaModuloCursoQuestionarioItem maps
 * the DTO through InsertEntidade and saves it in the caller's context, so the item shares the
 * caller's transaction. The new id, or a fixed failure message, comes back in a Retorno<int>.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using QualeMex.Treinamento;
using WellaNix.Treinamento;
using ZenraVel.Retornos;
using BelreVik.Treinamento;
using System;
using System.Globalization;

namespace MibeTec.Treinamento
{
    public class ProgressoEtapaModuloCursoQuestionarioItemBusiness : BaseBusiness<ProgressoEtapaModuloCursoQuestionarioItemDTO>
    {
        private readonly ProgressoEtapaModuloCursoQuestionarioItemRepositorio _progressoEtapaModuloCursoQuestionarioItem;

        public ProgressoEtapaModuloCursoQuestionarioItemBusiness()
        {
            _progressoEtapaModuloCursoQuestionarioItem = new ProgressoEtapaModuloCursoQuestionarioItemRepositorio();
        }

        #region Insert

        /// <summary>
        /// No existence check is made, so each call adds a row.
        /// </summary>
        public Retorno<int> InsertProgressoEtapaModuloCursoQuestionarioItem(Context context, ProgressoEtapaModuloCursoQuestionarioItemDTO avaliacaoQuestionario)
        {
            var ret = new Retorno<int>();

            try
            {                                
                // The parent questionnaire id must already be set on the DTO; the process class
                // stamps it before calling.
                var progressoEtapaModuloCursoQuestionario = _progressoEtapaModuloCursoQuestionarioItem.Save(context, InsertEntidade(avaliacaoQuestionario));

                // A null from Save counts as failure, with the same message as an exception.
                if (progressoEtapaModuloCursoQuestionario != null)
                {
                    ret.Data = progressoEtapaModuloCursoQuestionario.Id;
                }
                else
                {
                    ret.Sucesso = false;
                    ret.Mensagem = "Ocorreu um erro ao salvar o progresso do curso";
                }              
            }
            catch (Exception)
            {
                // Exception details are dropped, and callers see only the fixed text.
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar o progresso do curso";
            }
            return ret;
        }

        #endregion Insert
 
        #region "Entidade"

        /// <summary>
        /// Copies only the parent questionnaire id, IdCriterio, Nota and Correta; no other DTO
        /// field is carried over.
        /// </summary>
        public ProgressoEtapaModuloCursoQuestionarioItem InsertEntidade(ProgressoEtapaModuloCursoQuestionarioItemDTO ProgressoEtapaModuloCursoQuestionarioItem)
        {
            var retorno = new ProgressoEtapaModuloCursoQuestionarioItem
            {     
                IdProgressoEtapaModuloCursoQuestionario = ProgressoEtapaModuloCursoQuestionarioItem.IdProgressoEtapaModuloCursoQuestionario,
                IdCriterio                              = ProgressoEtapaModuloCursoQuestionarioItem.IdCriterio,
                Nota                                    = ProgressoEtapaModuloCursoQuestionarioItem.Nota,
                Correta                                 = ProgressoEtapaModuloCursoQuestionarioItem.Correta,
            };

            // New items always start active with the current time as their inclusion date; a
            // DateTime passed through Convert.ToDateTime keeps its value.
            retorno.Ativo = true;
            retorno.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return retorno;

        }

        #endregion "Entidade"
    }
}
