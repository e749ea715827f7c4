/*
 * Reads a user's game points and rank data through PontuacaoGameRepositorio and wraps them in
 * Retorno objects. Both methods assign the repository result directly to Data. On an exception
 * they record it through ErroBusiness under the same user id, then set Sucesso false and a message
 * meant for the user.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Base;
using QualeMex.Incentivo;
using ZenraVel.Retornos;
using BelreVik.Incentivo;
using System;
using System.Collections.Generic;

namespace MibeTec.Incentivo
{
    public class PontuacaoGameBusiness : BaseBusiness<BaseDTO>
    {
        private readonly PontuacaoGameRepositorio _pontuacaoGameRepositorio;

        public PontuacaoGameBusiness()
        {
            _pontuacaoGameRepositorio = new PontuacaoGameRepositorio();
        }

        public Retorno<List<PontuacaoUsuarioDTO>> SelectPontuacaoUsuario(int IdUsuario)
        {
            Retorno<List<PontuacaoUsuarioDTO>> retorno = new Retorno<List<PontuacaoUsuarioDTO>>();

            try
            {
                // Null or empty results pass through unchanged; only an exception counts as a
                // failure.
                retorno.Data = _pontuacaoGameRepositorio.SelectPontuacaoUsuario(IdUsuario);
            }
            catch (Exception e)
            {
                // This call runs inside the catch, so if recording the error throws, that
                // exception leaves the method instead of a Retorno.
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a pontuação do usuário!";
            }

            return retorno;
        }

        public Retorno<RankAppDTO> SelectRankApp(int IdUsuario)
        {
            Retorno<RankAppDTO> retorno = new Retorno<RankAppDTO>();

            try
            {
                retorno.Data = _pontuacaoGameRepositorio.SelectRankApp(IdUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os ranks!";
            }

            return retorno;
        }
    }
}
