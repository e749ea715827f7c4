/*
 * Returns the state list for a user through EstadoRepositorio. Any failure is logged with
 * ErroBusiness and reported as Sucesso false with a fixed message.
 */
using System;
using System.Collections.Generic;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Global;
using ZenraVel.Retornos;
using BelreVik.Global;

namespace MibeTec.Global
{
    public class EstadoBusiness : BaseBusiness<EstadoDTO>
    {
        private readonly EstadoRepositorio _estadoRepositorio;
        public EstadoBusiness()
        {
            _estadoRepositorio = new EstadoRepositorio();
        }

        public Retorno<List<EstadoDTO>> SelectEstado(int IdUsuario)
        {
            var retorno = new Retorno<List<EstadoDTO>>();
            try
            {
                // The user id goes to the repository as well as to the error log.
                retorno.Data = _estadoRepositorio.SelectEstado(IdUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Estado!";
            }

            return retorno;
        }
    }
}
