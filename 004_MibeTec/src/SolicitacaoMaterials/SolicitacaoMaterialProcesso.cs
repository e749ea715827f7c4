/*
 * Runs a whole material request as one database transaction: the request header, its lines and an
 * initial status, then each client answer with its questionnaire answers and their item answers.
 * Processar calls ValidarProcesso, which does nothing, and then Processo. Processo first looks up
 * the request GUID; when the GUID is already stored, it reports success with the stored id and
 * writes nothing. Otherwise the insert helpers share one Context and pass ids down through
 * properties. Any helper that fails sets Sucesso false on the shared Retorno, which makes Processo
 * roll back.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.SolicitacaoMaterials;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Data.Entity;
using System.Linq;

namespace MibeTec.SolicitacaoMaterials
{
    public class SolicitacaoMaterialProcesso : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        /// <summary>
        /// Set after the header is saved, or from the stored request when the GUID repeats. The
        /// line, status and answer inserts read it, so they must run after it is set.
        /// </summary>
        public int IdSolicitacaoMaterial { get; set; }
        /// <summary>
        /// Holds the Id of the client answer currently being processed. It changes on each pass of
        /// the client answer loop, and questionnaire answers take the value from the current pass.
        /// </summary>
        public int IdSolicitacaoMaterialClienteResposta { get; set; }


        public SolicitacaoMaterialDTO SolicitacaoMaterial { get; set; }
        private SolicitacaoMaterialRequisicaoDTO SolicitacaoMateriaRequisicao { get; set; }
        /// <summary>
        /// Fixed at zero; assignments are ignored.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        /// <summary>
        /// Returns the current time on every read; assignments are ignored.
        /// </summary>
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        /// <summary>
        /// Order matters: lines, status and client answers all use the header's id, so the header
        /// is saved first. Each later step runs only if the steps before it left Sucesso true.
        /// </summary>
        private void InsertSolicitacaoMaterial(Context context, SolicitacaoMaterialRequisicaoDTO solicitacaoMaterial, Retorno retorno)
        {
            var retornoSolicitacaoMaterial = new SolicitacaoMaterialBusiness().InsertSolicitacaoMaterial(context, solicitacaoMaterial);

            if (!retornoSolicitacaoMaterial.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoSolicitacaoMaterial.Mensagem;
                return;
            }
            // The header's message is copied even on success. The status and answer steps set no
            // message on success, so a full success ends with this text and a later failure
            // replaces it.
            retorno.Mensagem = retornoSolicitacaoMaterial.Mensagem;

            // Lines are optional: a null list skips them, while an empty list loops zero times.
            if (solicitacaoMaterial.ListaSolicitacaoMaterialItem != null)
            {
                IdSolicitacaoMaterial = retornoSolicitacaoMaterial.Data.IdSolicitacaoMaterial;
                InsertPedidoItem(context, solicitacaoMaterial, retorno);
                if (!retorno.Sucesso) return;
            }

            if (retornoSolicitacaoMaterial.Sucesso)
            {
                IdSolicitacaoMaterial = retornoSolicitacaoMaterial.Data.IdSolicitacaoMaterial;
                InsertStatusSolicitacaoMaterial(context, retorno);
                if (!retorno.Sucesso) return;
            }

            if (retornoSolicitacaoMaterial.Sucesso)
            {
                IdSolicitacaoMaterial = retornoSolicitacaoMaterial.Data.IdSolicitacaoMaterial;
                InsertSolicitacaoMaterialClienteResposta(context, solicitacaoMaterial, retorno);
            }
        }

        /// <summary>
        /// Stops at the first line that fails and copies its message. Lines saved before it are
        /// undone only by the rollback in Processo.
        /// </summary>
        private void InsertPedidoItem(Context context, SolicitacaoMaterialRequisicaoDTO solicitacaoMaterial, Retorno retorno)
        {
            foreach (var solicitacaoMaterialItem in solicitacaoMaterial.ListaSolicitacaoMaterialItem)
            {
                var retornoSolicitacaoMaterial = new SolicitacaoMaterialItemBusiness().InsertSolicitacaoMaterialItem(context, solicitacaoMaterialItem, IdSolicitacaoMaterial);

                if (!retornoSolicitacaoMaterial.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSolicitacaoMaterial.Mensagem;
                    return;
                }
            }
        }
        private void InsertStatusSolicitacaoMaterial(Context context,  Retorno retorno)
        {
            // The DTO starts empty because StatusSolicitacaoMaterialBusiness fills in the fixed
            // description, type and color and takes the request id from the argument.
            var statusSolictacao = new StatusSolicitacaoMaterialRequisicaoDTO();
            var retornoStatusSolicitacaoMaterial = new StatusSolicitacaoMaterialBusiness().InsertStatusSolicitacaoMaterial(context, statusSolictacao, IdSolicitacaoMaterial);

            if (!retornoStatusSolicitacaoMaterial.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoStatusSolicitacaoMaterial.Mensagem;
                return;
            }
        }
        /// <summary>
        /// Each client answer is saved and its questionnaire answers are written before the loop
        /// moves to the next client answer, so rows are written in list order.
        /// </summary>
        private void InsertSolicitacaoMaterialClienteResposta(Context context, SolicitacaoMaterialRequisicaoDTO solicitacaoMaterial, Retorno retorno)
        {
            foreach (var solicitacaoMaterialClienteResposta in solicitacaoMaterial.ListaSolicitacaoMaterialClienteResposta)
            {
                var retornoSolicitacaoMaterial = new SolicitacaoMaterialClienteRespostaBusiness().InsertSolicitacaoMaterialClienteResposta(context, solicitacaoMaterialClienteResposta, IdSolicitacaoMaterial);
                if (!retornoSolicitacaoMaterial.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSolicitacaoMaterial.Mensagem;
                    return;
                }
                // Must be set before the questionnaire call below, which reads this property
                // instead of taking the id as an argument.
                IdSolicitacaoMaterialClienteResposta = retornoSolicitacaoMaterial.Data;

                InsertSolicitacaoMaterialClienteQuestionarioResposta(context, solicitacaoMaterialClienteResposta, retorno);
                if (!retorno.Sucesso) return;
            }
        }

        private void InsertSolicitacaoMaterialClienteQuestionarioResposta(Context context, SolicitacaoMaterialClienteRespostaDTO solicitacaoMaterialClienteResposta, Retorno retorno)
        {
            // An empty list saves nothing for this client answer and leaves Sucesso unchanged.
            if (solicitacaoMaterialClienteResposta.ListaSolicitacaoMaterialClienteQuestionarioResposta.Any())
            {
                foreach (var solicitacaoMaterialClienteQuestionarioResposta in solicitacaoMaterialClienteResposta.ListaSolicitacaoMaterialClienteQuestionarioResposta)
                {
                    // If the save fails, the loop stops and no item answers are saved for it.
                    var retornoSolicitacaoMaterial = new SolicitacaoMaterialClienteQuestionarioRespostaBusiness().InsertSolicitacaoMaterialClienteQuestionarioResposta(context, solicitacaoMaterialClienteQuestionarioResposta, IdSolicitacaoMaterial, IdSolicitacaoMaterialClienteResposta);
                    if (!retornoSolicitacaoMaterial.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoSolicitacaoMaterial.Mensagem;
                        return;
                    }

                    // Item answers are optional per questionnaire answer; a null list skips them.
                    if (solicitacaoMaterialClienteQuestionarioResposta.ListaSolicitacaoMaterialClienteQuestionarioItemResposta != null)
                    {
                        // retornoSolicitacaoMaterial.Data is the new questionnaire answer Id,
                        // passed as the parent key of its item answers.
                        InsertSolicitacaoMaterialClienteQuestionarioItemResposta(context, solicitacaoMaterialClienteQuestionarioResposta, retorno, retornoSolicitacaoMaterial.Data);
                        if (!retorno.Sucesso) return;
                    }
                }
            }
        }

        private void InsertSolicitacaoMaterialClienteQuestionarioItemResposta(Context context, SolicitacaoMaterialClienteQuestionarioRespostaDTO solicitacaoMaterialClienteQuestionarioResposta, Retorno retorno, int idSolicitacaoMaterialClienteQuestionarioResposta)
        {
            // An empty list leaves the shared Retorno as it is.
            if (solicitacaoMaterialClienteQuestionarioResposta.ListaSolicitacaoMaterialClienteQuestionarioItemResposta.Any())
            {
                foreach (var solicitacaoMaterialClienteQuestionarioItemResposta in solicitacaoMaterialClienteQuestionarioResposta.ListaSolicitacaoMaterialClienteQuestionarioItemResposta)
                {
                    var retornoSolicitacaoMaterial = new SolicitacaoMaterialClienteQuestionarioRespostaBusiness()
                        .InsertSolicitacaoMaterialClienteQuestionarioItemResposta(context, solicitacaoMaterialClienteQuestionarioItemResposta, idSolicitacaoMaterialClienteQuestionarioResposta);

                    if (!retornoSolicitacaoMaterial.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoSolicitacaoMaterial.Mensagem;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Only keeps the request; nothing is read or saved until Processar runs.
        /// </summary>
        public SolicitacaoMaterialProcesso(SolicitacaoMaterialRequisicaoDTO solicitacaoMateriaRequisicao) : base()
        {
            SolicitacaoMateriaRequisicao = solicitacaoMateriaRequisicao;
        }

        public override void ValidarProcesso(Retorno retorno)
        { }

        /// <summary>
        /// Validation and processing share one Retorno, and the first failure is returned at once.
        /// On success, Data is set to the SolicitacaoMaterial property.
        /// </summary>
        public override Retorno Processar()
        {
            var retorno = new Retorno();
            ValidarProcesso(retorno);
            if (!retorno.Sucesso) return retorno;

            Processo(retorno);
            if (!retorno.Sucesso) return retorno;

            retorno.Data = SolicitacaoMaterial;
            return retorno;
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                var guidRepositorio = new GuidRepositorio();
                // When the GUID repeats, the request was already stored, so the caller gets the
                // same success text as a first insert, with the stored id. Sending the same
                // request again does not create a second one.
                if (guidRepositorio.ExisteSolicitacaoMaterial(SolicitacaoMateriaRequisicao.GUID))
                {
                    var guidRepo = new GuidRepositorio();

                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    var idSolicitacaoMaterial = guidRepo.RetornaIdSolicitacaoMaterial(SolicitacaoMateriaRequisicao.GUID);
                    IdSolicitacaoMaterial = idSolicitacaoMaterial;

                    retorno.Mensagem = "Solicitação incluída com sucesso!";
                    return;
                }

                // All inserts use this context, so one Rollback undoes the header, lines, status
                // and answers together. Commit runs only when every step left Sucesso true.
                using (DbContextTransaction dbContextTransaction = context.Database.BeginTransaction())
                {
                    //Insert solicitação Material
                    InsertSolicitacaoMaterial(context, SolicitacaoMateriaRequisicao, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }
                    dbContextTransaction.Commit();
                    return;
                }
            }
        }
    }
}
