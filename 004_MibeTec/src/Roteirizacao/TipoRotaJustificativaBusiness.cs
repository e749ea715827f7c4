/*
 * Returns the route justification types of one company, wrapped in a Retorno.
 */
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using QualeMex.Roteirizacao;
using ZenraVel.Retornos;
using BelreVik.Roteirizacao;
using System;
using System.Collections.Generic;

namespace MibeTec.Roteirizacao
{
   public class TipoRotaJustificativaBusiness : BaseBusiness<TipoRotaJustificativaDTO>
    {
        private readonly TipoRotaJustificativaRepositorio _tipoRotaJustificativaRepositorio;

        public TipoRotaJustificativaBusiness()
        {
            _tipoRotaJustificativaRepositorio = new TipoRotaJustificativaRepositorio();
        }


        /// <summary>
        /// On success Data holds the repository's list. Exceptions are logged through ErroBusiness
        /// with the company id appended, then replaced by a fixed message and Sucesso false.
        /// </summary>
        public Retorno<List<TipoRotaJustificativaDTO>> SelectTipoRotaJustificativa(int IdEmpresa)
        {
            var retorno = new Retorno<List<TipoRotaJustificativaDTO>>();

            try
            {
                retorno.Data = _tipoRotaJustificativaRepositorio.SelectTipoRotaJustificativa(IdEmpresa);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Tipo Rota Justificativa!";
            }

            return retorno;
        }
    }
}
