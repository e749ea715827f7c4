/*
 * Reads evaluation results. Three of the methods pass an evaluation id and company id straight to
 * AvaliacaoRetornoRepositorio; on any exception they record it through ErroBusiness under the
 * given user id and return a failed Retorno with a fixed message. SelectAvaliacaoPDVIdealHistorico
 * starts instead from an evaluation GUID, resolves it to the evaluation's Id and IdEmpresa, and
 * then runs the same PDV ideal query.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex;
using QualeMex.Avaliacoes;
using WellaNix.Avaliacoes;
using ZenraVel.Retornos;
using BelreVik.Avaliacoes;
using System;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoRetornoBusiness : BaseBusiness<AvaliacaoRetornoDetalhadoDTO>
    {
        private readonly AvaliacaoRetornoRepositorio _avaliacaoRetornoRepositorio = new AvaliacaoRetornoRepositorio();


        /// <summary>
        /// idTipoAvaliacao is only passed through to the repository, and idUsuario is used only
        /// when logging an error.
        /// </summary>
        public Retorno<AvaliacaoRetornoDTO> SelectAvaliacaoRetorno(int IdAvaliacao, int IdEmpresa, int idUsuario, int idTipoAvaliacao)
        {
            var auxRetorno = new Retorno<AvaliacaoRetornoDTO>();

            try
            {
                auxRetorno.Data = _avaliacaoRetornoRepositorio.SelectAvaliacaoRetorno(IdAvaliacao, IdEmpresa, idTipoAvaliacao);
            }
            catch (Exception erro)
            {
                 new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);

                auxRetorno.Sucesso = false;
                auxRetorno.Mensagem = "Erro ao retornar resultados da avaliação!";
            }
            return auxRetorno;
        }
        public Retorno<AvaliacaoRetornoDTO> SelectAvaliacaoRetornoGeral(int IdAvaliacao, int IdEmpresa, int idUsuario)
        {
            var auxRetorno = new Retorno<AvaliacaoRetornoDTO>();

            try
            {
                auxRetorno.Data = _avaliacaoRetornoRepositorio.SelectAvaliacaoRetornoGeral(IdAvaliacao, IdEmpresa);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);

                auxRetorno.Sucesso = false;
                auxRetorno.Mensagem = "Erro ao retornar resultados da avaliação!";
            }
            return auxRetorno;
        }
        /// <summary>
        /// A null result from the repository is returned as Data with no failure flagged; only an
        /// exception marks the call as failed.
        /// </summary>
        public Retorno<AvaliacaoRetornoPDVIdealDTO> SelectAvaliacaoPDVIdeal(int IdAvaliacao, int IdEmpresa, int idUsuario)
        {
            var auxRetorno = new Retorno<AvaliacaoRetornoPDVIdealDTO>();

            try
            {
                auxRetorno.Data = _avaliacaoRetornoRepositorio.SelectAvaliacaoPDVIdeal(IdAvaliacao, IdEmpresa);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);

                auxRetorno.Sucesso = false;
                auxRetorno.Mensagem = "Erro ao retornar resultados da avaliação!";
            }
            return auxRetorno;
        }
        public Retorno<AvaliacaoRetornoPDVIdealDTO> SelectAvaliacaoPDVIdealHistorico(string id)
        {
            var auxRetorno = new Retorno<AvaliacaoRetornoPDVIdealDTO>();

            // Opens its own new Context and projects only four columns of the evaluation matching
            // the GUID. This lookup runs outside the try, so an exception from it reaches the
            // caller instead of being logged.
            var avbd = new SydeRo.Context().Avaliacaos.Select(s => new
            {
                Id = s.Id,
                IdEmpresa = s.IdEmpresa,
                IdAvaliado = s.IdAvaliado,
                GUID = s.GUID
            }).Where(w => w.GUID == id).FirstOrDefault();

            // An unknown GUID fails at once with the generic message, and nothing is logged.
            if (avbd == null)
            {
                auxRetorno.Sucesso = false;
                auxRetorno.Mensagem = "Erro ao retornar resultados da avaliação!";
                return auxRetorno;
            }

            try
            {
                var retornoDetalhado = _avaliacaoRetornoRepositorio.SelectAvaliacaoPDVIdeal(avbd.Id, avbd.IdEmpresa);
                // Unlike SelectAvaliacaoPDVIdeal, a null result here is reported as a failure.
                if (retornoDetalhado != null)
                {
                    auxRetorno.Data = retornoDetalhado;
                }
                else
                {
                    auxRetorno.Sucesso = false;
                    auxRetorno.Mensagem = "Erro ao retornar resultados da avaliação!";
                }
            }
            catch (Exception erro)
            {
                // The method takes no user id, so the error is logged with the evaluation's
                // IdAvaliado in that place.
                new ErroBusiness().IncluirErro(avbd.IdAvaliado, erro.StackTrace, erro.Message);

                auxRetorno.Sucesso = false;
                auxRetorno.Mensagem = "Erro ao retornar resultados da avaliação!";
            }
            return auxRetorno;
        }
    }
}
