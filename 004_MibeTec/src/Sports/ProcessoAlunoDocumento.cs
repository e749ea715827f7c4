/*
 * Stores a document and links it to a student in one database transaction. Processo opens a
 * context and a transaction, runs InsertDocumento and then InsertAlunoDocumento, and rolls back as
 * soon as either step reports failure through the shared Retorno. The two steps must run in this
 * order because the first records the new document id in IdDocumento and the second copies it into
 * the link DTO.
 */
using AutoMapper;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Retornos;
using System;

namespace MibeTec.Sports
{
    public class ProcessoAlunoDocumento : Global.ProcessoGame
    {
        /// <summary>
        /// Fixed values that satisfy the base class; the setters discard assignments.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }
        public int IdJsonRetorno { get; set; }
        public int IdDocumento { get; set; }
        AlunoDocumentoDTO AlunoDocumento { get; set; }

        /// <summary>
        /// No validation is done before Processo.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }
        public ProcessoAlunoDocumento(AlunoDocumentoDTO alunoDocumento)
        {
            AlunoDocumento = alunoDocumento;
        }
        /// <summary>
        /// Neither step sets Sucesso to true, so the commit depends on retorno arriving with
        /// Sucesso true and no step failing.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    InsertDocumento(context, retorno);
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }
                    InsertAlunoDocumento(context, retorno);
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
            var retornoDocumento = new DocumentoBusiness().InsertDocumento(context, AlunoDocumento.Documento);
            if (!retornoDocumento.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoDocumento.Mensagem;
                return;
            }
            // On success the document step's message is kept, and the link step's message later
            // replaces it.
            retorno.Mensagem = retornoDocumento.Mensagem;
            IdDocumento = retornoDocumento.Data;
        }
        private void InsertAlunoDocumento(Context context, Retorno retorno)
        {
            AlunoDocumento.IdDocumento = IdDocumento;
            var retornoAlunoDocumento = new AlunoDocumentoBusiness().InsertAlunoDocumento(context, AlunoDocumento);
            if (!retornoAlunoDocumento.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAlunoDocumento.Mensagem;
                return;
            }
            retorno.Mensagem = retornoAlunoDocumento.Mensagem;
        }
    }
}
