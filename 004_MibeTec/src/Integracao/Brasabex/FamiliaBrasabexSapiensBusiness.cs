/*
 * Saves one family record: the DTO's CodFam, DesFam and CodOri are copied into a load entity,
 * which the repository writes inside a Context opened per call. Failure is reported rather than
 * thrown: a null result from Save or any exception sets Sucesso to false and puts the DTO's JSON
 * into Mensagem.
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
    public class FamiliaBrasabexSapiensBusiness : BaseBusiness<FamiliaBrasabexSapiensDTO>
    {
        private readonly FamiliaBrasabexSapiensRepositorio _familiaBrasabexSapiensRepositorio;

        public FamiliaBrasabexSapiensBusiness()
            {
                _familiaBrasabexSapiensRepositorio = new FamiliaBrasabexSapiensRepositorio();
            }

        public Retorno InsertFamiliaBrasabexSapiens(FamiliaBrasabexSapiensDTO Familia)
        {
            Retorno retorno = new Retorno();
            try
                {
                using (var contexto = new Context())
                    {
                    // The Context is disposed when this block ends, whether Save returns or
                    // throws.
                    var FamiliaGravado = _familiaBrasabexSapiensRepositorio.Save(contexto, InsertEntidade(Familia));
                    if (FamiliaGravado == null)
                        {
                        retorno.Sucesso = false;
                        retorno.Mensagem = $"InsertFamiliaBrasabexSapiens - Familia não incluido - " + new JavaScriptSerializer().Serialize(Familia);
                        }
                    }
                }
            catch (Exception ex)
                {
                retorno.Sucesso = false;
                // Catches every exception type, including failures from InsertEntidade, and
                // rethrows nothing, so callers must check Sucesso.
                retorno.Mensagem = $"InsertFamiliaBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(Familia);
                }
            return retorno;
        }

        private CargaFamiliaBrasabexSapiens InsertEntidade(FamiliaBrasabexSapiensDTO Familia)
            {
            CargaFamiliaBrasabexSapiens rep = new CargaFamiliaBrasabexSapiens();

            rep.CodFam = Familia.CodFam;
            rep.DesFam = Familia.DesFam;
            rep.CodOri = Familia.CodOri;

            return rep;
            }
        }
    }
