/*
 * Wraps three repositories so that every public call returns a Retorno envelope instead of
 * throwing. Reads put the repository result in Data. Any exception is swallowed and turned into
 * Sucesso = false with a fixed Portuguese message. Time-control inserts take a Context from the
 * caller, so they join whatever transaction the caller has open, while the private overload only
 * builds the entity. The deactivation method writes into a Retorno the caller passes in rather
 * than creating its own.
 */
using System;
using System.Collections.Generic;
using MibeTec.Base;
using QualeMex.Atividades;
using BelreVik.Atividades;
using SydeRo;
using WellaNix.Atividades;
using ZenraVel.Enums;
using ZenraVel.Retornos;

namespace MibeTec.Atividades
{
    public class AtividadeBusiness : BaseBusiness<AtividadeDTO>
    {
        /// <summary>
        /// Each repository is created once per instance in the constructor and reused by every
        /// method.
        /// </summary>
        private readonly AtividadeRepositorio _atividadeRepositorio;
        private readonly ControleHoraUsuarioAtividadeRepositorio _controleHoraUsuarioAtividadeRepositorio;
        private readonly SolicitaUsuarioProcessoRepositorio _solicitaUsuarioProcessoRepositorio;

        public AtividadeBusiness()
        {
            _atividadeRepositorio = new AtividadeRepositorio();
            _controleHoraUsuarioAtividadeRepositorio = new ControleHoraUsuarioAtividadeRepositorio();
            _solicitaUsuarioProcessoRepositorio = new SolicitaUsuarioProcessoRepositorio();
        }

        public Retorno<List<AtividadeDTO>> SelectAtividade(int IdEmpresa, int IdUsuario, int IdProcesso)
        {
            // Only the failure paths touch Sucesso; on success the envelope keeps its initial
            // state and just gets Data.
            var retorno = new Retorno<List<AtividadeDTO>>();

            try
            {
                var atividades = _atividadeRepositorio.SelectAtividade(IdEmpresa, IdUsuario, IdProcesso);
                retorno.Data = atividades;
            }
            catch (Exception)
            {
                // The exception itself is discarded, so callers see only the generic message and
                // Data stays unset.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as Atividades!";
            }
            return retorno;
        }

        public Retorno<List<AtividadeDTO>> SelectAtividadeOffLine(int IdEmpresa, int IdUsuario)
        {

            var retorno = new Retorno<List<AtividadeDTO>>();

            try
            {
                var atividades = _atividadeRepositorio.SelectAtividadeOffLine(IdEmpresa, IdUsuario);
                retorno.Data = atividades;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as Atividades!";
            }
            return retorno;
        }

        public Retorno<List<AtividadeDTO>> SelectAtividadeCompleto(int IdEmpresa, int IdUsuario, int IdProcesso)
        {
            var retorno = new Retorno<List<AtividadeDTO>>();

            try
            {
                // Runs the same repository query as SelectAtividade with the same arguments, so
                // both methods return the same list.
                var atividades = _atividadeRepositorio.SelectAtividade(IdEmpresa, IdUsuario, IdProcesso);
                retorno.Data = atividades;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as Atividades!";
            }
            return retorno;
        }

        public Retorno<List<ControleHoraUsuarioAtividadeDTO>> SelectControleHoraUsuarioAtividade(int IdProcesso, int IdAtividade, int IdEmpresa, int IdTipoStatusHorasUsuario, int IdUsuario)
        {
            var retorno = new Retorno<List<ControleHoraUsuarioAtividadeDTO>>();

            try
            {
                var controleHoraUsuarioAtividades = _controleHoraUsuarioAtividadeRepositorio.SelectControleHoraUsuarioAtividade(IdProcesso, IdAtividade, IdEmpresa, IdTipoStatusHorasUsuario, IdUsuario);
                retorno.Data = controleHoraUsuarioAtividades;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o Status do Usuário!";
            }

            return retorno;
        }


        /// <summary>
        /// Persists through the given context, so the write belongs to the caller's transaction.
        /// Data receives the Id of the saved entity. A null result from Save counts as failure and
        /// gives the same message as an exception.
        /// </summary>
        public Retorno<int> InsertControleHoraUsuarioAtividade(Context context, ControleHoraUsuarioAtividadeDTO controleHoraUsuarioAtividade)
        {
            var retorno = new Retorno<int>();

            try
            {
                // The argument is built by the private overload below, chosen by its single DTO
                // parameter, which creates the entity before Save.
                var result = _controleHoraUsuarioAtividadeRepositorio.Save(context, InsertControleHoraUsuarioAtividade(controleHoraUsuarioAtividade));

                if (result != null)
                {
                    retorno.Data = result.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Controle de Hora de Atividade!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Controle de Hora de Atividade!";
            }

            return retorno;
        }

        private ControleHoraUsuarioAtividade InsertControleHoraUsuarioAtividade(ControleHoraUsuarioAtividadeDTO controleHoraUsuarioAtividade)
        {
            // Copies the DTO fields one by one; Ativo and DataInclusao are not taken from the DTO
            // but set below.
            var model = new ControleHoraUsuarioAtividade()
            {
                IdProcesso = controleHoraUsuarioAtividade.IdProcesso,
                IdAtividade = controleHoraUsuarioAtividade.IdAtividade,
                IdUsuario = controleHoraUsuarioAtividade.IdUsuario,
                DataReferencia = controleHoraUsuarioAtividade.DataReferencia,
                DataSolicitacao = controleHoraUsuarioAtividade.DataSolicitacao,
                GUID = controleHoraUsuarioAtividade.GUID,
                IdJsonRetorno = controleHoraUsuarioAtividade.IdJsonRetorno,
                IdTipoStatusHorasUsuario = controleHoraUsuarioAtividade.IdTipoStatusHorasUsuario
            };

            model.Ativo = true;
            // Convert.ToDateTime returns a value that is already a DateTime unchanged, so the
            // pt-br format has no effect and the stamp is the local current time.
            model.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return model;
        }

        /// <summary>
        /// The caller's Retorno is updated in place and returned. On success only Mensagem is
        /// written, so Sucesso keeps whatever value the caller set.
        /// </summary>
        public Retorno DesativarSolicitacaoUsuarioProcesso(ControleHoraUsuarioAtividadeDTO controleHoraUsuarioAtividade, Retorno retorno)
        {
            try
            {
                _solicitaUsuarioProcessoRepositorio.DesativarSolicitacaoUsuarioProcesso(controleHoraUsuarioAtividade);
                retorno.Mensagem = "A Solicitacao de Usuário foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar a Solicitacao de Usuário!";
            }

            return retorno;
        }

    }
}
