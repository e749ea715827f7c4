/*
 * Imports one support ticket (Chamado) as a ProcessoGame step, and separately stores ticket
 * attachments. Processo skips a ticket whose GUID is already recorded. Otherwise it inserts the
 * ticket inside a transaction and, only after commit, sends a notification email. Both inserts
 * follow the same pattern: duplicate check first, then a transaction, then rollback on a failed
 * Retorno.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Data.Entity;
using System.Linq;
using System.Security.Cryptography;

namespace MibeTec.Global
{
    public class ProcessoChamado : ProcessoGame
    {     
        public int IdJsonRetorno { get; set; }

        public int IdChamado { get; set; }

        ChamadoDTO Chamado { get; set; }

        #region Campos não utilizados para processo de importação do Chamado

        /// <summary>
        /// Tickets have no indicator or reference date; the getters return fixed values and the
        /// setters discard input.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        #endregion

        /// <summary>
        /// Empty, so no checks run before Processo.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public ProcessoChamado(ChamadoDTO chamado)
        {
            Chamado = chamado;
        }

        /// <summary>
        /// If the attachment GUID is already known for this ticket GUID, the method returns success
        /// without inserting, so a repeated attachment is not stored twice. On a successful insert,
        /// a history entry naming the file is written in the transaction before commit.
        /// </summary>
        public Retorno InsertChamadoAnexo(ChamadoAnexoDTO chamadoAnexo)
        {
            var retorno = new Retorno();
            using (var context = new Context())
            {
                if (new GuidRepositorio().ExisteChamadoAnexo(chamadoAnexo.GUID, chamadoAnexo.GUIDChamado))
                {
                    retorno.Sucesso = true;
                    return retorno;
                }
                using (var transaction = context.Database.BeginTransaction())
                {
                    var retornoAnexo = new ChamadoAnexoBusiness().InsertChamadoAnexo(chamadoAnexo);
                    if (!retornoAnexo.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoAnexo.Mensagem;
                        transaction.Rollback();
                        return retorno;
                    }
                    else
                    {
                        var chamadoHistorico = new ChamadoHistoricoDTO();
                        // The ticket id is resolved from its GUID; if none matches, FirstOrDefault
                        // gives 0.
                        chamadoHistorico.IdChamado = context.Chamado.Where(w => w.GUID == chamadoAnexo.GUIDChamado).Select(s => s.Id).FirstOrDefault();
                        chamadoHistorico.IdUsuario = chamadoAnexo.IdUsuario;
                        chamadoHistorico.Descricao = "Novo anexo - " + chamadoAnexo.NomeArquivo;
                        new ChamadoHistoricoBusiness().InsertChamadoHistorico(context, chamadoHistorico);
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Anexo salvo com sucesso";
                    }
                    transaction.Commit();
                    return retorno;
                }
            }
        }

        /// <summary>
        /// On a duplicate GUID, GUIDExistente is set and success is returned, so callers can tell a
        /// skipped ticket from a new one.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                if (new GuidRepositorio().ExisteChamado(Chamado.GUID))
                {
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    return;
                }

                using (var transaction = context.Database.BeginTransaction())
                {
                    //inserir o chamado e retorna o id.
                    InsertChamado(context, Chamado, retorno);
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }
                    
                    transaction.Commit();
                        // A failed send is logged and does not fail the saved ticket.
                        try
                        {
                            // retorno.Data here holds what ChamadoBusiness returned for the
                            // inserted ticket, copied over by InsertChamado.
                            new EmailBusiness().SendEmailChamado(Chamado.IdEmpresa, IdExecutor, Chamado.Descricao, retorno.Data.ToString());
                        }
                        catch (Exception ex)
                        {
                            new MibeTec.Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                        }

                        return;
                    
                }
            }
        }

        /// <summary>
        /// Copies the result of ChamadoBusiness.InsertChamado into retorno, and Processo decides
        /// between commit and rollback from it. On failure only Sucesso and Mensagem are set.
        /// </summary>
        private void InsertChamado(Context context, ChamadoDTO chamado, Retorno retorno)
        {
            var retornoPergunta = new ChamadoBusiness().InsertChamado(context, chamado);
            if (!retornoPergunta.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoPergunta.Mensagem;
                return;
            }
            retorno.Sucesso = retornoPergunta.Sucesso;
            retorno.Mensagem = retornoPergunta.Mensagem;
            retorno.Data = retornoPergunta.Data;
        }
    }
}
