/*
 * Records an approval or status step on an order. InsertPedidoAprovacao opens its own Context
 * rather than taking the caller's, so the save is not part of any transaction the caller may hold.
 * InsertEntidade builds an active PedidoAprovacao from the raw ids and justification, stamped with
 * the current local time. The new Id is returned in Retorno.Data.
 */
using MibeTec.Base;
using QualeMex.Pedidos;
using WellaNix.Pedidos;
using ZenraVel.Retornos;
using BelreVik.Pedidos;
using System;
using System.Globalization;
using SydeRo;
using QualeMex.Base;

namespace MibeTec.Pedidos
{
    public class PedidoAprovacaoBusiness : BaseBusiness<BaseDTO>
    {
        private readonly PedidoAprovacaoRepositorio _pedidoAprovacaoRepositorio;

        public PedidoAprovacaoBusiness()
        {
            _pedidoAprovacaoRepositorio = new PedidoAprovacaoRepositorio();
        }

        public Retorno<int> InsertPedidoAprovacao(int IdPedido, int IdUsuario, int IdTipoStatusPedido, string Justificativa)
        {
            var retorno = new Retorno<int>();
            try
            {
                // The Context is disposed as soon as this single save finishes.
                using (Context context = new Context())
                {
                    var pedidoAprovacao = _pedidoAprovacaoRepositorio.Save(context, InsertEntidade(IdPedido, IdUsuario, IdTipoStatusPedido, Justificativa));

                    if (pedidoAprovacao != null)
                    {
                        retorno.Data = pedidoAprovacao.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar Pedido";
                    }
                }
            }
            catch (Exception)
            {
                // A null save and a thrown exception give the same message, so callers cannot tell
                // the two apart.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Pedido";
            }
            return retorno;
        }

        private PedidoAprovacao InsertEntidade(int IdPedido, int IdUsuario, int IdTipoStatusPedido, string Justificativa)
        {
            // Justificativa is stored as given, and that includes null.
            var pedido = new PedidoAprovacao()
            {
                IdPedido = IdPedido,
                IdUsuario = IdUsuario,
                IdTipoStatusPedido = IdTipoStatusPedido,
                Justificativa = Justificativa,

                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };
            return pedido;
        }
    }

}
