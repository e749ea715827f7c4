/*
 * Wraps the facilities schedule (cronograma) repository so that every read, status change, agenda
 * copy or delete, and save comes back as a Retorno instead of an exception. Each public method
 * builds a fresh Retorno and forwards its arguments to the one repository created in the
 * constructor. On any exception it sets Sucesso to false with a fixed Portuguese message; some
 * catches also log the stack trace through ErroBusiness, and the rest drop it.
 * InsertUpdateFacilitiesCronograma alone writes through a caller-supplied context, so its changes
 * join whatever transaction that caller opened, and it builds new rows with InsertEntidade.
 */
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using ZenraVel.Retornos;
using BelreVik.ServicosFacilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Globalization;
using System.Linq;

namespace MibeTec.ServicosFacilities
{
    /// <summary>
    /// Each instance owns its own repository and keeps nothing else between calls, so callers can
    /// create one per use, as ProcessoCadastroFacilitiesCronograma does.
    /// </summary>
    public class FacilitiesCronogramaBusiness : BaseBusiness<FacilitiesCronogramaDTO>
    {
        private readonly FacilitiesCronogramaRepositorio _facilitiesCronogramaRepositorio;
        public FacilitiesCronogramaBusiness()
        {
            // The repository is created here and reused by every method of this instance. There is
            // no constructor parameter for supplying a different one.
            _facilitiesCronogramaRepositorio = new FacilitiesCronogramaRepositorio();
        }

        public Retorno<List<FacilitiesCronogramaDTO>> SelectFacilitiesCronograma(int IdEmpresa, int IdCliente, int IdUsuario, string caminhoArquivoCronograma)
        {
            // Only the failure path below sets Sucesso. On success the Retorno keeps the value it
            // was constructed with, and Data holds the repository list.
            var retorno = new Retorno<List<FacilitiesCronogramaDTO>>();
            try
            {
                retorno.Data = _facilitiesCronogramaRepositorio.SelectFacilitiesCronograma(IdEmpresa, IdCliente, IdUsuario, caminhoArquivoCronograma);
            }
            catch (Exception)
            {
                // The exception is swallowed without logging, so the caller sees only this message
                // and Data stays unset.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return retorno;
        }

        public Retorno<List<FacilitiesCronogramaDTO>> SelectFacilitiesCronogramaAgenda(int IdEmpresa, int IdCliente, int IdUsuario, string caminhoArquivoCronograma)
        {
            var retorno = new Retorno<List<FacilitiesCronogramaDTO>>();
            try
            {
                // Same pattern as SelectFacilitiesCronograma, but with the agenda query. The file
                // path argument is passed through untouched.
                retorno.Data = _facilitiesCronogramaRepositorio.SelectFacilitiesCronogramaAgenda(IdEmpresa, IdCliente, IdUsuario, caminhoArquivoCronograma);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return retorno;
        }

        public Retorno<List<FacilitiesCronogramaDTO>> SelectFacilitiesCronogramaAgendaOffLine(int IdEmpresa, int IdUsuario, string caminhoArquivoCronograma)
        {
            var retorno = new Retorno<List<FacilitiesCronogramaDTO>>();
            try
            {
                // This variant takes no client id, so only company, user and path reach the
                // repository.
                retorno.Data = _facilitiesCronogramaRepositorio.SelectFacilitiesCronogramaAgendaOffLine(IdEmpresa, IdUsuario, caminhoArquivoCronograma);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return retorno;
        }

        public Retorno<List<FacilitiesCronogramaDTO>> SelectFacilitiesCronogramaCadastro(int IdUsuario, int IdEmpresa, string CampoBusca, bool Status)
        {
            var retorno = new Retorno<List<FacilitiesCronogramaDTO>>();
            try
            {
                // IdUsuario is not sent to the repository. It is used only to attribute the error
                // log if the query throws.
                retorno.Data = _facilitiesCronogramaRepositorio.SelectFacilitiesCronogramaCadastro(IdEmpresa, CampoBusca, Status);
            }
            catch (Exception e)
            {
                // Unlike the plain selects, this catch records the stack trace and message against
                // the user before building the failure reply.
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de cronogramas!";
            }
            return retorno;
        }

        public Retorno<DataSet> SelectFacilitiesCronogramaCadastroExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, bool Status)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                // Same filters as SelectFacilitiesCronogramaCadastro, but the repository returns
                // an untyped DataSet rather than DTOs.
                retorno.Data = _facilitiesCronogramaRepositorio.SelectFacilitiesCronogramaCadastroExtrair(IdEmpresa, CampoBusca, Status);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de cronogramas!";
            }
            return retorno;
        }

        public Retorno<FacilitiesCronogramaDTO> SelectFacilitiesCronogramaPorId(int Id)
        {
            var retorno = new Retorno<FacilitiesCronogramaDTO>();
            try
            {
                // Whatever the repository returns for an unknown Id becomes Data. Only an
                // exception turns into the failure message.
                retorno.Data = _facilitiesCronogramaRepositorio.SelectFacilitiesCronogramaPorId(Id);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a tarefa!";
            }
            return retorno;
        }

        public Retorno<CronogramaFacilitiesContadoresDTO> SelectContadoresTarefasFacilities(int IdEmpresa,
                                                                                            int IdUsuarioLogado,
                                                                                            int[] IdRegional,
                                                                                            int[] IdFilial,
                                                                                            DateTime DataInicio,
                                                                                            DateTime DataTermino,
                                                                                            int[] IdCargo,
                                                                                            int[] IdUsuario,
                                                                                            int[] IdPredio,
                                                                                            int[] IdAmbiente,
                                                                                            int[] IdFormulario,
                                                                                            int[] IdFacilitiesCronograma, int[] IdEmpresas)
        {
            var retorno = new Retorno<CronogramaFacilitiesContadoresDTO>();
            try
            {
                // All filter arrays and the date range go to the repository unchanged. Nothing
                // here checks for null or empty arrays or for DataInicio after DataTermino, so
                // those cases behave as the repository query defines.
                retorno.Data = _facilitiesCronogramaRepositorio.SelectContadoresTarefasFacilities( IdEmpresa,
                                                                                                   IdUsuarioLogado,
                                                                                                   IdRegional,
                                                                                                   IdFilial,
                                                                                                   DataInicio,
                                                                                                   DataTermino,
                                                                                                   IdCargo,
                                                                                                   IdUsuario,
                                                                                                   IdPredio,
                                                                                                   IdAmbiente,
                                                                                                   IdFormulario,
                                                                                                   IdFacilitiesCronograma, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        public Retorno<List<RespostaFacilitiesCronogramaTarefaListagem>> SelectRespostaFacilitiesCronogramaTarefaListagem(int IdEmpresa,
                                                                                                                          int IdUsuarioLogado,
                                                                                                                          int[] IdRegional,
                                                                                                                          int[] IdFilial,
                                                                                                                          DateTime DataInicio,
                                                                                                                          DateTime DataTermino,
                                                                                                                          int[] IdCargo,
                                                                                                                          int[] IdUsuario,
                                                                                                                          int Status,
                                                                                                                          int[] IdPredio,
                                                                                                                          int[] IdAmbiente,
                                                                                                                          int[] IdFormulario,
                                                                                                                          string caminhoImagemPerfil, int[] IdEmpresas)
        {
            var retorno = new Retorno<List<RespostaFacilitiesCronogramaTarefaListagem>>();
            try
            {
                // Same filter set as the counters query, plus a Status code and the profile-image
                // path, passed through in the same order.
                retorno.Data = _facilitiesCronogramaRepositorio.SelectRespostaFacilitiesCronogramaTarefaListagem(IdEmpresa,
                                                                                                                 IdUsuarioLogado,
                                                                                                                 IdRegional,
                                                                                                                 IdFilial,
                                                                                                                 DataInicio,
                                                                                                                 DataTermino,
                                                                                                                 IdCargo,
                                                                                                                 IdUsuario,
                                                                                                                 Status,
                                                                                                                 IdPredio,
                                                                                                                 IdAmbiente,
                                                                                                                 IdFormulario,
                                                                                                                 caminhoImagemPerfil, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        public Retorno<int> SelectRespostaFacilitiesCronogramaTarefaNotificacao(int IdEmpresa)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Returns a single count for the company. On failure Data stays at the int default
                // of 0, so callers must check Sucesso rather than the number.
                retorno.Data = _facilitiesCronogramaRepositorio.SelectRespostaFacilitiesCronogramaTarefaNotificacao(IdEmpresa);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        public Retorno AtivarDesativar(int Id)
        {
            var retorno = new Retorno();
            try
            {
                // The repository decides the new state; this method only reports. Sucesso is not
                // set on success, so it keeps its constructed value while the success message is
                // filled in.
                _facilitiesCronogramaRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "O status da tarefa foi alterado com sucesso";
            }
            catch (Exception e)
            {
                // No user id is available here, so the error is logged with null as the user.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da tarefa!";
            }
            return retorno;
        }

        public Retorno AtualizaJustificativa(int Id, string Justificativa)
        {
            var retorno = new Retorno();
            try
            {
                // Justificativa is passed as is, so null or empty text reaches the repository
                // unchanged.
                _facilitiesCronogramaRepositorio.AtualizaJustificativa(Id, Justificativa);
                retorno.Sucesso = true;
                retorno.Mensagem = "A justificativa foi alterada com sucesso!";
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!";
            }
            return retorno;
        }

        public Retorno<int> InsertUpdateFacilitiesCronograma(SydeRo.Context contexto, FacilitiesCronogramaDTO FacilitiesCronograma)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Looked up before branching so the update path can modify the tracked entity in
                // place. For a new item (Id 0 or less) the result is not used.
                var FacilitiesCronogPersist = contexto.FacilitiesCronogramas.FirstOrDefault(f => f.Id == FacilitiesCronograma.Id);



                // An Id above 0 means update. If no row has that Id, the lookup returned null and
                // the first assignment throws; the catch reports that as the generic insert error.
                if (FacilitiesCronograma.Id > 0)
                {
                    FacilitiesCronogPersist.Id = FacilitiesCronograma.Id;
                    FacilitiesCronogPersist.Nome = FacilitiesCronograma.Nome;
                    FacilitiesCronogPersist.IdUsuario = FacilitiesCronograma.IdUsuario;
                    // Convert.ToDateTime with a DateTime argument returns that same value, so this
                    // is the local current time; the culture does not alter it.
                    FacilitiesCronogPersist.DataAtualizacao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br"));
                    // Only the fields assigned above change. SaveChanges on the caller's context
                    // writes them but does not commit any transaction the caller holds.
                    contexto.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Data = FacilitiesCronograma.Id;
                    retorno.Mensagem = "Cronograma alterado com sucesso!";
                }
                else
                {
                    // The new entity is saved through the repository with the same context. Its
                    // Id, read after saving, becomes Data so the caller can link further rows to
                    // it.
                    var entidadeFacilitiesCronograma = _facilitiesCronogramaRepositorio.Save(contexto, InsertEntidade(FacilitiesCronograma));
                    retorno.Data = entidadeFacilitiesCronograma.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Cronograma incluído com sucesso!";
                }
            }
            catch (Exception)
            {
                // Any failure lands here with no logging, including the null lookup above, and
                // Data stays 0.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o cronograma!";
            }
            return retorno;
        }

        /// <summary>
        /// Builds a new entity from the DTO. Id is not copied, so the DTO's Id plays no part in
        /// inserts.
        /// </summary>
        FacilitiesCronograma InsertEntidade(FacilitiesCronogramaDTO cronograma)
        {
            var entidade = new FacilitiesCronograma()
            {
                Nome = cronograma.Nome,
                IdCliente = cronograma.IdCliente,
                IdUsuario = cronograma.IdUsuario,
                Imagem = cronograma.Imagem,
                IdEmpresa = cronograma.IdEmpresa
            };
            // New schedules always start active, with the inclusion time set here, whatever the
            // DTO carries.
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br"));

            return entidade;
        }

        public Retorno<List<TabsStatusTarefaDTO>> SelectTabsStatusTarefas()
        {
            var retorno = new Retorno<List<TabsStatusTarefaDTO>>();
            try
            {
                // Takes no filters; the repository supplies the whole tab list.
                retorno.Data = _facilitiesCronogramaRepositorio.SelectTabsStatusTarefas();
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as tabs tarefas!";
            }
            return retorno;
        }

        public Retorno CopiarCronogramaAgenda(int IdUsuario, int[] IdUsuarioCopia, string DataCopiar, string ListaDataCopia)
        {
            var retorno = new Retorno();
            try
            {
                // Success means the repository call returned without throwing; no count of copied
                // items comes back. The dates stay strings, and parsing them is left to the
                // repository.
                _facilitiesCronogramaRepositorio.CopiarCronogramaAgenda(IdUsuario, IdUsuarioCopia, DataCopiar, ListaDataCopia);
                retorno.Sucesso = true;
                retorno.Mensagem = "Agenda copiada com sucesso!";
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao copiar agenda!";
            }
            return retorno;
        }

        public Retorno DeletarCronogramaAgendaDia(int IdUsuario, string DataDeletar)
        {
            var retorno = new Retorno();
            try
            {
                // DataDeletar is passed as a string, and parsing it is left to the repository.
                _facilitiesCronogramaRepositorio.DeletarCronogramaAgendaDia(IdUsuario, DataDeletar);
                retorno.Sucesso = true;
                retorno.Mensagem = "Agenda do dia removida com sucesso!";
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao copiar agenda!";
            }
            return retorno;
        }

        public Retorno DeletarCronogramaAgendaSemana(int IdUsuario, string DataDeletar)
        {
            var retorno = new Retorno();
            try
            {
                // Same shape as DeletarCronogramaAgendaDia, but it calls the week-level repository
                // delete.
                _facilitiesCronogramaRepositorio.DeletarCronogramaAgendaSemana(IdUsuario, DataDeletar);
                retorno.Sucesso = true;
                retorno.Mensagem = "Agenda copiada com sucesso!";
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao copiar agenda!";
            }
            return retorno;
        }

        public Retorno DeletarCronogramaAgendaMes(int IdUsuario, string DataDeletar)
        {
            var retorno = new Retorno();
            try
            {
                // Month-level counterpart of the day and week deletes, with the same logging and
                // reply pattern.
                _facilitiesCronogramaRepositorio.DeletarCronogramaAgendaMes(IdUsuario, DataDeletar);
                retorno.Sucesso = true;
                retorno.Mensagem = "Agenda copiada com sucesso!";
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao copiar agenda!";
            }
            return retorno;
        }

        public Retorno<List<FacilitiesCronogramaDTO>> SelectComboCronograma(int IdEmpresa)
        {
            var retorno = new Retorno<List<FacilitiesCronogramaDTO>>();
            try
            {
                // Filtered only by company; the list is returned as the repository built it.
                List<FacilitiesCronogramaDTO> facilitiesCronograma = _facilitiesCronogramaRepositorio.SelectComboCronograma(IdEmpresa);
                retorno.Data = facilitiesCronograma;

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os cronogramas";
            }
            return retorno;
        }
    }
}
