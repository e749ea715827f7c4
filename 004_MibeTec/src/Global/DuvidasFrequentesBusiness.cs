/*
 * Returns the repository's list of frequently asked questions in a Retorno. On an exception it
 * first records the error through ErroBusiness and then reports failure with a fixed message.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;

namespace MibeTec.Global
{
    public class DuvidasFrequentesBusiness : BaseBusiness<BaseDTO>
    {
        private readonly DuvidasFrequentesRepositorio _duvidasFrequentesRepositorio;

        public DuvidasFrequentesBusiness()
        {
            _duvidasFrequentesRepositorio = new DuvidasFrequentesRepositorio();
        }

        /// <summary>
        /// IdUsuario does not filter the query. It is used only to tag the logged error, together
        /// with the stack trace and message.
        /// </summary>
        public Retorno<List<AssuntoDuvidasFrequentesDTO>> SelectDuvidasFrequentes(int IdUsuario)
        {
            Retorno<List<AssuntoDuvidasFrequentesDTO>> retorno = new Retorno<List<AssuntoDuvidasFrequentesDTO>>();

            try
            {
                retorno.Data = _duvidasFrequentesRepositorio.SelectDuvidasFrequentes();
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as dúvidas frequentes!";
            }

            return retorno;
        }
    }
}
