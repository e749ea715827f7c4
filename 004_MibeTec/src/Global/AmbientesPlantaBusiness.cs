/*
 * Returns the plant environments of a company filtered by a description, wrapped in a Retorno
 * result object. The repository supplies the rows and AutoMapper turns them into DTOs. Any
 * exception is logged and reported through the result instead of being thrown.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;

namespace MibeTec.Global
{
    public class AmbientesPlantaBusiness : BaseBusiness<AmbientesPlantaDTO>
    {
        #region Propriedades
        private readonly AmbientesPlantaRepositorio _ambientesPlantaRepositorio;
        #endregion
        #region Construtores
        public AmbientesPlantaBusiness()
        {
            _ambientesPlantaRepositorio = new AmbientesPlantaRepositorio();
        }
        #endregion
        #region Métodos Comuns
        /// <summary>
        /// IdUsuario is not used for the query; it only identifies the user when an error is
        /// logged. Data is assigned only after both the query and the mapping succeed, so callers
        /// should check Sucesso before reading it.
        /// </summary>
        public Retorno<List<AmbientesPlantaDTO>> SelectAmbientesPlanta(int IdCompanhia, int IdUsuario, string descricao)
        {
            var retorno = new Retorno<List<AmbientesPlantaDTO>>();
            try
            {
                var ambientesPlanta = _ambientesPlantaRepositorio.SelectAmbientesPlanta(IdCompanhia, descricao);
                retorno.Data = Mapper.DynamicMap<List<AmbientesPlantaDTO>>(ambientesPlanta);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de ambientes da planta!";
            }
            return retorno;
        }
        #endregion
    }
}
