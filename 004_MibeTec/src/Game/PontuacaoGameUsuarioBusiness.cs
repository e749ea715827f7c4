/*
 * Wraps a second repository's score insert, rank query and statement query in Retorno results. The
 * insert reports a failure with the exception's message. The two reads first record the
 * exception's stack trace and message against the user through ErroBusiness, then return a fixed
 * message instead.
 */
using BelreVik.Game;
using MibeTec.Base;
using System;
using System.Collections.Generic;
using ZenraVel.Retornos;
using QualeMex.Game;
using MibeTec.Erros;

namespace MibeTec.Game
{
    public class PontuacaoGameUsuarioBusiness : BaseBusiness<PontuacaoGameUsuarioDTO>
    {
        readonly PontuacaoGameUsuarioRepositorio _pontuacaoGameUsuarioRepositorio = new PontuacaoGameUsuarioRepositorio();

        public Retorno InsertPontuacaoGameUsuario(int idUsuario, int idIndicador, int idAvaliacao, decimal aderencia)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The aderencia decimal is passed on unchanged with the user, indicator and
                // evaluation ids, and no range is checked here.
                _pontuacaoGameUsuarioRepositorio.InsertPontuacaoGameUsuario(idUsuario, idIndicador, idAvaliacao, aderencia);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        public Retorno<RankGameDTO> SelectRankGame(int idUsuario)
        {
            Retorno<RankGameDTO> retorno = new Retorno<RankGameDTO>();

            try
            {
                retorno.Data = _pontuacaoGameUsuarioRepositorio.SelectRankGame(idUsuario);
            }
            catch (Exception ex)
            {
                // The error is logged before Sucesso and Mensagem are set, so the stored record
                // keeps the stack trace that the fixed message returned to the caller leaves out.
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar rank game!";
            }

            return retorno;
        }

        public Retorno<List<ExtratoPontuacaoGameDTO>> SelectExtratoPontuacaoGame(int idUsuario)
        {
            Retorno<List<ExtratoPontuacaoGameDTO>> retorno = new Retorno<List<ExtratoPontuacaoGameDTO>>();

            try
            {
                retorno.Data = _pontuacaoGameUsuarioRepositorio.SelectExtratoPontuacaoGame(idUsuario);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar extrato pontuação game!";
            }

            return retorno;
        }
    }
}
