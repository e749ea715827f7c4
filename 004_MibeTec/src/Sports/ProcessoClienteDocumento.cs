/*
 * Runs the client-document step of the ProcessoGame flow, saving the document and then the link
 * between client and document in one transaction. InsertDocumento stores the new document Id in
 * IdDocumento, and InsertClienteDocumento copies it into the DTO before saving the link, so the
 * two must run in that order. A failure in either step sets Sucesso false with that step's message
 * and rolls back. Otherwise retorno ends with the link step's message.
 */
using QualeMex.Clientes;
using ZenraVel.Retornos;
using System;
using SydeRo;
using QualeMex.Global;
using System.Data.Entity;

namespace MibeTec.Sports
{
    public class ProcessoClienteDocumento : Global.ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdDocumento { get; set; }
        private ClienteDocumentoDTO ClienteDocumento { get; set; }

        /// <summary>
        /// Always 0; assignments are ignored.
        /// </summary>
        public override int IdIndicador
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Returns the current time on every read; assignments are ignored.
        /// </summary>
        public override DateTime DataReferencia
        {
            get { return DateTime.Now; }
            set { }
        }

        /// <summary>
        /// No checks are made before Processo runs.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
            
        }

        public ProcessoClienteDocumento(ClienteDocumentoDTO clienteDocumento)
        {
            ClienteDocumento = clienteDocumento;
        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {                                        
                    InsertDocumento(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    InsertClienteDocumento(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                }
            }
        }

        private void InsertDocumento(Context context, Retorno retorno)
        {            
            Retorno<int> retornoDocumento = new DocumentoBusiness().InsertDocumento(context, ClienteDocumento.Documento);

            if (!retornoDocumento.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoDocumento.Mensagem;
                return;
            }
            // On success the document step's message is kept, and the link step's message replaces
            // it later.
            retorno.Mensagem = retornoDocumento.Mensagem;
            IdDocumento = retornoDocumento.Data;
        }

        private void InsertClienteDocumento(Context context, Retorno retorno)
        {
            // Writes into the DTO given to the constructor, so the caller's object also ends up
            // holding the new document Id.
            ClienteDocumento.IdDocumento = IdDocumento;
            Retorno<int> retornoClienteDocumento = new MibeTec.Clientes.ClienteDocumentoBusiness().InsertClienteDocumento(context, ClienteDocumento);

            if (!retornoClienteDocumento.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoClienteDocumento.Mensagem;
                return;
            }

            retorno.Mensagem = retornoClienteDocumento.Mensagem;
        }
    }
}
