/*
 * Loads the embedded applications of one company through the repository and wraps them in a
 * Retorno. On any exception it logs the error with no user, the stack trace and the message plus
 * the company id. It then returns Sucesso false with a fixed message and no data.
 */
using BelreVik.Global;
using MibeTec.Base;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using QualeMex.Global;
using BelreVik.Base;
using MibeTec.Erros;

namespace MibeTec.Global
{
    public class AplicativoEmbarcadoBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        private readonly AplicativoEmbarcadoRepositorio _aplicativoEmbarcadoRepositorio;

        public AplicativoEmbarcadoBusiness()
        {
            _aplicativoEmbarcadoRepositorio = new AplicativoEmbarcadoRepositorio();
        }

        public Retorno<List<AplicativoEmbarcadoDTO>> SelectAplicativoEmbarcado(int IdEmpresa)
        {
            var retorno = new Retorno<List<AplicativoEmbarcadoDTO>>();

            try
            {
                retorno.Data = _aplicativoEmbarcadoRepositorio.SelectAplicativoEmbarcado(IdEmpresa);
            }
            catch (Exception e)
            {
                // For IdEmpresa 7 the logged text is the exception message followed by " -
                // IdEmpresa: 7".
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + IdEmpresa.ToString());

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os aplicativos embarcados!";
            }

            return retorno;
        }
    }
}
