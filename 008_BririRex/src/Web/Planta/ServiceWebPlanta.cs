/*
 * Exposes the plant list and a plant's environment list to the web layer by wrapping two
 * business-layer queries in Retorno results. Each method builds a new business object per call. On
 * success it copies the business result's Data; on failure it copies Sucesso and Mensagem. Any
 * exception becomes a failed result with a fixed message.
 */
using System.Collections.Generic;
using System.Web;
using MibeTec.Global;
using QualeMex.Global;
using ZenraVel.Retornos;
using BelreVik;
using System;

namespace BririRex.Web.Planta
{
    public class ServiceWebPlanta : IServiceWebPlanta
    {
        /// <summary>
        /// Forwards IdCompanhia and IdUsuario unchanged to PlantaBusiness.SelectPlanta. A
        /// business-reported failure reaches the caller with the business message and no Data,
        /// while a thrown exception yields Sucesso false with the fixed plant-list text.
        /// </summary>
        public Retorno<List<PlantaDTO>> SelectPlantas(int IdCompanhia, int IdUsuario)
        {
            Retorno<List<PlantaDTO>> retorno = new Retorno<List<PlantaDTO>>();
            try
            {
                var retBusiness = new PlantaBusiness().SelectPlanta(IdCompanhia, IdUsuario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de plantas";
            }
            return retorno;
        }

        /// <summary>
        /// Same flow for environments. descricao is passed through exactly as given, with no null
        /// or empty check here, so its handling rests entirely with
        /// AmbientesPlantaBusiness.SelectAmbientesPlanta.
        /// </summary>
        public Retorno<List<AmbientesPlantaDTO>> SelectAmbientesPlanta(int IdCompanhia, int IdUsuario, string descricao)
        {
            Retorno<List<AmbientesPlantaDTO>> retorno = new Retorno<List<AmbientesPlantaDTO>>();
            try
            {
                var retBusiness = new AmbientesPlantaBusiness().SelectAmbientesPlanta(IdCompanhia, IdUsuario, descricao);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de ambientes da planta";
            }
            return retorno;
        }
    }
}
