/*
 * Business layer for evaluations. Each public method wraps one repository call, or one call to
 * AvaliacaoRetornoBusiness, and reports the outcome through a Retorno object. The insert builds an
 * Avaliacao entity from the DTO through InsertEntidade, saves it through the caller's Context and
 * returns the new Id in Data. The selects put the repository's list, or the delegated result, in
 * Data. On failure, Sucesso is set to false with a Portuguese message for the user. Only
 * InsertCalculoNotaAvaliacao and SelectAvaliacao also record the exception through ErroBusiness
 * under the user id.
 */
using MibeTec.Erros;
using SydeRo;
using QualeMex.Avaliacoes;
using WellaNix.Avaliacoes;
using MibeTec.Base;
using System;
using System.Collections.Generic;
using ZenraVel.Retornos;
using BelreVik.Avaliacoes;
using System.Globalization;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoBusiness : BaseBusiness<AvaliacaoDTO>
    {
        #region [ Atributos ]

        /// <summary>
        /// Created once per instance in the constructor and used by every method except
        /// SelectAvaliacaoRetornoGeral, which goes through AvaliacaoRetornoBusiness instead.
        /// </summary>
        private readonly AvaliacaoRepositorio _avaliacaoRepositorio;
        
        #endregion

        #region [ Construtor ]

        public AvaliacaoBusiness()
            : base()
        {
            _avaliacaoRepositorio = new AvaliacaoRepositorio();
        }

        #endregion

        #region [ Insert ]
        /// <summary>
        /// Asks the repository to compute the grade of evaluation IdAvaliacao and returns the
        /// repository's Retorno unchanged; IdUsuario is used only to attribute a logged error.
        /// </summary>
        public Retorno InsertCalculoNotaAvaliacao(int IdAvaliacao, int IdUsuario)
        {
            Retorno retorno = new Retorno();

            try
            {
                retorno = _avaliacaoRepositorio.InsertCalculoNotaAvaliacao(IdAvaliacao);
            }
            catch (Exception ex)
            {
                // When the repository throws, retorno is still the fresh instance created above,
                // so the failure flags are set on that object before it is returned.
                var erroBusiness = new ErroBusiness();
                erroBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar avaliação!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the new Id in Data. A null result from Save and any exception give the same
        /// message, and the exception is not recorded, so the caller cannot tell the two causes
        /// apart.
        /// </summary>
        public Retorno<int> InsertAvaliacao(Context context, AvaliacaoDTO avaliacao)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // The caller's context is passed on, so the record is added through the same
                // context the caller uses for its other writes.
                var _avaliacao = _avaliacaoRepositorio.Save(context, InsertEntidade(avaliacao));

                if (_avaliacao != null)
                    retorno.Data = _avaliacao.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Avaliação";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação";
            }

            return retorno;
        }

        /// <summary>
        /// Copies the DTO's ids, text and grade field by field, while IdJsonRetorno is fixed at 338
        /// for every record. DataEnvio and DataRealizacao go through the pt-BR format, which reads
        /// text as day before month. A value that does not parse throws, and that exception lands
        /// in InsertAvaliacao's catch.
        /// </summary>
        private Avaliacao InsertEntidade(AvaliacaoDTO avaliacao)
        {
            var _avaliacao = new Avaliacao()
            {
                IdDiretoria = avaliacao.IdDiretoria,
                IdRegional = avaliacao.IdRegional,
                IdFilial = avaliacao.IdFilial,
                IdDiretor = avaliacao.IdDiretor,
                IdGerenteRegional = avaliacao.IdGerenteRegional,
                IdGerenteFilial = avaliacao.IdGerenteFilial,
                IdSupervisor = avaliacao.IdSupervisor,
                IdPromotor = avaliacao.IdPromotor,
                IdExecutor = avaliacao.IdExecutor,
                IdCargoExecutor = avaliacao.IdCargoExecutor,
                IdAvaliado = avaliacao.IdAvaliado,
                IdCargoAvaliado = avaliacao.IdCargoAvaliado,
                IdEmpresa = avaliacao.IdEmpresa,
                IdTipoAvaliacao = avaliacao.IdTipoAvaliacao,
                IdTipoSubFuncionalidade = avaliacao.IdTipoSubFuncionalidade,
                Observacao = avaliacao.Observacao,
                Nota = avaliacao.Nota,
                GUID = avaliacao.GUID,
                IdJsonRetorno = 338,
                VersaoApp = avaliacao.VersaoApp,
                IdAluno = avaliacao.IdAluno,
                DataEnvio = Convert.ToDateTime(avaliacao.DataEnvio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataRealizacao = Convert.ToDateTime(avaliacao.DataRealizacao, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            // Every new evaluation starts active. DataInclusao is the server's current local time,
            // and the pt-BR provider has no effect on a value that is already a DateTime.
            _avaliacao.Ativo = true;
            _avaliacao.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return _avaliacao;
        }

        #endregion       
        
        #region [ Select ]

        /// <summary>
        /// Lists the evaluations of company IdEmpresa for user IdUsuario. On error, Data keeps its
        /// default and the exception is logged against IdUsuario.
        /// </summary>
        public Retorno<List<AvaliacaoRealizadaDTO>> SelectAvaliacao(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<AvaliacaoRealizadaDTO>> retorno = new Retorno<List<AvaliacaoRealizadaDTO>>();

            try
            {
                retorno.Data = _avaliacaoRepositorio.SelectAvaliacao(IdEmpresa, IdUsuario);
            }
            catch (Exception ex)
            {
                var erroBusiness = new ErroBusiness();
                erroBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar as avaliações!";
            }

            return retorno;
        }

        /// <summary>
        /// Delegates to AvaliacaoRetornoBusiness and copies either its Data or its failure message.
        /// There is no try/catch here, so an exception thrown by that call reaches the caller.
        /// </summary>
        public Retorno<AvaliacaoRetornoDTO> SelectAvaliacaoRetornoGeral(int IdAvaliacao, int IdEmpresa, int IdExecutor)
        {
            Retorno<AvaliacaoRetornoDTO> retorno = new Retorno<AvaliacaoRetornoDTO>();

            var retornoAvaliacaoRetorno = new AvaliacaoRetornoBusiness().SelectAvaliacaoRetornoGeral(IdAvaliacao, IdEmpresa, IdExecutor);

            if (!retornoAvaliacaoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAvaliacaoRetorno.Mensagem;
            }
            else
            {
                retorno.Data = retornoAvaliacaoRetorno.Data;
            }

            return retorno;
        }

        /// <summary>
        /// Unlike SelectAvaliacao, a failure here is only flagged and not logged, and it reuses the
        /// same message.
        /// </summary>
        public Retorno<List<TabsAvaliacaoDTO>> SelectTabsAvaliacao(int IdEmpresa)
        {
            Retorno<List<TabsAvaliacaoDTO>> retorno = new Retorno<List<TabsAvaliacaoDTO>>();

            try
            {
                retorno.Data = _avaliacaoRepositorio.SelectTabsAvaliacao(IdEmpresa);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar as avaliações!";
            }

            return retorno;
        }

        /// <summary>
        /// Follows the same pattern as SelectTabsAvaliacao. IdUsuario goes into the repository
        /// query and is not used for error logging.
        /// </summary>
        public Retorno<List<PesquisaOnlineAppDTO>> SelectPesquisaOnlineApp(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<PesquisaOnlineAppDTO>> retorno = new Retorno<List<PesquisaOnlineAppDTO>>();

            try
            {
                retorno.Data = _avaliacaoRepositorio.SelectPesquisaOnlineApp(IdEmpresa, IdUsuario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar as avaliações!";
            }

            return retorno;
        }
        #endregion               
    }
}
