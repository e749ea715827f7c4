/*
 * Saves a submitted route response together with its client visits, each visit's questionnaire
 * answers and each answer's items, and separately saves route images. Processo first asks
 * GuidRepositorio whether the response's GUID and IdTipoRota are already stored; if so it only
 * looks up the existing id, otherwise it opens a transaction and inserts level by level from the
 * top. The private insert methods pass parent ids through the instance properties IdRotaResposta
 * and IdRotaClienteResposta, each set before the next level reads it. They report failure by
 * setting Sucesso and Mensagem on the shared Retorno. Processo rolls back when a step reports
 * failure and commits only after every level has succeeded.
 */
using QualeMex.Roteirizacao;
using ZenraVel.Retornos;
using BelreVik.Global;
using System.Linq;

namespace MibeTec.Roteirizacao
{
    public class ProcessoRotaResposta
    {
        public int IdJsonRetorno { get; set; }
        /// <summary>
        /// Parent key for the rows inserted below the route response. InsertRotaResposta fills it,
        /// or Processo sets it to the stored id when the GUID was already recorded.
        /// </summary>
        public int IdRotaResposta { get; set; }
        /// <summary>
        /// Id of the client response inserted last. InsertRotaClienteResposta overwrites it for
        /// each client before that client's questionnaire answers read it, so those answers point
        /// at their own visit.
        /// </summary>
        public int IdRotaClienteResposta { get; set; }
        public int IdRotaClienteQuestionarioResposta { get; set; }
        /// <summary>
        /// Set to true only by Processo, when the response GUID was already stored and nothing was
        /// inserted; nothing in this class sets it back to false.
        /// </summary>
        public bool GUIDExistente { get; set; }
        /// <summary>
        /// Set at the start of Processo. InsertRotaClienteQuestionarioResposta reads its GUID, so
        /// the private insert path depends on Processo having run first.
        /// </summary>
        public RotaRespostaDTO RotaResposta { get; set; }

        /// <summary>
        /// Saves one image outside the route response transaction. A GUID already stored for the
        /// same GUIDRota counts as success with no insert, so a resent image is not saved twice.
        /// Otherwise the business layer's failure message is copied into the result and the
        /// transaction is rolled back.
        /// </summary>
        public Retorno InsertRotaImagemResposta(RotaImagemRespostaDTO rotaImagemResposta)
        {
            Retorno retorno = new Retorno();
            using (var context = new SydeRo.Context())
            {
                if ((new GuidRepositorio()).ExisteRotaImagemResposta(rotaImagemResposta.GUID, rotaImagemResposta.GUIDRota))
                {
                    retorno.Sucesso = true;
                    return retorno;
                }
                using (var transacao = context.Database.BeginTransaction())
                {
                    Retorno<int> retornoRotaImagem = new RotaImagemRespostaBusiness().InsertRotaImagemResposta(rotaImagemResposta);
                    if (!retornoRotaImagem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoRotaImagem.Mensagem;
                        transacao.Rollback();
                        return retorno;
                    }
                    else
                    {
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// The duplicate check makes resubmission harmless: a second call with the same GUID and
        /// IdTipoRota returns success with GUIDExistente true and IdRotaResposta set to the id
        /// stored by the first call.
        /// </summary>
        public Retorno Processo(RotaRespostaDTO rotaResposta)
        {
            RotaResposta = rotaResposta;
            Retorno retorno = new Retorno();
            using (var context = new SydeRo.Context())
            {
                if ((new GuidRepositorio()).ExisteRotaResposta(RotaResposta.GUID, RotaResposta.IdTipoRota))
                {
                    GuidRepositorio aGuidRepositorio = new GuidRepositorio();
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    var IdRotaRepostaExistente = aGuidRepositorio.RetornaIdRotaResposta(RotaResposta.GUID, RotaResposta.IdTipoRota);
                    IdRotaResposta = IdRotaRepostaExistente;
                    return retorno;
                }
                using (var transacao = context.Database.BeginTransaction())
                {
                    // The route response goes first because the id it stores in IdRotaResposta is
                    // the parent key every client row needs.
                    InsertRotaResposta(context, RotaResposta, retorno);
                    // The helpers do not throw on a failed save; they set retorno.Sucesso to
                    // false. It is checked after each step so the rollback happens before anything
                    // else runs.
                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback(); return retorno;
                    }
                    InsertRotaClienteResposta(context, RotaResposta, retorno);
                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback(); return retorno;
                    }
                    transacao.Commit();
                    return retorno;
                }
            }
        }

        private void InsertRotaResposta(SydeRo.Context context,
                                        RotaRespostaDTO rotaResposta,
                                        Retorno retorno)
        {
            RotaRespostaBusiness aRotaClienteBusiness = new RotaRespostaBusiness();
            Retorno<int> retornoRotaCliente = aRotaClienteBusiness.InsertRotaResposta(context, rotaResposta);
            if (!retornoRotaCliente.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoRotaCliente.Mensagem;
                return;
            }
            // Only reached on success; a failed save leaves IdRotaResposta untouched.
            IdRotaResposta = retornoRotaCliente.Data;
        }

        /// <summary>
        /// Works client by client, inserting the visit and then its questionnaire answers before
        /// moving on. The first failure at either level ends the loop and leaves the rollback to
        /// Processo. An empty list inserts nothing and leaves retorno as it was.
        /// </summary>
        private void InsertRotaClienteResposta(SydeRo.Context context,
                                               RotaRespostaDTO rotaResposta,
                                               Retorno retorno)
        {
            foreach (var rotaClienteResposta in rotaResposta.ListaRotaClienteResposta)
            {
                RotaClienteRespostaBusiness aRotaClienteRespostaBusiness = new RotaClienteRespostaBusiness();
                Retorno<int> retornoRotaClienteResposta = aRotaClienteRespostaBusiness.InsertRotaClienteResposta(context, rotaClienteResposta, IdRotaResposta);
                if (!retornoRotaClienteResposta.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoRotaClienteResposta.Mensagem;
                    return;
                }
                IdRotaClienteResposta = retornoRotaClienteResposta.Data;
                InsertRotaClienteQuestionarioResposta(context, rotaClienteResposta, retorno);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Each answer is saved with both parent ids taken from the instance properties, and then
        /// its items are saved under the new answer id.
        /// </summary>
        private void InsertRotaClienteQuestionarioResposta(SydeRo.Context context,
                                                           RotaClienteRespostaDTO rotaClienteResposta,
                                                           Retorno retorno)
        {
            if (rotaClienteResposta.ListaRotaClienteQuestionarioResposta.Any())
            {
                foreach (var rotaClienteQuestionarioResposta in rotaClienteResposta.ListaRotaClienteQuestionarioResposta)
                {
                    // The existence check uses the route response GUID from RotaResposta, not the
                    // answer's own GUID, so it gives the same result for every answer. When it
                    // reports a stored record, the method returns success and skips this answer
                    // and all remaining ones for the current client.
                    if ((new GuidRepositorio()).ExisteRotaClienteQuestionarioResposta(RotaResposta.GUID))
                    {
                        retorno.Sucesso = true;
                        return;
                    }
                    RotaClienteQuestionarioRespostaBusiness aRotaClienteQuestionarioRespostaBusiness = new RotaClienteQuestionarioRespostaBusiness();
                    // A failed save stops the processing, so no items are saved without a parent Id.
                    var retornoRotaClienteQuestionario = aRotaClienteQuestionarioRespostaBusiness.InsertRotaClienteQuestionarioResposta(context, rotaClienteQuestionarioResposta, IdRotaResposta, IdRotaClienteResposta);
                    if (!retornoRotaClienteQuestionario.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoRotaClienteQuestionario.Mensagem;
                        return;
                    }
                    // Items are inserted only when the list exists; a null list means the answer
                    // has no items.
                    if (rotaClienteQuestionarioResposta.ListaRotaClienteQuestionarioItemResposta != null)
                    {
                        InsertRotaClienteQuestionarioItemResposta(context, rotaClienteQuestionarioResposta, retorno, retornoRotaClienteQuestionario.Data);
                        if (!retorno.Sucesso)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves each item under the given answer id, creating a business object per item. It stops
        /// at the first failed save and copies that save's message into retorno.
        /// </summary>
        private void InsertRotaClienteQuestionarioItemResposta(SydeRo.Context context,
                                                               RotaClienteQuestionarioRespostaDTO rotaClienteQuestionarioResposta,
                                                               Retorno retorno,
                                                               int idRotaClienteQuestionarioResposta)
        {
            if (rotaClienteQuestionarioResposta.ListaRotaClienteQuestionarioItemResposta.Any())
            {
                foreach (var rotaClienteQuestionarioItemResposta in rotaClienteQuestionarioResposta.ListaRotaClienteQuestionarioItemResposta)
                {
                    RotaClienteQuestionarioRespostaBusiness aRotaClienteQuestionarioRespostaBusiness = new RotaClienteQuestionarioRespostaBusiness();
                    Retorno<int> retornoRotaClienteQuestionarioItem = aRotaClienteQuestionarioRespostaBusiness.InsertRotaClienteQuestionarioItemResposta(context, rotaClienteQuestionarioItemResposta, idRotaClienteQuestionarioResposta);
                    if (!retornoRotaClienteQuestionarioItem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoRotaClienteQuestionarioItem.Mensagem;
                        return;
                    }
                }
            }
        }
    }
}
