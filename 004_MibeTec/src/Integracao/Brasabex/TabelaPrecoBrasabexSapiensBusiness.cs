/*
 * Saves a price-table header made of CodTpr and DesTpr. The DTO is mapped to a load entity, the
 * repository writes it inside a short-lived Context, and the outcome is returned as a Retorno. A
 * null save result and any caught exception both mark failure and attach the DTO as JSON, so the
 * caller can see which table was rejected.
 */
using MibeTec.Base;
using QualeMex.Integracao.Brasabex.Cargas;
using WellaNix.Integracao.Brasabex;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using SydeRo;
using System;
using System.Web.Script.Serialization;

namespace MibeTec.Integracao.Brasabex
{
    public class TabelaPrecoBrasabexSapiensBusiness : BaseBusiness<TabelaPrecoBrasabexSapiensDTO>
    {
        private readonly TabelaPrecoBrasabexSapiensRepositorio _tabelaPrecoBrasabexSapiensRepositorio;

        public TabelaPrecoBrasabexSapiensBusiness()
            {
            _tabelaPrecoBrasabexSapiensRepositorio = new TabelaPrecoBrasabexSapiensRepositorio();
            }

        public Retorno InsertTabelaPrecoBrasabexSapiens(TabelaPrecoBrasabexSapiensDTO TabelaPreco)
        {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    // The Context is opened per call and is disposed before the catch runs if Save
                    // throws.
                    var TabelaPrecoGravado = _tabelaPrecoBrasabexSapiensRepositorio.Save(contexto, InsertEntidade(TabelaPreco));
                    if (TabelaPrecoGravado == null)
                        {
                        retorno.Sucesso = false;
                        retorno.Mensagem = $"InsertTabelaPrecoBrasabexSapiens - TabelaPreco não incluido - " + new JavaScriptSerializer().Serialize(TabelaPreco);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                // Only ex.Message is kept; inner exceptions and the stack trace do not appear in
                // the returned message.
                retorno.Mensagem = $"InsertTabelaPrecoBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(TabelaPreco);
                }
            return retorno;
        }

        private CargaTabelaPrecoBrasabexSapiens InsertEntidade(TabelaPrecoBrasabexSapiensDTO TabelaPreco)
            {
            CargaTabelaPrecoBrasabexSapiens rep = new CargaTabelaPrecoBrasabexSapiens();

            rep.CodTpr = TabelaPreco.CodTpr;
            rep.DesTpr = TabelaPreco.DesTpr;

            return rep;
            }
        }
    }
