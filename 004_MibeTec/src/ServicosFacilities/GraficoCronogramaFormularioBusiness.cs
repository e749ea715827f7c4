/*
 * Loads chart data for schedule forms, filtered by company, user and schedule type, and converts
 * the repository rows into GraficoCronogramaFormularioDTO objects with AutoMapper. The result is
 * returned in a Retorno, and any failure yields Sucesso false with a generic message and no
 * logging.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.ServicosFacilities;
using ZenraVel.Retornos;
using BelreVik.ServicosFacilities;
using System;
using System.Collections.Generic;

namespace MibeTec.ServicosFacilities
{
    public class GraficoCronogramaFormularioBusiness : BaseBusiness<GraficoCronogramaFormularioDTO>
    {
        private readonly GraficoCronogramaFormularioRepositorio _GraficoCronogramaFormularioRepositorio;

        public GraficoCronogramaFormularioBusiness()
        {
            _GraficoCronogramaFormularioRepositorio = new GraficoCronogramaFormularioRepositorio();

        }

        public Retorno<List<GraficoCronogramaFormularioDTO>> SelectGraficoFormularioCronograma(int IdEmpresa, int IdUsuario, int TipoCronograma)
        {
            var retorno = new Retorno<List<GraficoCronogramaFormularioDTO>>();
            try
            {
                var graficoFormulario = _GraficoCronogramaFormularioRepositorio.SelectGraficoFormularioCronograma(IdEmpresa, IdUsuario, TipoCronograma);
                // DynamicMap builds the mapping from the runtime source type on the fly, so
                // matching property names are what carry values across.
                retorno.Data = Mapper.DynamicMap<List<GraficoCronogramaFormularioDTO>>(graficoFormulario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return retorno;
        }
    }
}
