/*
 * Serves the home page's progress charts: a list of metric rows and a single header-complement
 * object. Both are read for a company, user and type through one GraficoProgressoRepositorio
 * created in the constructor. Each method wraps its repository call in try/catch. On success the
 * result goes into Data; on any exception Sucesso becomes false with a fixed message and Data
 * stays unset. No input is validated here.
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
    public class GraficoProgressoBusiness : BaseBusiness<UsuarioDTO>
    {
        private readonly GraficoProgressoRepositorio _graficoProgressoRepositorio;

        public GraficoProgressoBusiness()
        {
            _graficoProgressoRepositorio = new GraficoProgressoRepositorio();
        }

        /// <summary>
        /// HOME - GRÁFICO AS 9 MÉTRICAS
        /// </summary>
        public Retorno<List<GraficoProgressoDTO>> SelectGraficoProgresso(int idEmpresa, int idUsuario, string tipo)
        {
            Retorno<List<GraficoProgressoDTO>> retorno = new Retorno<List<GraficoProgressoDTO>>();
            try
            {
                List<GraficoProgressoDTO> lstRetorno = _graficoProgressoRepositorio.SelectGraficoProgresso(idEmpresa, idUsuario, tipo);
                // ToList copies the rows. A null list from the repository makes it throw, and the
                // catch reports that as a failure.
                retorno.Data = lstRetorno.ToList();
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Gráfico!";
            }
            return retorno;
        }

        /// <summary>
        /// HOME - GRÁFICO AS 9 MÉTRICAS - complemento título métrica
        /// </summary>
        public Retorno<ComplementoGraficoProgressoDTO> SelectComplementoGraficoProgresso(int idEmpresa, int idUsuario, string tipo)
        {
            Retorno<ComplementoGraficoProgressoDTO> retorno = new Retorno<ComplementoGraficoProgressoDTO>();
            try
            {
                ComplementoGraficoProgressoDTO lstRetorno = _graficoProgressoRepositorio.SelectComplementoGraficoProgresso(idEmpresa, idUsuario, tipo);
                // The object is assigned with no copy and no null check. A null from the
                // repository therefore reaches the caller as Data with no failure flagged, unlike
                // the list method above.
                retorno.Data = lstRetorno;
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
