/*
 * Copies a payment-condition installment DTO field by field into a load entity and saves it
 * through the repository inside a fresh Context. The outcome comes back in a Retorno and is never
 * thrown. InsertCondicaoPagtoParcelasBrasabexSapiens drives the flow: InsertEntidade builds the
 * entity, then Save writes it. A null result or any exception becomes a failure message that
 * carries the DTO serialized to JSON.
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
    public class CondicaoPagtoParcelasBrasabexSapiensBusiness : BaseBusiness<CondicaoPagtoParcelasBrasabexSapiensDTO>
    {
        /// <summary>
        /// Created once per business instance in the constructor and reused by every insert call,
        /// while each call still opens its own Context.
        /// </summary>
        private readonly CondicaoPagtoParcelasBrasabexSapiensRepositorio _condicaoPagtoParcelasBrasabexSapiensRepositorio;

        public CondicaoPagtoParcelasBrasabexSapiensBusiness()
            {
                _condicaoPagtoParcelasBrasabexSapiensRepositorio = new CondicaoPagtoParcelasBrasabexSapiensRepositorio();
            }

        public Retorno InsertCondicaoPagtoParcelasBrasabexSapiens(CondicaoPagtoParcelasBrasabexSapiensDTO CondicaoPagtoParcelas)
        {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    // InsertEntidade runs inside the try, so a null DTO fails during mapping and
                    // is reported by the catch instead of escaping to the caller.
                    var CondicaoPagtoParcelasGravado = _condicaoPagtoParcelasBrasabexSapiensRepositorio.Save(contexto, InsertEntidade(CondicaoPagtoParcelas));
                    if (CondicaoPagtoParcelasGravado == null)
                        {
                        // The success path never sets Sucesso, so callers get whatever a new
                        // Retorno holds by default; only the null-save and exception branches mark
                        // failure.
                        retorno.Sucesso = false;
                        retorno.Mensagem = $"InsertCondicaoPagtoParcelasBrasabexSapiens - CondicaoPagtoParcelas não incluido - " + new JavaScriptSerializer().Serialize(CondicaoPagtoParcelas);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                // By the time this runs the using block has already disposed the Context. The
                // message joins ex.Message with the input's JSON so the failed record can be
                // identified.
                retorno.Mensagem = $"InsertCondicaoPagtoParcelasBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(CondicaoPagtoParcelas);
                }
            return retorno;
        }

        private CargaCondicaoPagtoParcelasBrasabexSapiens InsertEntidade(CondicaoPagtoParcelasBrasabexSapiensDTO CondicaoPagtoParcelas)
            {
            CargaCondicaoPagtoParcelasBrasabexSapiens rep = new CargaCondicaoPagtoParcelasBrasabexSapiens();

            rep.CodCpg = CondicaoPagtoParcelas.CodCpg;
            rep.SeqIcp = CondicaoPagtoParcelas.SeqIcp;
            rep.QtdPar = CondicaoPagtoParcelas.QtdPar;
            rep.DiaPar = CondicaoPagtoParcelas.DiaPar;

            return rep;
            }
        }
    }
