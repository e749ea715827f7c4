/*
 * Saves a validity period for a price table: CodTpr, datIni and datFim are copied from the DTO
 * into a load entity and written by the repository inside a Context opened for this call. Errors
 * are returned, not thrown. A null from Save or any exception sets Sucesso to false and attaches
 * the DTO serialized as JSON.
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
    public class ValidadeBrasabexSapiensBusiness : BaseBusiness<ValidadeBrasabexSapiensDTO>
    {
        private readonly ValidadeBrasabexSapiensRepositorio _validadeBrasabexSapiensRepositorio;

        public ValidadeBrasabexSapiensBusiness()
            {
                _validadeBrasabexSapiensRepositorio = new ValidadeBrasabexSapiensRepositorio();
            }

        public Retorno InsertValidadeBrasabexSapiens(ValidadeBrasabexSapiensDTO Validade)
        {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    var ValidadeGravado = _validadeBrasabexSapiensRepositorio.Save(contexto, InsertEntidade(Validade));
                    if (ValidadeGravado == null)
                        {
                        retorno.Sucesso = false;
                        retorno.Mensagem = $"InsertValidadeBrasabexSapiens - Validade não incluido - " + new JavaScriptSerializer().Serialize(Validade);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                // The JSON copy of the input is taken after the Context has been disposed, so it
                // reflects the DTO as passed in.
                retorno.Mensagem = $"InsertValidadeBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(Validade);
                }
            return retorno;
        }

        private CargaValidadeBrasabexSapiens InsertEntidade(ValidadeBrasabexSapiensDTO Validade)
            {
            CargaValidadeBrasabexSapiens rep = new CargaValidadeBrasabexSapiens();

            // The dates are copied as given; nothing here checks that datIni comes before datFim.
            rep.CodTpr = Validade.CodTpr;
            rep.datFim = Validade.datFim;
            rep.datIni = Validade.datIni;
            
            return rep;
            }
        }
    }
