/*
 * Fetches the home page's line-chart data through GraficoLinhaRepositorio for a company, user and
 * type, and wraps each result in a Retorno. Both public methods work the same way: they query the
 * repository the instance owns and copy the list into Data. Any exception is swallowed and becomes
 * Sucesso false with a fixed message, and Data is left unset. No parameter is checked here, so
 * filtering by idEmpresa, idUsuario and tipo is left entirely to the repository.
 */
using MibeTec.Base;
using QualeMex.Graficos;
using QualeMex.Usuarios;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.Graficos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MibeTec.Graficos
{
    public class GraficoLinhaBusiness : BaseBusiness<UsuarioDTO>
    {
        /// <summary>
        /// Created once per instance in the constructor and shared by both query methods.
        /// </summary>
        private readonly GraficoLinhaRepositorio _graficoLinhaRepositorio;

        public GraficoLinhaBusiness()
        {
            _graficoLinhaRepositorio = new GraficoLinhaRepositorio();
        }

        /// <summary>
        /// HOME - GRÁFICO ENTREGUE X OPORTUNIDADE
        /// </summary>
        public Retorno<List<GraficoLinhaDTO>> SelectGraficoLinhaHome(int idEmpresa, int idUsuario, string tipo)
        {
            Retorno<List<GraficoLinhaDTO>> retorno = new Retorno<List<GraficoLinhaDTO>>();
            try
            {
                List<GraficoLinhaDTO> lstRetorno = _graficoLinhaRepositorio.SelectGraficoLinhaHome(idEmpresa, idUsuario, tipo);
                // ToList builds a new list. If the repository returns null it throws
                // ArgumentNullException, which the catch below reports as a failed chart.
                retorno.Data = lstRetorno.ToList();
            }
            catch (Exception)
            {
                // The exception detail is discarded, so callers only ever see the generic message.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Gráfico!";
            }
            return retorno;
        }

        /// <summary>
        /// HOME - GRÁFICO PESQUISAS X PESQUISAS REALIZADAS
        /// </summary>
        public Retorno<List<GraficoLinhaDTO>> SelectGraficoLinhaPesquisaHome(int idEmpresa, int idUsuario, string tipo)
        {
            Retorno<List<GraficoLinhaDTO>> retorno = new Retorno<List<GraficoLinhaDTO>>();
            try
            {
                // Same flow as the method above, but against the survey query.
                List<GraficoLinhaDTO> lstRetorno = _graficoLinhaRepositorio.SelectGraficoLinhaPesquisaHome(idEmpresa, idUsuario, tipo);
                retorno.Data = lstRetorno.ToList();
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Gráfico!";
            }
            return retorno;
        }
    }
}
