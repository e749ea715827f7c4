/*
 * Saves per-product terms for a price table: the DTO's CodTpr, CodPro, QtdMax, PreBas and PerDsc
 * are copied into a load entity and stored by the repository in a Context that lives for this call
 * only. The result travels back in a Retorno. A null save result or any exception sets Sucesso to
 * false and puts the method name plus the DTO as JSON in Mensagem.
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
    public class ValidadeProdutoBrasabexSapiensBusiness : BaseBusiness<ValidadeProdutoBrasabexSapiensDTO>
    {
        private readonly ValidadeProdutoBrasabexSapiensRepositorio _validadeProdutoBrasabexSapiensRepositorio;

        public ValidadeProdutoBrasabexSapiensBusiness()
            {
                _validadeProdutoBrasabexSapiensRepositorio = new ValidadeProdutoBrasabexSapiensRepositorio();
            }

        public Retorno InsertValidadeProdutoBrasabexSapiens(ValidadeProdutoBrasabexSapiensDTO ValidadeProduto)
        {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    // Mapping and saving share the try block, so a null DTO is reported through
                    // the catch just like a save failure.
                    var ValidadeProdutoGravado = _validadeProdutoBrasabexSapiensRepositorio.Save(contexto, InsertEntidade(ValidadeProduto));
                    if (ValidadeProdutoGravado == null)
                        {
                        retorno.Sucesso = false;
                        retorno.Mensagem = $"InsertValidadeProdutoBrasabexSapiens - ValidadeProduto não incluido - " + new JavaScriptSerializer().Serialize(ValidadeProduto);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                retorno.Mensagem = $"InsertValidadeProdutoBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(ValidadeProduto);
                }
            return retorno;
        }

        private CargaValidadeProdutoBrasabexSapiens InsertEntidade(ValidadeProdutoBrasabexSapiensDTO ValidadeProduto)
            {
            CargaValidadeProdutoBrasabexSapiens rep = new CargaValidadeProdutoBrasabexSapiens();

            rep.CodTpr = ValidadeProduto.CodTpr;
            rep.CodPro = ValidadeProduto.CodPro;
            rep.QtdMax = ValidadeProduto.QtdMax;
            // PreBas and PerDsc are copied as is, with no range check or price calculation here,
            // so zero or out-of-range values reach Save unchanged.
            rep.PreBas = ValidadeProduto.PreBas;
            rep.PerDsc = ValidadeProduto.PerDsc;

            return rep;
            }
        }
    }
