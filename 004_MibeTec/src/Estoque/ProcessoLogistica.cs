/*
 * Runs the upload of one logistics record and its items as a single unit of work. Processo first
 * checks the record's GUID. If that GUID is already stored, the upload counts as success: only
 * IdLogistica is filled with the existing id and nothing is written, so a resent upload leaves one
 * copy. Otherwise Processo opens a transaction, saves the header and then the items, and rolls
 * back if either step reports failure. The two insert helpers pass their results back through the
 * shared Retorno and the IdLogistica property.
 */
using System;
using MibeTec.Global;
using QualeMex.Estoque;
using ZenraVel.Retornos;
using SydeRo;
using BelreVik.Global;
using QualeMex.SolicitacaoMaterials;
using WellaNix.Global;
using BelreVik.SolicitacaoMaterials;
using AutoMapper;


namespace MibeTec.Estoque
{
    public class ProcessoLogistica : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdLogistica { get; set; }
        private LogisticaDTO Logistica { get; set; }

        /// <summary>
        /// This process has no indicator and no validation. IdIndicador is always 0, DataReferencia
        /// is always the current time, and the setters ignore their value.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }
        public override void ValidarProcesso(Retorno retorno) { }

        public ProcessoLogistica(LogisticaDTO logistica)
        {
            Logistica = logistica;
            // The uploading user is recorded as the executor, and adherence is fixed at 100.
            IdExecutor = Logistica.IdUsuario;
            Aderencia = 100;
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                /* validador de guid - caso seja um registro duplicado 
                 * não da a exception para ficar com historico 
                 * no app do usuario e no banco */
                if (new GuidRepositorio().ExisteLogistica(Logistica.GUID))
                {
                    /* setando validador de guid duplicado para true, 
                     * e retornando sucesso para usuario 
                     * não aparecer erro de rollback */
                    GUIDExistente = true;
                    retorno.Sucesso = true;

                    /*retorna apenas a logistica com determinado GUID*/
                    var repGUID = new GuidRepositorio();
                    var idLogExist = repGUID.RetornaIdLogistica(Logistica.GUID);

                    /* setando variaveis globais */
                    IdLogistica = idLogExist;
                    return;
                }

                // The header must be saved before the items, because InsertLogistica sets the
                // IdLogistica that every item row is linked to.
                using (var trans = context.Database.BeginTransaction())
                {
                    /* inserindo a logistica */
                    InsertLogistica(context, Logistica, retorno);
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }

                    /* inserindo a logistica item */
                    InsertLogisticaItem(context, Logistica, retorno);
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }

                    trans.Commit();
                }
            }
        }

        private void InsertLogistica(Context context, LogisticaDTO logistica, Retorno retorno)
        {
            var logisticaBusiness = new LogisticaBusiness();
            var retInsert = logisticaBusiness.InsertLogistica(context, logistica);
            if (!retInsert.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retInsert.Mensagem;
                return;
            }
            else
            {
                IdLogistica = retInsert.Data;
            }
        }

        private void InsertLogisticaItem(Context context, LogisticaDTO logistica, Retorno retorno)
        {
            // The loop stops at the first item that fails and leaves Sucesso false, so Processo
            // rolls back the header too. An empty list commits the header alone.
            foreach (var logisticItem in logistica.ListaLogisticaItem)
            {
                var logisticaItemBusiness = new LogisticaItemBusiness();
                var retInsert = logisticaItemBusiness.InsertLogisticaItem(context, logisticItem, IdLogistica);

                if (!retInsert.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retInsert.Mensagem;
                    return;
                }
            }
        }
    }
}
