/*
 * Saves a product DTO as a load entity through its repository and wraps the outcome in a Retorno.
 * The public insert opens a Context per call, and InsertEntidade does the field mapping.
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
    public class ProdutoBrasabexSapiensBusiness : BaseBusiness<ProdutoBrasabexSapiensDTO>
    {
        private readonly ProdutoBrasabexSapiensRepositorio _produtoBrasabexSapiensRepositorio;

        public ProdutoBrasabexSapiensBusiness()
        {
            _produtoBrasabexSapiensRepositorio = new ProdutoBrasabexSapiensRepositorio();
        }

        public Retorno InsertProdutoBrasabexSapiens(ProdutoBrasabexSapiensDTO produto)
        {
            var retorno = new Retorno();
            try
            {
                using (Context ctx = new Context())
                {
                    // The mapping runs inside the try block, so a failure while building the
                    // entity is caught as well.
                    var result = _produtoBrasabexSapiensRepositorio.Save(ctx, InsertEntidade(produto));
                    // A null result from Save means the product was not saved. The serialized DTO
                    // goes into the message.
                    if (result == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "InsertProdutoBrasabex - produto não incluido - " + new JavaScriptSerializer().Serialize(produto);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through the Retorno and not rethrown, so callers must check
                // Sucesso.
                retorno.Sucesso = false;
                retorno.Mensagem = "InsertProdutoBrasabex - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(produto);
            }

            return retorno;
        }

        /// <summary>
        /// Copies the four product fields directly, without checks.
        /// </summary>
        private CargaProdutoBrasabexSapiens InsertEntidade(ProdutoBrasabexSapiensDTO produto)
        {
            return new CargaProdutoBrasabexSapiens()
            {
                codPro = produto.codPro,
                desPro = produto.desPro,
                codFam = produto.codFam,
                codOri = produto.codOri,
            };
        }
    }
}
