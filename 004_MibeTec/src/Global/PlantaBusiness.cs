/*
 * Lists the plants of a company: the repository rows are mapped to PlantaDTO with AutoMapper, and
 * any exception is logged and reported through the returned Retorno.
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
    public class PlantaBusiness : BaseBusiness<PlantaDTO>
    {
        #region Propriedades
        private readonly PlantaRepositorio _plantaRepositorio;
        #endregion
        #region Construtores
        public PlantaBusiness()
        {
            _plantaRepositorio = new PlantaRepositorio();
        }
        #endregion
        #region Métodos Comuns
        /// <summary>
        /// IdUsuario plays no part in the query; it is only attached to the error log when the
        /// lookup or the mapping fails.
        /// </summary>
        public Retorno<List<PlantaDTO>> SelectPlanta(int IdCompanhia, int IdUsuario)
        {
            var retorno = new Retorno<List<PlantaDTO>>();
            try
            {
                var planta = _plantaRepositorio.SelectPlanta(IdCompanhia);
                retorno.Data = Mapper.DynamicMap<List<PlantaDTO>>(planta);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de plantas!";
            }
            return retorno;
        }
        #endregion
    }
}
