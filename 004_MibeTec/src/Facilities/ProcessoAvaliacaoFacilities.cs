/*
 * Saves a complete facilities evaluation as one game process: the header, its questionnaire
 * answers and each answer's items, all inside one database transaction. Processo first checks
 * through GuidRepositorio whether the evaluation GUID is already stored, and treats a repeat as
 * success without writing. Each helper reports failure only by setting the shared retorno to false
 * and copying the message, and Processo rolls back on the first such failure. The header must be
 * inserted first, because its new Id, kept in IdAvaliacaoFacilities, is the parent key for every
 * answer. Each answer's own Id is in turn the parent key for its items.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Facilities;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Linq;

namespace MibeTec.Facilities
{
    public class ProcessoAvaliacaoFacilities : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdAvaliacaoFacilities { get; set; }
        
        private AvaliacaoFacilitiesDTO AvaliacaoFacilities { get; set; }
        /// <summary>
        /// Fixed overrides: IdIndicador is always 0 and DataReferencia is always the current time,
        /// and both setters discard the value.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        /// <summary>
        /// No validation runs before Processo.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno) { }
        
        public ProcessoAvaliacaoFacilities(AvaliacaoFacilitiesDTO avaliacaoFacilities)
        {
            AvaliacaoFacilities = avaliacaoFacilities;
        }

        public override void Processo(Retorno retorno)
        {
            // A new Context is opened for this call and disposed at the end, and every insert
            // below is handed this same context.
            using (var context = new Context())
            {
                var guidRepositorio = new GuidRepositorio();

                // A GUID already stored for this functionality type means the evaluation was sent
                // before. The method reports success and writes nothing, so a repeated submission
                // inserts nothing.
                if (guidRepositorio.ExisteAvaliacaoFacilities(AvaliacaoFacilities.GUID, AvaliacaoFacilities.IdTipoFuncionalidade))
                {
                    retorno.Sucesso = true;
                    return;
                }

                // Inicia a transação
                using (var tran = context.Database.BeginTransaction())
                {
                    InsertAvaliacaoFacilities(context, AvaliacaoFacilities, retorno);
                    // This check reads the shared retorno, which the helpers only ever set to
                    // false, so a false already present on entry would also cause a rollback.
                    if (!retorno.Sucesso)
                    {
                        tran.Rollback();
                        return;
                    }

                    InsertAvaliacaoFacilitiesQuestionario(context, AvaliacaoFacilities, retorno);
                    if (!retorno.Sucesso)
                    {
                        tran.Rollback();
                        return;
                    }

                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// The new header Id is stored in IdAvaliacaoFacilities only on success; the answer inserts
        /// read that property afterwards.
        /// </summary>
        private void InsertAvaliacaoFacilities(Context context, AvaliacaoFacilitiesDTO avaliacaoFacilities, Retorno retorno)
        {
            var ret = new AvaliacaoFacilitiesBusiness().InsertAvaliacaoFacilities(context, avaliacaoFacilities);

            if (!ret.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ret.Mensagem;
                return;
            }

            this.IdAvaliacaoFacilities = ret.Data;
        }

        private void InsertAvaliacaoFacilitiesQuestionario(Context context, AvaliacaoFacilitiesDTO avaliacaoFacilities, Retorno retorno)
        {
            // Answers are inserted in list order, and the loop stops at the first failure, leaving
            // later answers unsaved while Processo rolls back the rows already written. Example:
            // with two answers, the first holding three items, a failure on the second item
            // returns before the third item and the second answer are tried.
            if (avaliacaoFacilities.ListaAvaliacaoFacilitiesQuestionario.Any())
            {
                foreach (var avaliacaoFacilitiesQuestionario in avaliacaoFacilities.ListaAvaliacaoFacilitiesQuestionario)
                {
                    var ret = new AvaliacaoFacilitiesQuestionarioBusiness().InsertAvaliacaoFacilitiesQuestionario(context, avaliacaoFacilitiesQuestionario, IdAvaliacaoFacilities);

                    if (!ret.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = ret.Mensagem;
                        return;
                    }

                    // Inserir fuinalidade avaliacao items
                    if (avaliacaoFacilitiesQuestionario.ListaAvaliacaoFacilitiesQuestionarioItem != null)
                    {
                        // ret.Data is the Id just given to this answer, so its items are linked to
                        // the answer, not to the evaluation header.
                        InsertAvaliacaoFacilitiesQuestionarioItem(context, avaliacaoFacilitiesQuestionario, retorno, ret.Data);
                        if (!retorno.Sucesso)
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void InsertAvaliacaoFacilitiesQuestionarioItem(Context context, AvaliacaoFacilitiesQuestionarioDTO avaliacaoFacilitiesQuestionario, Retorno retorno, int idAvaliacaoFacilitiesQuestionario)
        {
            // Each item is saved with the same parent answer Id, and the first failure copies its
            // message into retorno and stops the loop.
            if (avaliacaoFacilitiesQuestionario.ListaAvaliacaoFacilitiesQuestionarioItem.Any())
            {
                foreach (var avaliacaoFacilitiesQuestionarioItem in avaliacaoFacilitiesQuestionario.ListaAvaliacaoFacilitiesQuestionarioItem)
                {
                    var ret = new AvaliacaoFacilitiesQuestionarioItemBusiness().InsertAvaliacaoQuestionarioItem(context, avaliacaoFacilitiesQuestionarioItem, idAvaliacaoFacilitiesQuestionario);

                    if (!ret.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = ret.Mensagem;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Saves one answer image on its own, outside Processo. A GUID pair that is already stored
        /// returns success without saving. The image business call is not handed this context and
        /// runs its own lookup and save; Rollback is called on the transaction opened here only
        /// when that call fails.
        /// </summary>
        public Retorno InsertAvaliacaoFacilitiesQuestionarioImagem(AvaliacaoFacilitiesQuestionarioImagemDTO avaliacaoFacilitiesQuestionarioImagem)
        {
            var ret = new Retorno();

            using (var context = new Context())
            {
                var guidRepositorio = new GuidRepositorio();

                if (guidRepositorio.ExisteAvaliacaoFacilitiesQuestionarioImagem(avaliacaoFacilitiesQuestionarioImagem.GUID, avaliacaoFacilitiesQuestionarioImagem.GUIDAvaliacaoFacilitiesQuestionario))
                {
                    ret.Sucesso = true;
                    return ret;
                }

                // Inicia a transação
                using (var tran = context.Database.BeginTransaction())
                {
                    var retBusiness = new AvaliacaoFacilitiesQuestionarioImagemBusiness().InsertAvaliacaoFacilitiesQuestionarioImagem(avaliacaoFacilitiesQuestionarioImagem);

                    if (!retBusiness.Sucesso)
                    {
                        ret.Sucesso = false;
                        ret.Mensagem = retBusiness.Mensagem;
                        tran.Rollback();
                    }
                }
            }
            return ret;
        }
    }
}
