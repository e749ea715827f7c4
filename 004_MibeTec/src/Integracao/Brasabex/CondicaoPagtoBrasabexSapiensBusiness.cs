/*
 * Saves a payment-condition DTO through its repository and reports the result as a Retorno.
 * InsertCondicaoPagtoBrasabexSapiens opens a Context for the call, and InsertEntidade converts the
 * DTO into the load entity that gets saved.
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
    public class CondicaoPagtoBrasabexSapiensBusiness : BaseBusiness<CondicaoPagtoBrasabexSapiensDTO>
    {
        private readonly CondicaoPagtoBrasabexSapiensRepositorio _condicaoPagtoBrasabexSapiensRepositorio;

        public CondicaoPagtoBrasabexSapiensBusiness()
        {
            _condicaoPagtoBrasabexSapiensRepositorio = new CondicaoPagtoBrasabexSapiensRepositorio();
        }

        public Retorno InsertCondicaoPagtoBrasabexSapiens(CondicaoPagtoBrasabexSapiensDTO CondicaoPagto)
        {
            var retorno = new Retorno();
            try
            {
                using (Context ctx = new Context())
                {
                    // The entity is built inside the try block, so an exception raised while
                    // reading the DTO is reported like a repository error. The using block
                    // disposes the Context after Save.
                    var result = _condicaoPagtoBrasabexSapiensRepositorio.Save(ctx, InsertEntidade(CondicaoPagto));
                    // Save returning null is the only non-exception failure checked. The message
                    // carries the serialized DTO for tracing.
                    if (result == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "InsertCondicaoPagtoBrasabexSapiens - CondicaoPagto não incluido - " + new JavaScriptSerializer().Serialize(CondicaoPagto);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text and the serialized input are combined into one message, and
                // nothing is rethrown. On success the Retorno is returned untouched by this
                // method.
                retorno.Sucesso = false;
                retorno.Mensagem = "InsertCondicaoPagtoBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(CondicaoPagto);
            }

            return retorno;
        }

        /// <summary>
        /// Straight field-for-field copy of the six payment-condition values, with no validation.
        /// </summary>
        private CargaCondicaoPagtoBrasabexSapiens InsertEntidade(CondicaoPagtoBrasabexSapiensDTO CondicaoPagto)
        {
            return new CargaCondicaoPagtoBrasabexSapiens()
            {
                CodCpg = CondicaoPagto.CodCpg,
                DesCpg = CondicaoPagto.DesCpg,
                AbrCpg = CondicaoPagto.AbrCpg,
                QtdPar = CondicaoPagto.QtdPar,
                CodTpr = CondicaoPagto.CodTpr,
                AplCpg = CondicaoPagto.AplCpg,
            };
        }
    }
}
