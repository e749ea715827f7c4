/*
 * Saves one product line of a sports sale through a Context supplied by the caller, so the insert
 * joins whatever transaction that context has open. InsertEntidade copies the DTO's ids, prices,
 * quantity and plan as given, marks the line active and stamps the inclusion time. On success the
 * result carries the new Id.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using QualeMex.Pedidos;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Base;
using BelreVik.Global;
using System;
using System.Globalization;
using BelreVik.Sports;
using QualeMex.Sports;
using WellaNix.Sports;

namespace MibeTec.Sports
{
    public class VendaProdutoSportsBusiness : BaseBusiness<VendaProdutoSportsDTO>
    {
        private readonly VendaProdutoSportsRepositorio _vendaProdutoSportsRepositorio;

        public VendaProdutoSportsBusiness()
        {
            this._vendaProdutoSportsRepositorio = new VendaProdutoSportsRepositorio();
        }

        public Retorno InsertUpdateVendaProdutoSports(Context contexto, VendaProdutoSportsDTO vendaProdutoSports)
        {
            var retorno = new Retorno();
            try
            {
                var _VendaProdutoSports = _vendaProdutoSportsRepositorio.Save(contexto, InsertEntidade(vendaProdutoSports));
                retorno.Data = _VendaProdutoSports.Id;
                retorno.Sucesso = true;
                // Messages are translated with user and company 0, because neither is passed in.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");

            }
            catch (Exception)
            {
                // The exception is not logged; the caller sees only Sucesso false and the generic
                // message.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }

        private VendaProdutoSports InsertEntidade(VendaProdutoSportsDTO vendaProdutoSports)
        {
            // ValorTotal is stored as sent and is not recomputed from ValorUnitario and
            // Quantidade.
            var vendaEntidade = new VendaProdutoSports()
            {
                IdVendaSports = vendaProdutoSports.IdVendaSports,
                IdProdutoSports = vendaProdutoSports.IdProdutoSports,
                ValorUnitario = vendaProdutoSports.ValorUnitario,
                Quantidade = vendaProdutoSports.Quantidade,
                ValorTotal = vendaProdutoSports.ValorTotal,
                Plano = vendaProdutoSports.Plano
            };

            vendaEntidade.Ativo = true;
            vendaEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return vendaEntidade;
        }
    }
}
