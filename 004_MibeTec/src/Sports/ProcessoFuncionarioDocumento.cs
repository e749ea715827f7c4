/*
 * Inserts a document and links it to an employee as one database transaction. Processo opens a
 * single Context and transaction and lets InsertDocumento create the document through
 * DocumentoBusiness and keep its Id. InsertFuncionarioDocumento then writes that Id into the DTO
 * and creates the link through UsuarioDocumentoBusiness on the same Context. A failed step sets
 * Sucesso false and rolls everything back; otherwise both rows are committed together.
 */
using MibeTec.Clientes;
using MibeTec.Global;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Retornos;
using System;

namespace MibeTec.Sports
{
    public class ProcessoFuncionarioDocumento : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdDocumento { get; set; }
        private FuncionarioDocumentoDTO FuncionarioDocumento { get; set; }
        
        /// <summary>
        /// This process has no indicator, and its reference date is always the current time. Values
        /// assigned to either property are discarded, and ValidarProcesso accepts every input.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public override void ValidarProcesso(Retorno retorno)
        {
            return;
        }

        public ProcessoFuncionarioDocumento(FuncionarioDocumentoDTO funcionarioDocumento)
        {
            FuncionarioDocumento = funcionarioDocumento;
        }

        /// <summary>
        /// The steps only ever set Sucesso to false, so the caller's Retorno must arrive with
        /// Sucesso true or the transaction is rolled back even after both inserts succeed. On
        /// commit, Mensagem holds the link step's message.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            using (var transap = context.Database.BeginTransaction())
            {
                InsertDocumento(context, retorno);
                if (!retorno.Sucesso)
                {
                    transap.Rollback();
                    return;
                }

                InsertFuncionarioDocumento(context, retorno);
                if (!retorno.Sucesso)
                {
                    transap.Rollback();
                    return;
                }

                transap.Commit();
            }
        }

        private void InsertDocumento(Context context, Retorno retorno)
        {
            DocumentoBusiness documentoBusiness = new DocumentoBusiness();
            var documentoRetorno = documentoBusiness.InsertDocumento(context, FuncionarioDocumento.Documento);
            if (!documentoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = documentoRetorno.Mensagem;
                return;
            }
            else { retorno.Mensagem = documentoRetorno.Mensagem; }

            IdDocumento = documentoRetorno.Data;
        }

        private void InsertFuncionarioDocumento(Context context, Retorno retorno)
        {
            // Must run after InsertDocumento, because the link needs the document Id that step
            // stored.
            FuncionarioDocumento.IdDocumento = IdDocumento;
            UsuarioDocumentoBusiness usuarioDocumentoBusiness = new UsuarioDocumentoBusiness();
            var retornoFuncionarioDocumento = usuarioDocumentoBusiness.InsertUsuarioDocumento(context, FuncionarioDocumento);
            if (!retornoFuncionarioDocumento.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoFuncionarioDocumento.Mensagem;
                return;
            }
            else { retorno.Mensagem = retornoFuncionarioDocumento.Mensagem; }
        }
    }
}
