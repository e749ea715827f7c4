/*
 * Stores a document and then the row that names its responsible party and points to that document,
 * inside one transaction on one Context. InsertDocumento must run first because it sets
 * IdDocumento, which InsertResponsavelDocumento copies into the DTO before saving it. A failure in
 * either step rolls back and returns, and success commits. Each step overwrites retorno.Mensagem,
 * so on success it holds the message from the second insert.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using QualeMex.Sports;
using ZenraVel.Retornos;
using System;
using System.Web;

namespace MibeTec.Sports
{
    public class ProcessoResponsavelDocumento : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        /// <summary>
        /// Stays 0 until InsertDocumento succeeds; after that it holds the new document id and can
        /// be read once Processo has run.
        /// </summary>
        public int IdDocumento { get; set; }
        ResponsavelDocumentoDTO ResponsavelDocumento { get; set; }

        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public ProcessoResponsavelDocumento(ResponsavelDocumentoDTO responsavelDocumento)
        {
            this.ResponsavelDocumento = responsavelDocumento;
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var transacao = context.Database.BeginTransaction())
                {
                    InsertDocumento(context, retorno);
                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    InsertResponsavelDocumento(context, retorno);
                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                        return;
                    }

                    transacao.Commit();
                }
            }
        }

        void InsertDocumento(Context context, Retorno retorno)
        {
            var documentoRetorno = new DocumentoBusiness().InsertDocumento(context, ResponsavelDocumento.Documento);
            if (!documentoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = documentoRetorno.Mensagem;
                return;
            }

            // On success the business message is passed on as well, though
            // InsertResponsavelDocumento replaces it if it also runs.
            retorno.Mensagem = documentoRetorno.Mensagem;
            IdDocumento = documentoRetorno.Data;
        }

        void InsertResponsavelDocumento(Context context, Retorno retorno)
        {
            // This depends on InsertDocumento having run first in Processo; called alone it would
            // store a 0 document id.
            ResponsavelDocumento.IdDocumento = IdDocumento;

            var responsavelDocumentoRetorno = new ResponsavelDocumentoBusiness().InsertResponsavelDocumento(context, ResponsavelDocumento);
            if (!responsavelDocumentoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = responsavelDocumentoRetorno.Mensagem;
                return;
            }
            retorno.Mensagem = responsavelDocumentoRetorno.Mensagem;
        }
    }
}
