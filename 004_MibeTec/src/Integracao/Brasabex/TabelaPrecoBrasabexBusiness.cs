/*
 * Saves a price-table DTO through its repository and returns a Retorno describing the result. The
 * insert method opens a short-lived Context, and InsertEntidade turns the DTO into the load
 * entity.
 */
using QualeMex.Integracao.Brasabex.Cargas;
using BelreVik.Integracao.Brasabex;
using MibeTec.Base;
using ZenraVel.Retornos;
using SydeRo;
using System;
using System.Web.Script.Serialization;
using WellaNix.Integracao.Brasabex;

namespace MibeTec.Integracao.Brasabex
{
    public class TabelaPrecoBrasabexBusiness : BaseBusiness<TabelaPrecoBrasabexDTO>
    {
        private readonly TabelaPrecoBrasabexRepositorio _tabelaPrecoBrasabexRepositorio;

        public TabelaPrecoBrasabexBusiness()
        {
            _tabelaPrecoBrasabexRepositorio = new TabelaPrecoBrasabexRepositorio();
        }

        public Retorno InsertTabelaPrecoBrasabex(TabelaPrecoBrasabexDTO tabelaPreco)
        {
            var retorno = new Retorno();
            try
            {
                using (Context ctx = new Context())
                {
                    // The Context is disposed by the using block once Save finishes or throws.
                    var result = _tabelaPrecoBrasabexRepositorio.Save(ctx, InsertEntidade(tabelaPreco));
                    // Save returning null is reported as a failure, with the price-table DTO
                    // serialized to JSON into the message for tracing.
                    if (result == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "InsertTabelaPrecoBrasabex - preço não incluido - " + new JavaScriptSerializer().Serialize(tabelaPreco);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is converted into a failed Retorno carrying its message and the
                // input. A successful call leaves the Retorno as constructed.
                retorno.Sucesso = false;
                retorno.Mensagem = "InsertTabelaPrecoBrasabex - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(tabelaPreco);
            }

            return retorno;
        }

        /// <summary>
        /// Five values are copied as they are. QtdMin and QtdMax are not compared or checked here.
        /// </summary>
        private CargaTabelaPrecoBrasabex InsertEntidade(TabelaPrecoBrasabexDTO tabelaPreco)
        {
            return new CargaTabelaPrecoBrasabex()
            {
                CodFilial = tabelaPreco.CodFilial,
                CodTabPreco = tabelaPreco.CodTabPreco,
                Descricao = tabelaPreco.Descricao,
                QtdMin = tabelaPreco.QtdMin,
                QtdMax = tabelaPreco.QtdMax,
            };
        }
    }
}
