/*
 * Writes a product-origin record (CodOri, DesOri) through the repository, turning the DTO into a
 * load entity first and the result into a Retorno. A Context lives only for the one Save call. A
 * null result from Save and an exception both yield Sucesso false, with a message that starts with
 * the method name and ends with the DTO as JSON.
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
    public class OrigemProdutoBrasabexSapiensBusiness : BaseBusiness<OrigemProdutoBrasabexSapiensDTO>
    {
        private readonly OrigemProdutoBrasabexSapiensRepositorio _origemProdutoBrasabexSapiensRepositorio;

        public OrigemProdutoBrasabexSapiensBusiness()
            {
                _origemProdutoBrasabexSapiensRepositorio = new OrigemProdutoBrasabexSapiensRepositorio();
            }

        public Retorno InsertOrigemProdutoBrasabexSapiens(OrigemProdutoBrasabexSapiensDTO OrigemProduto)
        {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    var OrigemProdutoGravado = _origemProdutoBrasabexSapiensRepositorio.Save(contexto, InsertEntidade(OrigemProduto));
                    // A null return is the only failure signal read from Save; any non-null result
                    // counts as success without further checks.
                    if (OrigemProdutoGravado == null)
                        {
                        retorno.Sucesso = false;
                        retorno.Mensagem = $"InsertOrigemProdutoBrasabexSapiens - OrigemProduto não incluido - " + new JavaScriptSerializer().Serialize(OrigemProduto);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                retorno.Mensagem = $"InsertOrigemProdutoBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(OrigemProduto);
                }
            return retorno;
        }

        /// <summary>
        /// A plain property copy with no validation, so empty or null values pass through to Save
        /// unchanged.
        /// </summary>
        private CargaOrigemProdutoBrasabexSapiens InsertEntidade(OrigemProdutoBrasabexSapiensDTO OrigemProduto)
            {
            CargaOrigemProdutoBrasabexSapiens rep = new CargaOrigemProdutoBrasabexSapiens();

            rep.CodOri = OrigemProduto.CodOri;
            rep.DesOri = OrigemProduto.DesOri;

            return rep;
            }
        }
    }
