/*
 * Passes a sales bonus query for one company, user, month and year to the repository and wraps the
 * list it returns in a Retorno.
 */
using MibeTec.Base;
using QualeMex.Pedidos;
using WellaNix.Pedidos;
using ZenraVel.Retornos;
using BelreVik.Pedidos;
using System;
using System.Collections.Generic;
using SydeRo;


namespace MibeTec.Pedidos
{
    public class BonusVendasBusiness : BaseBusiness<BonusVendasDTO>
    {
        private readonly BonusVendasRepositorio _bonusVendasRepositorio;

        public BonusVendasBusiness()
        {
            _bonusVendasRepositorio = new BonusVendasRepositorio();
        }

        public Retorno<List<RetornoBonusVendasDTO>> SelectBonusVendas(int IdEmpresa, int IdUsuario, int Mes, int Ano)
        {
            var retorno = new Retorno<List<RetornoBonusVendasDTO>>();

            try
            {
                // The repository's result is passed through as it is, so an empty list still
                // counts as a success.
                retorno.Data = _bonusVendasRepositorio.SelectBonusVendas(IdEmpresa, IdUsuario, Mes, Ano);

            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                // Any exception gives this fixed message, and its details are dropped.
                retorno.Mensagem = "erro ao retornar Bonus Verbas!";
            }




            return retorno;
        }

    }

}
