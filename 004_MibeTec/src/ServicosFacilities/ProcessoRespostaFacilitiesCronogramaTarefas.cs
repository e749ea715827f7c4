/*
 * Saves one answer to a facilities schedule task, with its questionnaire answers and their item
 * answers, and then sends a notification e-mail. Processo first looks up the answer's GUID. If
 * that GUID is already stored, it returns success with the stored id and writes nothing. Otherwise
 * it opens a transaction on one Context and runs the three insert helpers in order, and a failure
 * in any of them rolls back everything. The helpers pass ids to each other through instance
 * properties: the header id feeds the questionnaire inserts, and each questionnaire id feeds that
 * questionnaire's items.
 */
using MibeTec.Formularios;
using MibeTec.Global;
using SydeRo;
using QualeMex.ServicosFacilities;
using ZenraVel.Retornos;
using BelreVik.Global;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MibeTec.ServicosFacilities
{
    public class ProcessoRespostaFacilitiesCronogramaTarefas
    {
        /// <summary>
        /// Holds the stored row's id when the GUID repeats, or the new row's id after the header
        /// insert; questionnaire rows use it as their parent key.
        /// </summary>
        public int IdRespostaFacilitiesCronogramaTarefas { get; set; }
        /// <summary>
        /// Holds the id of the questionnaire row inserted last, so each item batch is linked to its
        /// own questionnaire; it changes on every loop pass.
        /// </summary>
        public int IdRespostaFacilitiesCronogramaTarefasQuestionario { get; set; }
        /// <summary>
        /// Set to true only on the repeated-GUID path; the insert path leaves it as it is.
        /// </summary>
        public bool GUIDExistente { get; set; }
        public RespostaFacilitiesCronogramaTarefasDTO RespostaFacilitiesCronogramaTarefas { get; set; }


        public Retorno Processo(RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefas)
        {
            RespostaFacilitiesCronogramaTarefas = respostaFacilitiesCronogramaTarefas;
            Retorno retorno = new Retorno();
            using (Context context = new Context())
            {
                // The repeated-GUID check runs before any transaction is opened. On a match the
                // method returns Sucesso true with the existing id instead of inserting a second
                // copy.
                if (new GuidRepositorio().ExisteRespostaFacilitiesCronogramaTarefas(respostaFacilitiesCronogramaTarefas.GUID))
                {
                    GuidRepositorio guidRepositorio = new GuidRepositorio();
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    int Id = guidRepositorio.SelectRetornaIdRespostaFacilitiesCronogramaTarefas(respostaFacilitiesCronogramaTarefas.GUID);
                    IdRespostaFacilitiesCronogramaTarefas = Id;
                    return retorno;
                }
                else
                {
                    // The header, questionnaire and item inserts all receive this same context, so
                    // Rollback or Commit applies to all of them together.
                    using (var transaction = context.Database.BeginTransaction())
                    {
                        InsertRespostaFacilitiesCronogramaTarefas(context, RespostaFacilitiesCronogramaTarefas, retorno);
                        // The helpers only ever set Sucesso to false, so this check detects a
                        // failure in the step that just ran.
                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return retorno;
                        }

                        InsertRespostaMidiaEPIQuestionarioResposta(context, RespostaFacilitiesCronogramaTarefas, retorno);
                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return retorno;
                        }

                        // Commit happens before the report lookup and the e-mail, so a failure in
                        // either of those never undoes the saved rows.
                        transaction.Commit();

                        // The report is looked up by the newly inserted id. If the lookup fails,
                        // no e-mail is sent and the insert result is still returned.
                        Retorno<List<EmailFacilitiesCronogramaDTO>> retornoemail = new FormularioExternoBusiness().SelectRelatorioCronogramaExternoPorId(IdRespostaFacilitiesCronogramaTarefas, respostaFacilitiesCronogramaTarefas.IdEmpresa);

                        if (retornoemail.Sucesso)
                        {
                            // For this company, an answer holding this criterion gets the
                            // adherence e-mail, whether or not FormularioExterno is set; any other
                            // answer gets the external-form e-mail only when FormularioExterno is
                            // true. A failed send is logged and does not fail the saved answer.
                            try
                            {
                                if (respostaFacilitiesCronogramaTarefas.IdEmpresa == 80 && RespostaFacilitiesCronogramaTarefas.ListaRespostaFacilitiesCronogramaTarefasQuestionario.Where(w => w.IdCriterio == 2981).Any())
                                {
                                    new EmailBusiness().SendEmailAderenciaFormularioExterno(retornoemail.Data);
                                }
                                else
                                {
                                    if (RespostaFacilitiesCronogramaTarefas.FormularioExterno)
                                    {
                                        new EmailBusiness().SendEmailFormularioExterno(retornoemail.Data);
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                new MibeTec.Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                            }
                        }

                        return retorno;
                    }

                }
            }
        }

        /// <summary>
        /// Saves the header row through its business class. On failure it copies the message into
        /// retorno and leaves the id unchanged; on success it stores the new id for the
        /// questionnaire inserts.
        /// </summary>
        private void InsertRespostaFacilitiesCronogramaTarefas(Context context, RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefas, Retorno retorno)
        {
            Retorno<int> retornoRespostaFacilitiesCronogramaTarefas = new RespostaFacilitiesCronogramaTarefasBusiness().InsertRespostaFacilitiesCronogramaTarefas(context, respostaFacilitiesCronogramaTarefas);

            if (!retornoRespostaFacilitiesCronogramaTarefas.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoRespostaFacilitiesCronogramaTarefas.Mensagem;
                return;
            }
            IdRespostaFacilitiesCronogramaTarefas = retornoRespostaFacilitiesCronogramaTarefas.Data;
        }

        /// <summary>
        /// Stops at the first failure and leaves Sucesso false for Processo to roll back. For
        /// example, with two questionnaires whose second item batch fails, the first questionnaire,
        /// its items and the second questionnaire are all undone.
        /// </summary>
        private void InsertRespostaMidiaEPIQuestionarioResposta(Context context, RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefasDTO, Retorno retorno)
        {
            if (respostaFacilitiesCronogramaTarefasDTO.ListaRespostaFacilitiesCronogramaTarefasQuestionario.Any())
            {
                foreach (RespostaFacilitiesCronogramaTarefasQuestionarioDTO item in respostaFacilitiesCronogramaTarefasDTO.ListaRespostaFacilitiesCronogramaTarefasQuestionario)
                {

                    Retorno<int> retornoPerguntasSatifacaoResposta = new RespostaFacilitiesCronogramaTarefasQuestionarioBusiness().InsertRespostaFacilitiesCronogramaTarefasQuestionario(context, item, IdRespostaFacilitiesCronogramaTarefas);

                    if (!retornoPerguntasSatifacaoResposta.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoPerguntasSatifacaoResposta.Mensagem;
                        return;
                    }
                    IdRespostaFacilitiesCronogramaTarefasQuestionario = retornoPerguntasSatifacaoResposta.Data;

                    // A null item list is skipped. An empty list reaches the item helper, whose
                    // Any() check then writes nothing.
                    if (item.ListaRespostaFacilitiesCronogramaTarefasQuestionarioItem != null)
                    {
                        InsertRespostaFacilitiesCronogramaTarefasQuestionarioItem(context, item, retorno);
                        if (!retorno.Sucesso)
                        {
                            return;
                        }
                    }
                }

                // This is reached only when the list was non-empty and no insert failed; an empty
                // list leaves the message unset.
                if (retorno.Sucesso)
                {
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Enviado com Sucesso!";
                    return;
                }
            }

        }
        /// <summary>
        /// Items are saved under IdRespostaFacilitiesCronogramaTarefasQuestionario, so this must
        /// run right after its parent questionnaire is inserted.
        /// </summary>
        private void InsertRespostaFacilitiesCronogramaTarefasQuestionarioItem(Context context, RespostaFacilitiesCronogramaTarefasQuestionarioDTO respostaFacilitiesCronogramaTarefasQuestionarioDTO, Retorno retorno)
        {
            if (respostaFacilitiesCronogramaTarefasQuestionarioDTO.ListaRespostaFacilitiesCronogramaTarefasQuestionarioItem.Any())
            {
                foreach (RespostaFacilitiesCronogramaTarefasQuestionarioItemDTO item in respostaFacilitiesCronogramaTarefasQuestionarioDTO.ListaRespostaFacilitiesCronogramaTarefasQuestionarioItem)
                {
                    Retorno<int> retornogeral = new RespostaFacilitiesCronogramaTarefasQuestionarioItemBusiness().InsertRespostaFacilitiesCronogramaTarefasQuestionarioItem(context, item, IdRespostaFacilitiesCronogramaTarefasQuestionario);
                    if (!retornogeral.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornogeral.Mensagem;
                        return;
                    }
                }
            }
        }
    }
}
