/*
 * Business layer for processes. It inserts a process and a user-to-user request through the
 * caller's Context, closes a process, and loads processes and their activities back for the app.
 * Two repositories are created in the constructor, one for processes and one for requests. The id
 * that InsertProcesso returns in Retorno.Data is the kind of value the questionnaire inserts take
 * as IdProcesso. Every method catches all exceptions, logs them through ErroBusiness and reports
 * failure through Sucesso and Mensagem instead of throwing.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Atividades;
using WellaNix.Atividades;
using ZenraVel.Retornos;
using BelreVik.Atividades;
using System;
using System.Collections.Generic;

namespace MibeTec.Atividades
{
    /// <summary>
    /// The process that groups the activities a user records in the app, and the requests one
    /// user makes to another inside a process.
    /// </summary>
    public class ProcessoBusiness : BaseBusiness<ProcessoDTO>
    {
        /// <summary>
        /// Handles Processo rows: the save, the finalization and the read-back queries.
        /// </summary>
        private readonly ProcessoRepositorio _processoRepositorio;
        /// <summary>
        /// Used only by InsertSolicitaUsuarioProcesso.
        /// </summary>
        private readonly SolicitaUsuarioProcessoRepositorio _solicitaUsuarioProcessoRepositorio;

        public ProcessoBusiness()
        {
            _processoRepositorio = new ProcessoRepositorio();
            _solicitaUsuarioProcessoRepositorio = new SolicitaUsuarioProcessoRepositorio();
        }

        /// <summary>
        /// Saved through the caller's context, so the process joins the caller's transaction.
        /// Retorno.Data holds the new process id.
        /// </summary>
        public Retorno<int> InsertProcesso(Context context, ProcessoDTO processo)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // InsertEntidade builds the entity from the DTO and the repository saves it in the
                // same statement. A null result is treated as a failed save.
                Processo entidade = _processoRepositorio.Save(context, InsertEntidade<Processo>(processo));

                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar processo";
                }
            }
            catch (Exception ex)
            {
                // Logs under the user of the process being saved.
                new ErroBusiness().IncluirErro(processo.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar processo";
            }

            return retorno;
        }

        /// <summary>
        /// Unlike the inserts, this runs without a caller's Context and returns only success or
        /// failure, with no data.
        /// </summary>
        public Retorno FinalizarProcesso(int idProcesso)
        {
            Retorno retorno = new Retorno();

            try
            {
                _processoRepositorio.FinalizarProcesso(idProcesso);
            }
            catch (Exception ex)
            {
                // No user is known here, so the error is logged with a null user id.
                new ErroBusiness().IncluirErro(default(int?), ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao finalizar processo";
            }

            return retorno;
        }

        /// <summary>
        /// Saved through the caller's context. Retorno.Data holds the new request id.
        /// </summary>
        public Retorno<int> InsertSolicitaUsuarioProcesso(Context context, SolicitaUsuarioProcessoDTO solicitaUsuarioProcesso)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // Same save pattern as InsertProcesso, but through the request repository.
                SolicitaUsuarioProcesso entidade = _solicitaUsuarioProcessoRepositorio.Save(context, InsertEntidade<SolicitaUsuarioProcesso>(solicitaUsuarioProcesso));

                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar solicitação";
                }
            }
            catch (Exception ex)
            {
                // Logged under the user id of the request DTO.
                new ErroBusiness().IncluirErro(solicitaUsuarioProcesso.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar solicitação";
            }

            return retorno;
        }

        /// <summary>
        /// Processes of one user for the app to reload; Data holds the repository's list as
        /// returned.
        /// </summary>
        public Retorno<List<ProcessoDTO>> SelectProcessoRetorno(int IdUsuario)
        {
            Retorno<List<ProcessoDTO>> retorno = new Retorno<List<ProcessoDTO>>();

            try
            {
                retorno.Data = _processoRepositorio.SelectProcessoRetorno(IdUsuario);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao carregar processos";
            }

            return retorno;
        }

        /// <summary>
        /// The activity of the process, with its questionnaires and their answered items.
        /// </summary>
        public Retorno<ProcessoAtividadeDTO> SelectProcessoAtividadeRetorno(int IdProcesso, int IdAtividade)
        {
            Retorno<ProcessoAtividadeDTO> retorno = new Retorno<ProcessoAtividadeDTO>();

            try
            {
                // The process id and the activity id together select the single activity returned.
                retorno.Data = _processoRepositorio.SelectProcessoAtividadeRetorno(IdProcesso, IdAtividade);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(default(int?), ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao carregar atividade do processo";
            }

            return retorno;
        }

        /// <summary>
        /// The activities the user recorded offline, for the app to reload.
        /// </summary>
        public Retorno<ProcessoAtividadeDTO> SelectProcessoAtividadeRetornoOffLine(int IdUsuario, int IdEmpresa)
        {
            Retorno<ProcessoAtividadeDTO> retorno = new Retorno<ProcessoAtividadeDTO>();

            try
            {
                // Returns one ProcessoAtividadeDTO, not a list, for the given user and company.
                retorno.Data = _processoRepositorio.SelectProcessoAtividadeRetornoOffLine(IdUsuario, IdEmpresa);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao carregar atividades do processo";
            }

            return retorno;
        }
    }
}
