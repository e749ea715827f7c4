/*
 * Changes the status of one sports sale and the records tied to it inside a single database
 * transaction. Processo opens a Context and a transaction, then runs three steps on that context
 * in a fixed order: the sale status, the stock entries for the sale, then the payment status of
 * its cash-flow entries. Every step reads the sale, user, company, status and reason given to the
 * constructor, and reports through the one Retorno passed in. After each step a false Sucesso
 * rolls the whole transaction back and returns. The transaction is committed only when all three
 * steps pass.
 */
using System;
using SydeRo;
using QualeMex.Base;
using ZenraVel.Retornos;
using BelreVik.Base;
using MibeTec.Global;

namespace MibeTec.Sports
{
    public class ProcessoUpdateStatusVendaSports : ProcessoGame
    {
        public int IdStatus { get; set; }
        public int IdVenda { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public string Motivo { get; set; }

        /// <summary>
        /// Always reads as 0; any value assigned is discarded.
        /// </summary>
        public override int IdIndicador
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Each read returns the current local time; assignments are ignored.
        /// </summary>
        public override DateTime DataReferencia
        {
            get { return DateTime.Now; }
            set { }
        }

        public ProcessoUpdateStatusVendaSports(int idStatus, int idVenda, int idUsuario, int idEmpresa, string motivo)
        {
            IdStatus = idStatus;
            IdVenda = idVenda;
            IdUsuario = idUsuario;
            IdEmpresa = idEmpresa;
            Motivo = motivo;
        }

        /// <summary>
        /// Validação do Processo
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        /// <summary>
        /// Processo que será executado
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    // The context opened here is passed to each step, so their writes join this
                    // transaction.
                    UpdateStatusVendaSports(context, retorno);
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    UpdateEstoqueSports(context, retorno);
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    UpdateFluxoCaixaSports(context, IdStatus, retorno);
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Atualiza status da venda
        /// </summary>
        public Retorno UpdateStatusVendaSports(Context context, Retorno retorno)
        {
            var vendaBusiness = new VendaSportsBusiness();
            var retornoVenda = vendaBusiness.UpdateStatusVendaSports(context, IdStatus, IdVenda, IdUsuario, IdEmpresa, Motivo);

            // Copies both the flag and the message, so on success the Retorno carries this step's
            // translated message.
            retorno.Sucesso = retornoVenda.Sucesso;
            retorno.Mensagem = retornoVenda.Mensagem;
            return retorno;
        }

        /// <summary>
        /// Writes to retorno only when the stock update fails, so a successful run keeps the status
        /// step's message and flag as they were.
        /// </summary>
        public Retorno UpdateEstoqueSports(Context context, Retorno retorno)
        {
            var estoqueSportsBusiness = new EstoqueSportsBusiness();
            var retornoEstoque = estoqueSportsBusiness.AtivarDesativarByIdVenda(context, IdVenda, IdUsuario, IdEmpresa);

            if (!retornoEstoque.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoEstoque.Mensagem;
                return retorno;
            }

            return retorno;
        }

        public Retorno UpdateFluxoCaixaSports(Context context, int idStIdStatusatus, Retorno retorno)
        {
            var fluxoCaixaBusiness = new FluxoCaixaBusiness();
            // The status passed on is the IdStatus property, the same code applied to the sale in
            // the first step.
            var retornoCaixa = fluxoCaixaBusiness.UpdateStatusPagamentoByIdVenda(context, IdVenda, IdStatus, IdUsuario, IdEmpresa);

            if (!retornoCaixa.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoCaixa.Mensagem;
                return retorno;
            }

            return retorno;
        }
    }
}
