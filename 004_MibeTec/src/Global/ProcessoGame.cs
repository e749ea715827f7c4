/*
 * Base for import steps that can award game points. Processar runs ValidarProcesso and calls
 * Processo only if validation left retorno successful. CalcularPontuacaoGame records a user's
 * score with the inherited Aderencia value and writes to retorno only on failure, so an earlier
 * success is left untouched.
 */
using MibeTec.Base;
using MibeTec.Game;
using ZenraVel.Retornos;
using System;

namespace MibeTec.Global
{
    public abstract class ProcessoGame : ProcessoBase
    {
        public abstract int IdIndicador {get;set;}

        public abstract DateTime DataReferencia {get;set;}

        public override Retorno Processar()
        {
            var retorno = new Retorno();
            ValidarProcesso(retorno);
            if (!retorno.Sucesso)
                return retorno;

            Processo(retorno);

            return retorno;
        }

        /// <summary>
        /// The IdIndicador parameter hides the property of the same name inside this method.
        /// </summary>
        public void CalcularPontuacaoGame(Retorno retorno, int IdUsuario, int IdIndicador, int IdAvaliacao)
        {
            try
            {
                var retornoGame = new PontuacaoGameUsuarioBusiness().InsertPontuacaoGameUsuario(IdUsuario, IdIndicador, IdAvaliacao, Aderencia);
                if (!retornoGame.Sucesso)
                {
                    retorno.Sucesso = retornoGame.Sucesso;
                    retorno.Mensagem = retornoGame.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
        }
    }
}
