/*
 * Saves a sale and its items as one unit of work. Processo opens a context and a transaction, runs
 * InsertUpdateVendaSports, and commits only if the shared Retorno is not marked failed; otherwise
 * it rolls back. InsertUpdateVendaSports rechecks product values and stores the sale, then
 * InsertVendaProduto stores each item and creates either a student plan or a stock movement for
 * it. Later steps rely on the sale id captured after the insert, so these calls must run in this
 * order.
 */
using MibeTec.Global;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;

namespace MibeTec.Sports
{
    public class ProcessoInsertUpdateVendaSports : ProcessoGame
    {
        public int IdVendaSports { get; set; }

        /// <summary>
        /// Fixed values for the base process: IdIndicador always reads 0, and DataReferencia reads
        /// the current time on every access. Both setters discard what they are given.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        /// <summary>
        /// Reassigned to the DTO that VerificaValorProdutos returns, and every later step reads
        /// that one.
        /// </summary>
        private VendaSportsDTO VendaSports { get; set; } = new VendaSportsDTO();
        /// <summary>
        /// One DTO reused for every non-plan item; PreencheEstoqueDTO overwrites its fields each
        /// time before it is saved.
        /// </summary>
        private EstoqueSportsDTO EstoqueSports { get; set; } = new EstoqueSportsDTO();
        private FluxoCaixaDTO FluxoCaixa { get; set; } = new FluxoCaixaDTO();

        public ProcessoInsertUpdateVendaSports(VendaSportsDTO vendaSports)
        {
            VendaSports = vendaSports;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (var contexto = new SydeRo.Context())
            {
                using (var transacao = contexto.Database.BeginTransaction())
                {
                    InsertUpdateVendaSports(contexto, retorno);

                    // Failure is detected only through the Retorno's flag. An exception thrown
                    // inside the call is not caught here and leaves the transaction without a
                    // commit.
                    if (retorno.Sucesso == false)
                    {
                        transacao.Rollback();
                        return;
                    }

                    transacao.Commit();
                    return;
                }
            }
        }

        /// <summary>
        /// Every failure sets Sucesso false, copies the inner message and returns early. The method
        /// never sets Sucesso true, so success means the caller's Retorno kept its incoming value.
        /// </summary>
        public Retorno InsertUpdateVendaSports(SydeRo.Context context, Retorno retorno)
        {
            // pesquisar valor dos produtos no banco de dados pq isso n é seguro
            var retRetorno = new VendaSportsBusiness().VerificaValorProdutos(context, VendaSports);

            if (retRetorno.Sucesso) VendaSports = retRetorno.Data;
            else
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retRetorno.Mensagem;
                return retorno;
            }

            // The sale is always saved with status 8503, and ValorFinal is total minus discount;
            // for example, 200 - 30 = 170.
            VendaSports.IdStatusPagamento = 8503;
            VendaSports.ValorFinal = VendaSports.ValorTotal - VendaSports.ValorDesconto;

            var retVendaSports = new VendaSportsBusiness().InsertUpdateVendaSports(context, VendaSports);

            if (retVendaSports.Sucesso == false)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retVendaSports.Mensagem;
                return retorno;
            }

            // The new id must be stored before InsertVendaProduto, which stamps it on every item,
            // plan and stock row.
            VendaSports.Id = retVendaSports.Data;
            IdVendaSports = retVendaSports.Data;

            retorno.Data = retVendaSports.Data;

            if(VendaSports.ListaVendaProdutoSports.Count > 0)
            {
                var retVendaProduto = InsertVendaProduto(context, retorno);
                if (!retVendaProduto.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retVendaProduto.Mensagem;
                    return retorno;
                }
            }

            var qtdeParcelas = 1;
            var valorParcela = ((decimal)0);

            if (VendaSports.IdFaturamento != null)
            {
                qtdeParcelas = new VendaSportsBusiness().SelectFaturamentoPorId(VendaSports.IdFaturamento.Value);

                valorParcela = (VendaSports.ValorFinal / qtdeParcelas);
                valorParcela = Math.Floor(valorParcela * 100) / 100;
                var dif = VendaSports.ValorFinal - (valorParcela * qtdeParcelas);
            }
            else
                valorParcela = VendaSports.ValorFinal;

            return retorno;
        }

        /// <summary>
        /// Stops at the first failing item. Rows saved for earlier items stay in the context and
        /// are undone only when Processo rolls back.
        /// </summary>
        public Retorno InsertVendaProduto(SydeRo.Context context, Retorno retorno)
        {
            foreach (var vendaProduto in VendaSports.ListaVendaProdutoSports)
            {
                vendaProduto.IdVendaSports = IdVendaSports;

                var retVendaProdutoSports = new VendaProdutoSportsBusiness().InsertUpdateVendaProdutoSports(context, vendaProduto);

                if (!retVendaProdutoSports.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retVendaProdutoSports.Mensagem;
                    return retorno;
                }

                // Plan items produce an AlunoPlanoSports record, and the casts assume the sale has
                // IdAluno and the item has DataReferenciaPagamento. Other items produce a stock
                // entry of type 5101 instead.
                if (vendaProduto.Plano == true)
                {
                    var alunoPlano = new AlunoPlanoSportsDTO
                    {
                        IdAluno = (int)VendaSports.IdAluno,
                        IdProdutoSports = vendaProduto.IdProdutoSports,
                        IdVendaSports = IdVendaSports,
                        DataReferenciaPagamento = (DateTime)vendaProduto.DataReferenciaPagamento,
                    };

                    var retAlunoPlano = new AlunoPlanoSportsBusiness().InsertUpdateAlunoPlanoSports(context, alunoPlano);

                    if (!retAlunoPlano.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retAlunoPlano.Mensagem;
                        return retorno;
                    }
                }
                else
                {
                    PreencheEstoqueDTO(vendaProduto);
                    var retEstoque = new EstoqueSportsBusiness().InsertUpdateEstoqueSports(context, EstoqueSports);
                    if (!retEstoque.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retEstoque.Mensagem;
                        return retorno;
                    }
                }
            }

            return retorno;
        }

        public void PreencheEstoqueDTO(VendaProdutoSportsDTO vendaProduto)
        {
            EstoqueSports.IdTipoFluxoItemEstoque = 5101;
            EstoqueSports.IdProdutoSports = vendaProduto.IdProdutoSports;
            EstoqueSports.Quantidade = vendaProduto.Quantidade;
            EstoqueSports.IdVendaSports = IdVendaSports;
            EstoqueSports.IdUsuario = VendaSports.IdUsuario;
            EstoqueSports.IdEmpresa = VendaSports.IdEmpresa;
            EstoqueSports.IdCliente = VendaSports.IdCliente;
        }

        /// <summary>
        /// Fills the shared FluxoCaixa DTO for one installment. For parcela 2 of 3 the note ends
        /// with "Parcela 2/3", while Valor takes the sale's whole ValorFinal rather than a share of
        /// it.
        /// </summary>
        public void PreencheFluxoCaixaDTO(VendaSportsDTO venda, int parcela, int qtdeParcelas)
        {
            FluxoCaixa.IdTipoFluxoCaixa = 8600;
            FluxoCaixa.Observacao = "Venda para aluno (" + venda.Aluno + ") - Parcela " + parcela + "/" + qtdeParcelas;
            FluxoCaixa.DataVencimento = venda.DataVencimento;
            FluxoCaixa.IdTipoStatusPagamento = venda.IdStatusPagamento;
            FluxoCaixa.Valor = venda.ValorFinal;
            FluxoCaixa.IdVendaSports = venda.Id;
            FluxoCaixa.IdUsuario = venda.IdUsuario;
            FluxoCaixa.IdEmpresa = venda.IdEmpresa;
            FluxoCaixa.IdCliente = venda.IdCliente;
        }
    }
}
