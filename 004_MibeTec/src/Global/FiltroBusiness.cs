/*
 * Fetches filter rows for a company, a user and a date range from FiltroRepositorio and wraps them
 * in a Retorno. Any exception is logged with ErroBusiness against the user.
 */
using System;
using System.Collections.Generic;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Retornos;
using BelreVik.Global;

namespace MibeTec.Global
{
    public class FiltroBusiness : BaseBusiness<BaseDTO>
    {
        private readonly FiltroRepositorio _filtroRepositorio;
        public FiltroBusiness()
        {
            _filtroRepositorio = new FiltroRepositorio();
        }

        public Retorno<List<FiltroDTO>> SelectFiltro(int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<FiltroDTO>>();
            try
            {
                // The date bounds reach the repository unchanged, so whether they are inclusive
                // depends on the query there.
                retorno.Data = _filtroRepositorio.SelectFiltro(idEmpresa, idUsuario,  DataInicio,  DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }
    }
}
