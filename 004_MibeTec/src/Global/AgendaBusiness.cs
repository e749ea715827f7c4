/*
 * Manages user agendas: read methods pass their arguments to AgendaRepositorio and wrap the
 * result, or a Portuguese error message, in a Retorno, so callers check Sucesso instead of
 * catching exceptions. Writes build a chain of records: a UsuarioCliente link between a user and a
 * client, a day Agenda per user and date, and then either a UsuarioClienteAgenda row that puts the
 * link into that Agenda or a FacilitiesCronogramaTarefasAgenda row that puts a timetable task into
 * it. InsertClienteUsuario and FacilitiesCronogramaTarefasAgenda look up existing rows first and
 * reuse their ids. The insert and lookup helpers all take the caller's SydeRo.Context. Two removal
 * methods also delete the matching Google calendar event.
 */
using AutoMapper;
using MibeTec.Erros;
using QualeMex.Global;
using QualeMex.ServicosFacilities;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Clientes;
using BelreVik.Global;
using BelreVik.ServicosFacilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace MibeTec.Global
{
    /// <summary>
    /// Each public method catches its own exceptions and reports failure through Retorno.Sucesso
    /// and Retorno.Mensagem, so only the Valida* checks let an exception reach the caller.
    /// </summary>
    public class AgendaBusiness : MibeTec.Base.BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// One repository per table touched here: Agenda rows, UsuarioCliente links, the
        /// UsuarioClienteAgenda rows that join them, and timetable-task rows attached to an Agenda.
        /// </summary>
        readonly AgendaRepositorio _AgendaRepositorio;
        readonly UsuarioClienteRepositorio _UsuarioClienteRepositorio;
        readonly UsuarioClienteAgendaRepositorio _UsuarioClienteAgendaRepositorio;
        readonly FacilitiesCronogramaTarefasAgendaRepositorio _facilitiesCronogramaTarefasAgendaRepositorio;

        /// <summary>
        /// Every AgendaBusiness builds its own repository instances. Nothing is injected, so a new
        /// business object gets new repositories.
        /// </summary>
        public AgendaBusiness()
        {
            _AgendaRepositorio = new AgendaRepositorio();
            _UsuarioClienteRepositorio = new UsuarioClienteRepositorio();
            _UsuarioClienteAgendaRepositorio = new UsuarioClienteAgendaRepositorio();
            _facilitiesCronogramaTarefasAgendaRepositorio = new FacilitiesCronogramaTarefasAgendaRepositorio();
        }

        public Retorno<int> SelectUsuarioPorUsuarioClienteAgenda(int IdUsuarioClienteAgenda)
        {
            Retorno<int> retorno = new Retorno<int>();
            
            try
            {
                // Returns whatever int the repository yields for the given UsuarioClienteAgenda
                // id. The catch block does not log the error and discards the exception detail.
                retorno.Data = _AgendaRepositorio.SelectUsuarioPorUsuarioClienteAgenda(IdUsuarioClienteAgenda);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a agenda!";
            }

            return retorno;
        }

        public Retorno<List<AgendaDTO>> SelectAgenda(int IdUsuario, string Data)
        {
            Retorno<List<AgendaDTO>> retorno = new Retorno<List<AgendaDTO>>();
           
            try
            {
                // Data is passed through as the caller's string, unparsed. Any format rule belongs
                // to the repository.
                retorno.Data = _AgendaRepositorio.SelectAgenda(IdUsuario, Data);
            }
            catch (Exception ex)
            {
                // Unlike several readers below, this one logs the failure with the user id before
                // it replaces the exception with a generic message.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a agenda!";
            }
            return retorno;
        }

        public Retorno<List<AgendaDTO>> SelectDiasAgendaUsuario(int IdUsuario)
        {
            Retorno<List<AgendaDTO>> retorno = new Retorno<List<AgendaDTO>>();
            try
            {
                retorno.Data = _AgendaRepositorio.SelectDiasAgendaUsuario(IdUsuario);

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os dias de agenda do usuário!";
            }
            return retorno;
        }

        public Retorno<List<AgendaCalendarioDTO>> SelectAgendaCalendario(int IdUsuario, DateTime Data)
        {
            Retorno<List<AgendaCalendarioDTO>> retorno = new Retorno<List<AgendaCalendarioDTO>>();
            try
            {
                // Same logging pattern as SelectAgenda, but the date comes in as a DateTime rather
                // than a string.
                retorno.Data = _AgendaRepositorio.SelectAgendaCalendario(IdUsuario, Data);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a agenda!";
            }
            return retorno;
        }

        public Retorno<List<DiasMesDTO>> SelectDiaMesAgenda(DateTime Data, int valorRadio)
        {
            Retorno<List<DiasMesDTO>> retorno = new Retorno<List<DiasMesDTO>>();
            try
            {
                // valorRadio goes to the repository untouched. No user is involved, so nothing is
                // logged on failure.
                retorno.Data = _AgendaRepositorio.SelectDiaMesAgenda(Data, valorRadio);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a agenda!";
            }
            return retorno;
        }

        public Retorno<List<DiasSemanaDTO>> SelectDiaSemanaRoteiro(DateTime Data, int IdUsuario)
        {
            Retorno<List<DiasSemanaDTO>> retorno = new Retorno<List<DiasSemanaDTO>>();
            try
            {
                // The repository call takes no arguments, so Data and IdUsuario do not filter the
                // result. IdUsuario serves only the error log below.
                List<DiasSemanaDTO> diasEntidade = _AgendaRepositorio.SelectDiaSemanaRoteiro();
                // AutoMapper's static DynamicMap maps the list into a List<DiasSemanaDTO>, the
                // type the repository already returned.
                retorno.Data = Mapper.DynamicMap<List<DiasSemanaDTO>>(diasEntidade);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                // On failure only Sucesso is set. Unlike the other readers, Mensagem is left
                // unset.
                retorno.Sucesso = false;
            }
            return retorno;
        }

        public Retorno<List<AgendaCarteiraClienteDTO>> SelectAgendaCarteiraCliente(int IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<AgendaCarteiraClienteDTO>> retorno = new Retorno<List<AgendaCarteiraClienteDTO>>();
            try
            {
                // The reference date is passed through as given, with no logging on failure.
                retorno.Data = _AgendaRepositorio.SelectAgendaCarteiraCliente(IdUsuario, DataReferencia);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a agenda!";
            }
            return retorno;
        }

        public Retorno<int> SelectUsuarioCliente(int IdUsuario, int IdCliente, DateTime DataReferencia)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // Returns the int the repository gives for this user, client and date. The catch
                // sets only the generic agenda message.
                retorno.Data = _AgendaRepositorio.SelectUsuarioCliente(IdUsuario, IdCliente, DataReferencia);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a agenda!";
            }
            return retorno;
        }

        public Retorno<QualeMex.Integracao.GoogleAgenda.GoogleAgendaDTO> SelectAgendaIntegracaoGoogle(int IdUsuarioClienteAgenda)
        {
            Retorno<QualeMex.Integracao.GoogleAgenda.GoogleAgendaDTO> retorno = new Retorno<QualeMex.Integracao.GoogleAgenda.GoogleAgendaDTO>();
            try
            {
                // Data may be null when there is no calendar entry. DesativarUsuarioClienteAgenda
                // and ExcluirUsuarioClienteAgendaFixoDia check both Sucesso and Data before they
                // touch Google.
                retorno.Data = _AgendaRepositorio.SelectAgendaIntegracaoGoogle(IdUsuarioClienteAgenda);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a agenda!";
            }
            return retorno;
        }

        /// <summary>
        /// Places a client in a user's Agenda for DataReferencia and reuses existing rows where it
        /// finds them. The Data returned varies by path. If the link already exists and is already
        /// in the day's Agenda, no row is written and Data is the UsuarioCliente id. For example,
        /// with link 15 already in Agenda 40, Data is 15. Every other path replaces retorno with
        /// the result of InsertUsuarioClienteAgenda, directly or through InsertAgendaUsuario, whose
        /// Data is the new UsuarioClienteAgenda id. If an inner insert fails, that failure Retorno
        /// is returned as it is.
        /// </summary>
        public Retorno<int> InsertClienteUsuario(SydeRo.Context context, int IdUsuario, int IdCliente, DateTime DataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                int idAgenda = 0;
                // Returns the existing link's id, or 0 when the user and client are not yet
                // linked, and this result chooses between the two branches below.
                int idUsuarioCliente = ValidaDuplicidadeUsuarioCliente(context, IdUsuario, IdCliente);

                if (idUsuarioCliente > 0)
                {
                    // The existing Agenda is looked up through the caller's context, so rows saved
                    // earlier in the same unit of work are seen: the timetable one for type 938,
                    // the visit one (902) for every other type.
                    if(IdTipoFuncionalidade == 938)
                    {
                        idAgenda = ValidaDuplicidadeAgenda(context, IdUsuario, DataReferencia);
                    }
                    else
                    {
                        idAgenda = ValidaDuplicidadeAgenda(IdUsuario, DataReferencia, context);
                    }

                    // This value is only kept when the link turns out to be already scheduled.
                    // Each insert branch below overwrites retorno entirely.
                    retorno.Data = idUsuarioCliente;
                    if (idAgenda > 0)
                    {
                        // A non-zero result means this link already has a row in this Agenda, so
                        // nothing is inserted and a second visit row for the same day cannot be
                        // created.
                        int verificaDuplicidadeUsuarioClienteAgenda = ValidaDuplicidadeUsuarioClienteAgenda(context, idUsuarioCliente, idAgenda);
                        //Usuario Cliente não esta cadastrado na agenda
                        if (verificaDuplicidadeUsuarioClienteAgenda == 0)
                        {
                            retorno = InsertUsuarioClienteAgenda(context, idUsuarioCliente, idAgenda, Ordem, idTipoAgendaRoteiro);
                        }
                    }
                    else
                    {
                        // No Agenda exists for this user and date, so InsertAgendaUsuario creates
                        // it and then adds the link to it, both through the same context.
                        retorno = InsertAgendaUsuario(context, idUsuarioCliente, IdUsuario, DataReferencia, IdTipoFuncionalidade, Ordem, idTipoAgendaRoteiro);
                    }
                }
                else
                {
                    // The new link is saved through the caller's context, so the Agenda lookups
                    // and inserts that follow can use its generated Id.
                    UsuarioCliente usuarioCliente = _UsuarioClienteRepositorio.Save(context, InsertEntidadeUsuarioCliente(IdUsuario, IdCliente));
                    if (usuarioCliente != null)
                    {
                        retorno.Data = usuarioCliente.Id;
                        // From here on IdCliente carries the new UsuarioCliente id, not a client
                        // id. The calls below take it as their IdUsuarioCliente argument.
                        IdCliente = retorno.Data;
                        // A new UsuarioCliente link cannot yet be in any Agenda. So when the day's
                        // Agenda already exists, the link is added without a duplicate check.
                        // It is looked up through the caller's context, as above.
                        idAgenda = IdTipoFuncionalidade == 938 ? ValidaDuplicidadeAgenda(context, IdUsuario, DataReferencia) : ValidaDuplicidadeAgenda(IdUsuario, DataReferencia, context);
                        if(idAgenda > 0)
                        {
                            retorno = InsertUsuarioClienteAgenda(context, IdCliente, idAgenda, Ordem, idTipoAgendaRoteiro);
                        }
                        else
                        {
                            retorno = InsertAgendaUsuario(context, IdCliente, IdUsuario, DataReferencia, IdTipoFuncionalidade, Ordem, idTipoAgendaRoteiro);
                        }
                    }
                    else
                    {
                        // A null from Save is treated as a failed save. Any later step is skipped.
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar Usuario Cliente";
                    }
                }

                
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                // Unlike the fixed messages used by the readers, the raw exception message is sent
                // back to the caller here.
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Builds an active link with an inclusion stamp and does not save it. InsertClienteUsuario
        /// saves it.
        /// </summary>
        UsuarioCliente InsertEntidadeUsuarioCliente(int IdUsuario, int IdCliente)
        {
            UsuarioCliente UsuarioCliente = new UsuarioCliente
            {
                IdUsuario = IdUsuario,
                IdCliente = IdCliente
            };
            UsuarioCliente.Ativo = true;
            // The pt-br provider does not change a DateTime passed to Convert.ToDateTime, so the
            // stamp is the server's local DateTime.Now.
            UsuarioCliente.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return UsuarioCliente;
        }

        /// <summary>
        /// Adds a timetable task to the user's Agenda for DataReferencia. If no Agenda for that
        /// user and date is found, one is created first. The task is inserted only when an Agenda
        /// id is available and no task with the same times already exists. When either condition
        /// fails, no row is written and the new Retorno is returned without changes.
        /// </summary>
        public Retorno<int> FacilitiesCronogramaTarefasAgenda(SydeRo.Context context, int IdUsuario, int IdFacilitiesCronogramaTarefas, DateTime DataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro, String HorarioInicio, String HorarioTermino, bool Desvio)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // Uses the SelectIdAgendaCronograma lookup on the caller's context, so an Agenda
                // saved earlier in the same unit of work can be found.
                int idAgenda = ValidaDuplicidadeAgenda(context, IdUsuario, DataReferencia);
                if(idAgenda == 0)
                {
                    Retorno<int> retornoAgenda = InsertAgendaUsuarioCronograma(context,IdUsuario, DataReferencia, IdTipoFuncionalidade, Ordem, idTipoAgendaRoteiro);
                    // If creating the Agenda fails, idAgenda stays 0. The insert below is then
                    // skipped, but the failure Retorno from InsertAgendaUsuarioCronograma is not
                    // passed on.
                    if (retornoAgenda.Sucesso)
                    {
                        idAgenda = retornoAgenda.Data;
                    }
                }

                // The same-time check does not receive the caller's context. Its repository query
                // takes only the user, task, date and both time strings, and it runs even when
                // idAgenda is 0.
                bool existeTarefaMesmoHorario = ValidaDuplicidadeAgendaCronograma(IdUsuario, IdFacilitiesCronogramaTarefas, DataReferencia, HorarioInicio, HorarioTermino);
                if (idAgenda > 0 && !existeTarefaMesmoHorario)
                    retorno = InsertCronogramaAgenda(context, IdFacilitiesCronogramaTarefas, idAgenda, Ordem, idTipoAgendaRoteiro, HorarioInicio, HorarioTermino, Desvio);
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Creates only the Agenda row and returns its Id in Data. Ordem and idTipoAgendaRoteiro
        /// are accepted but not passed to the entity builder.
        /// </summary>
        public Retorno<int> InsertAgendaUsuarioCronograma(SydeRo.Context context, int IdUsuario, DateTime DataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // Save goes through the caller's context, so the new Agenda's Id can be used by
                // the insert that follows in FacilitiesCronogramaTarefasAgenda.
                Agenda agenda = _AgendaRepositorio.Save(context, InsertEntidadeAgenda(IdUsuario, DataReferencia, IdTipoFuncionalidade));

                if (agenda != null)
                {
                    retorno.Data = agenda.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Agenda";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Any exception becomes the same fixed message as a null save, so the cause is not
                // passed to the caller.
                retorno.Mensagem = "Erro ao Salvar Agenda";
            }
            return retorno;
        }

        /// <summary>
        /// Creates the day Agenda and then puts the link into it. The Retorno of the second step
        /// becomes this method's result, so on success Data holds the UsuarioClienteAgenda id, not
        /// the Agenda id.
        /// </summary>
        public Retorno<int> InsertAgendaUsuario(SydeRo.Context context, int IdUsuarioCliente, int IdUsuario, DateTime DataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                Agenda agenda = _AgendaRepositorio.Save(context, InsertEntidadeAgenda(IdUsuario, DataReferencia, IdTipoFuncionalidade));

                if (agenda != null)
                {
                    // The link is added only after the Agenda save returned an entity, because
                    // agenda.Id is the foreign key the new row needs.
                    retorno = InsertUsuarioClienteAgenda(context, IdUsuarioCliente, agenda.Id, Ordem, idTipoAgendaRoteiro);
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Agenda";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Agenda";
            }
            return retorno;
        }

        /// <summary>
        /// Builds an active, unsaved Agenda. DataAtualizacao starts null and is set only by later
        /// updates outside this class.
        /// </summary>
        Agenda InsertEntidadeAgenda(int IdUsuario, DateTime DataReferencia, int IdTipoFuncionalidade)
        {
            Agenda Agenda = new Agenda
            {
                IdUsuario = IdUsuario,
                IdTipoFuncionalidade = IdTipoFuncionalidade,
                DataReferencia = Convert.ToDateTime(DataReferencia, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
            Agenda.Ativo = true;
            Agenda.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            Agenda.DataAtualizacao = null;

            return Agenda;
        }

        /// <summary>
        /// Public entry point for one row that joins a link to an Agenda. It performs no duplicate
        /// check, so callers such as InsertClienteUsuario check first when a duplicate is possible.
        /// </summary>
        public Retorno<int> InsertUsuarioClienteAgenda(SydeRo.Context context, int IdUsuarioCliente, int IdAgenda, int Ordem, int idTipoAgendaRoteiro)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                UsuarioClienteAgenda usuarioClienteAgenda = _UsuarioClienteAgendaRepositorio.Save(context, InsertEntidadeUsuarioClienteAgenda(IdUsuarioCliente, IdAgenda, Ordem, idTipoAgendaRoteiro));

                if (usuarioClienteAgenda != null)
                {
                    retorno.Data = usuarioClienteAgenda.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Usuario Cliente Agenda";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Ordem becomes OrdemVisita, the position of this client in the day's visit order.
        /// idTipoAgendaRoteiro is stored as given.
        /// </summary>
        UsuarioClienteAgenda InsertEntidadeUsuarioClienteAgenda(int IdUsuarioCliente, int IdAgenda, int Ordem, int idTipoAgendaRoteiro)
        {
            UsuarioClienteAgenda usuarioClienteAgenda = new UsuarioClienteAgenda
            {
                IdUsuarioCliente = IdUsuarioCliente,
                IdAgenda = IdAgenda,
                OrdemVisita = Ordem
            };
            usuarioClienteAgenda.Ativo = true;
            usuarioClienteAgenda.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            usuarioClienteAgenda.DataAtualizacao = null;
            usuarioClienteAgenda.IdTipoAgendaRoteiro = idTipoAgendaRoteiro;
            return usuarioClienteAgenda;
        }

        /// <summary>
        /// Saves one timetable-task row under an existing Agenda and returns its Id. No duplicate
        /// check runs here. FacilitiesCronogramaTarefasAgenda checks for a same-time task before it
        /// calls this.
        /// </summary>
        public Retorno<int> InsertCronogramaAgenda(SydeRo.Context context, int IdFacilitiesCronogramaTarefas, int IdAgenda, int Ordem, int idTipoAgendaRoteiro, String HorarioInicio, String HorarioTermino, bool Desvio)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {

                FacilitiesCronogramaTarefasAgenda facilitiesCronogramaTarefasAgenda = _facilitiesCronogramaTarefasAgendaRepositorio.Save(context, InsertEntidadeCronogramaAgenda(IdFacilitiesCronogramaTarefas, IdAgenda, Ordem, idTipoAgendaRoteiro, HorarioInicio, HorarioTermino, Desvio));

                if (facilitiesCronogramaTarefasAgenda != null)
                {
                    retorno.Data = facilitiesCronogramaTarefasAgenda.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Tarefa Agenda";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        /// <summary>
        /// The horário strings are stored as received, in no particular format. This method neither
        /// parses nor compares them.
        /// </summary>
        FacilitiesCronogramaTarefasAgenda InsertEntidadeCronogramaAgenda(int IdFacilitiesCronogramaTarefas, int IdAgenda, int Ordem, int idTipoAgendaRoteiro, String HorarioInicio, String HorarioTermino, bool Desvio)
        {
            FacilitiesCronogramaTarefasAgenda facilitiesCronogramaTarefasAgenda = new FacilitiesCronogramaTarefasAgenda
            {
                IdFacilitiesCronogramaTarefas = IdFacilitiesCronogramaTarefas,
                IdAgenda = IdAgenda,
                Ordem = Ordem,
                HorarioInicio = HorarioInicio,
                HorarioTermino = HorarioTermino,
                Desvio = Desvio,
            };
            facilitiesCronogramaTarefasAgenda.Ativo = true;
            facilitiesCronogramaTarefasAgenda.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            facilitiesCronogramaTarefasAgenda.DataAtualizacao = null;
            facilitiesCronogramaTarefasAgenda.IdTipoAgendaRoteiro = idTipoAgendaRoteiro;
            return facilitiesCronogramaTarefasAgenda;
        }

        /// <summary>
        /// Returns true when the repository's first result table has at least one row, meaning the
        /// client is already scheduled for this user on that date. A result with no tables makes
        /// Tables[0] throw. There is no catch here, so the exception reaches the caller.
        /// </summary>
        public bool ValidaDuplicidade(int IdUsuario, int IdCliente, DateTime DataReferencia){
            bool result = false;
            // The context opened here is disposed at the end of the block and is not passed to the
            // repository query.
            using (SydeRo.Context context = new SydeRo.Context())
            {                
                if (_UsuarioClienteAgendaRepositorio.SelectVerificaDuplicidadeAgenda(IdUsuario, IdCliente, DataReferencia).Tables[0].Rows.Count > 0)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// True when any row comes back for this user, task, date and time pair.
        /// FacilitiesCronogramaTarefasAgenda uses it to avoid inserting the same task at the same
        /// times twice.
        /// </summary>
        public bool ValidaDuplicidadeAgendaCronograma(int IdUsuario, int IdFacilitiesCronogramaTarefas, DateTime DataReferencia, String HorarioInicio, string HorarioTermino)
        {
            bool result = false;
            using (SydeRo.Context context = new SydeRo.Context())
            {
                if (_AgendaRepositorio.SelectVerificaDuplicidadeAgendaCronograma(IdUsuario, IdFacilitiesCronogramaTarefas, DataReferencia, HorarioInicio, HorarioTermino).Tables[0].Rows.Count > 0)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// True when the repository returns any row for the user on that date. Only the row count
        /// matters, not the row contents.
        /// </summary>
        public bool ValidaAfastamentoCronograma(int IdUsuario, DateTime DataReferencia)
        {
            bool result = false;
            using (SydeRo.Context context = new SydeRo.Context())
            {
                if (_AgendaRepositorio.SelectVerificaAfastamentoCronograma(IdUsuario, DataReferencia).Tables[0].Rows.Count > 0)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Same row-count rule as ValidaAfastamentoCronograma, but it queries through the
        /// UsuarioClienteAgenda repository and also filters by client.
        /// </summary>
        public bool ValidaAfastamento(int IdUsuario, int IdCliente, DateTime DataReferencia)
        {
            bool result = false;
            using (SydeRo.Context context = new SydeRo.Context())
            {
                if (_UsuarioClienteAgendaRepositorio.SelectVerificaAfastamento(IdUsuario, IdCliente, DataReferencia).Tables[0].Rows.Count > 0)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the id of the Agenda found by SelectIdAgendaCronograma, or 0 when none is found.
        /// Callers treat 0 as a signal to create one.
        /// </summary>
        int ValidaDuplicidadeAgenda(SydeRo.Context contexto, int idUsuario, DateTime DataReferencia)
        {
            int id = 0;
            Agenda agenda = _AgendaRepositorio.SelectIdAgendaCronograma(contexto, idUsuario, DataReferencia);
            if(agenda != null)
            {
                id = agenda.Id;
            }
            return id;
        }

        /// <summary>
        /// Behaves like the overload above, also on the caller's context. It calls
        /// SelectIdAgenda, while the overload above calls SelectIdAgendaCronograma.
        /// </summary>
        int ValidaDuplicidadeAgenda(int idUsuario, DateTime DataReferencia, SydeRo.Context contexto)
        {
            int id = 0;
            Agenda agenda = _AgendaRepositorio.SelectIdAgenda(contexto, idUsuario, DataReferencia);
            if (agenda != null)
            {
                id = agenda.Id;
            }
            return id;
        }

        /// <summary>
        /// Returns the UsuarioCliente id for this user and client, or 0 when none is found. The
        /// lookup runs on the caller's context, so a link saved earlier in the same unit of work
        /// can count.
        /// </summary>
        int ValidaDuplicidadeUsuarioCliente(SydeRo.Context contexto, int idUsuario, int idCliente)
        {
            int id = 0;
            UsuarioCliente usuarioCliente = _UsuarioClienteRepositorio.SelectIdUsuarioCliente(contexto, idUsuario, idCliente);
            if (usuarioCliente != null)
            {
                id = usuarioCliente.Id;
            }
            return id;
        }

        /// <summary>
        /// Same result as the overload above, but the repository is called without a context.
        /// </summary>
        int ValidaDuplicidadeUsuarioCliente(int idUsuario, int idCliente)
        {
            int id = 0;
            UsuarioCliente usuarioCliente = _UsuarioClienteRepositorio.SelectIdUsuarioCliente(idUsuario, idCliente);
            if (usuarioCliente != null)
            {
                id = usuarioCliente.Id;
            }
            return id;
        }

        /// <summary>
        /// Returns the id of a row already joining this link to this Agenda, or 0.
        /// InsertClienteUsuario adds a row only when this returns 0.
        /// </summary>
        int ValidaDuplicidadeUsuarioClienteAgenda(SydeRo.Context contexto, int idUsuarioCliente, int idAgenda)
        {
            int id = 0;
            UsuarioClienteAgenda usuarioClienteAgenda = _UsuarioClienteAgendaRepositorio.SelectIdUsuarioClienteAgenda(contexto, idUsuarioCliente, idAgenda);
            if (usuarioClienteAgenda != null)
            {
                id = usuarioClienteAgenda.Id;
            }
            return id;
        }

        /// <summary>
        /// Same lookup with no context, so rows pending in a caller's unit of work are not passed
        /// in.
        /// </summary>
        int ValidaDuplicidadeUsuarioClienteAgenda(int idUsuarioCliente, int idAgenda)
        {
            int id = 0;
            UsuarioClienteAgenda usuarioClienteAgenda = _UsuarioClienteAgendaRepositorio.SelectIdUsuarioClienteAgenda(idUsuarioCliente, idAgenda);
            if (usuarioClienteAgenda != null)
            {
                id = usuarioClienteAgenda.Id;
            }
            return id;
        }

        /// <summary>
        /// Deactivates the row in the database first and then removes the matching Google event. If
        /// the lookup reports failure or returns no data, the Google step is skipped and the
        /// success message is still returned. An exception from the Google call reaches the catch
        /// after the database change has already run.
        /// </summary>
        public Retorno DesativarUsuarioClienteAgenda(int idUsuarioClienteAgenda)
        {
            Retorno retorno = new Retorno();
            try
            {
                _UsuarioClienteAgendaRepositorio.DesativarUsuarioClienteAgenda(idUsuarioClienteAgenda);
                if (retorno.Sucesso)
                {
                    // The lookup runs after the deactivation, with the same id.
                    Retorno<QualeMex.Integracao.GoogleAgenda.GoogleAgendaDTO> retornoGoogleAgendaDTO = SelectAgendaIntegracaoGoogle(idUsuarioClienteAgenda);
                    if(retornoGoogleAgendaDTO.Sucesso && retornoGoogleAgendaDTO.Data != null)
                    {
                        new MibeTec.Integracao.GoogleAgenda.GoogleAgendaBusiness().DeletaAgendaGoogleAPI(retornoGoogleAgendaDTO.Data);
                    }
                }
                retorno.Mensagem = "O Cliente foi desativado desta agenda com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao desativar a agenda!";
            }

            return retorno;
        }

        /// <summary>
        /// Removes a client from the fixed route. The Google event goes first, and the catch block
        /// restores it if the database step fails after the event was deleted.
        /// </summary>
        public Retorno ExcluirUsuarioClienteAgendaFixoDia(int idUsuarioClienteAgenda)
        {
            Retorno retorno = new Retorno();
            // Records whether the Google delete reported success, so the catch block re-creates
            // the event only when one was actually removed.
            bool eventoExcluido = false;

            try
            {
                Retorno<QualeMex.Integracao.GoogleAgenda.GoogleAgendaDTO> retornoGoogleAgendaDTO = SelectAgendaIntegracaoGoogle(idUsuarioClienteAgenda);
                if (retornoGoogleAgendaDTO.Sucesso && retornoGoogleAgendaDTO.Data != null)
                {
                    // Only runs when the lookup succeeded with data. Otherwise eventoExcluido
                    // stays false and the database step still runs.
                    eventoExcluido = new MibeTec.Integracao.GoogleAgenda.GoogleAgendaBusiness().DeletaAgendaGoogleAPI(retornoGoogleAgendaDTO.Data);
                }
                // If this throws, the catch block below restores the Google event when it was
                // deleted in this call.
                _UsuarioClienteAgendaRepositorio.ExcluirUsuarioClienteAgendaFixoDia(idUsuarioClienteAgenda);
                retorno.Mensagem = "O Cliente foi desativado do roteiro fixo com sucesso";
            }
            catch (Exception)
            {
                // This undoes the calendar deletion made in the try block, only when that deletion
                // ran and succeeded. The lookup runs again here because the DTO read above is out
                // of scope. If the lookup fails or returns null, nothing is re-inserted and only
                // the error status is returned.
                Retorno<QualeMex.Integracao.GoogleAgenda.GoogleAgendaDTO> retornoGoogleAgendaDTO = SelectAgendaIntegracaoGoogle(idUsuarioClienteAgenda);
                if(eventoExcluido && retornoGoogleAgendaDTO.Sucesso && retornoGoogleAgendaDTO.Data != null)
                {
                    new MibeTec.Integracao.GoogleAgenda.GoogleAgendaBusiness().InsereAgendaGoogleAPI(retornoGoogleAgendaDTO.Data);
                }
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao desativar a agenda!";
            }

            return retorno;
        }

        /// <summary>
        /// Passes the user and date range to the repository in one call and reports its success or
        /// failure. Sucesso is set to true explicitly on the success path.
        /// </summary>
        public Retorno DuplicaAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno retorno = new Retorno();
            try
            {
                _AgendaRepositorio.DuplicaAgendaSemana(IdUsuario, DataInicio, DataTermino);
                retorno.Sucesso = true;
                retorno.Mensagem = "Agenda duplicada com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao duplicar a agenda!";
            }

            return retorno;
        }

        /// <summary>
        /// Mirrors DuplicaAgendaSemana, but the repository removes the agenda in the range instead
        /// of duplicating it. Failures become a fixed message with no logging.
        /// </summary>
        public Retorno RemoveAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno retorno = new Retorno();
            try
            {
                _AgendaRepositorio.RemoveAgendaSemana(IdUsuario, DataInicio, DataTermino);
                retorno.Sucesso = true;
                retorno.Mensagem = "Agenda removida com sucesso!";
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao remover a agenda!";
            }

            return retorno;
        }

        /// <summary>
        /// Counterpart of DuplicaAgendaSemana for timetable agendas. It returns the same success
        /// and failure messages.
        /// </summary>
        public Retorno DuplicaAgendaSemanaCronograma(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno retorno = new Retorno();
            try
            {
                _AgendaRepositorio.DuplicaAgendaSemanaCronograma(IdUsuario, DataInicio, DataTermino);
                retorno.Sucesso = true;
                retorno.Mensagem = "Agenda duplicada com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao duplicar a agenda!";
            }

            return retorno;
        }

        /// <summary>
        /// Hands the target user ids to the repository as an array in a single call, so per-user
        /// results are not reported here. A failure for any of them becomes one error message.
        /// </summary>
        public Retorno CopiarAgendaSemanaCronograma(int IdUsuario, int [] IdUsuariosCopia, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno retorno = new Retorno();
            try
            {
                _AgendaRepositorio.CopiarAgendaSemanaCronograma(IdUsuario, IdUsuariosCopia, DataInicio, DataTermino);
                retorno.Sucesso = true;
                retorno.Mensagem = "Agenda duplicada com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao duplicar a agenda!";
            }

            return retorno;
        }

        /// <summary>
        /// Deactivates the user's agenda rows between DataInicio and DataFim in one repository
        /// call. No Google event is touched, and on success the returned message is the same one
        /// used for the fixed-route removal.
        /// </summary>
        public Retorno DesativarAgendasUsuarioFerias(int IdUsuario, DateTime DataInicio, DateTime DataFim)
        {
            Retorno retorno = new Retorno();

            try
            {
                _UsuarioClienteAgendaRepositorio.DesativarAgendasUsuarioFerias(IdUsuario, DataInicio, DataFim);
                retorno.Mensagem = "O Cliente foi desativado do roteiro fixo com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao desativar a agenda!";
            }

            return retorno;
        }

        public Retorno<List<AgendaCronogramaDTO>> SelectAgendaCronograma(int IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<AgendaCronogramaDTO>> retorno = new Retorno<List<AgendaCronogramaDTO>>();
            try
            {
                // The reference date is passed through unchanged. Failures are not logged.
                retorno.Data = _AgendaRepositorio.SelectAgendaCronograma(IdUsuario, DataReferencia);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a agenda!";
            }
            return retorno;
        }

        public Retorno<DataSet> SelectAgendaRoteiroCronograma(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Returns the repository's raw DataSet without mapping, so callers read its tables
                // directly.
                retorno.Data = _AgendaRepositorio.SelectAgendaRoteiroCronograma(IdEmpresa, IdUsuario, DataReferencia);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar cliente!";
            }

            return retorno;
        }

        public Retorno DesativarAgenda(int IdAgenda)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Deactivates the Agenda by id. The message returned on success speaks of a task.
                _AgendaRepositorio.DesativarAgenda(IdAgenda);
                retorno.Mensagem = "A tarefa foi desativada desta agenda com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao desativar a agenda!";
            }

            return retorno;
        }

        public Retorno DesativarTarefaAgenda(int IdFacilitiesCronogramaTarefaAgenda)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Deactivates one timetable-task row by id. Unlike DesativarUsuarioClienteAgenda,
                // no Google event is involved.
                _facilitiesCronogramaTarefasAgendaRepositorio.DesativarTarefaAgenda(IdFacilitiesCronogramaTarefaAgenda);
                retorno.Mensagem = "A tarefa foi desativada desta agenda com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao desativar a agenda!";
            }

            return retorno;
        }

        public Retorno EditarTarefaAgendaCronograma(int idFacilitiesCronogramaTarefas, string HorarioInicio, string HorarioTermino)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Only the two time strings are changed here, and they are not checked against
                // other tasks for a clash. Creation checks for a clash through
                // ValidaDuplicidadeAgendaCronograma.
                _facilitiesCronogramaTarefasAgendaRepositorio.EditarTarefaAgendaCronograma(idFacilitiesCronogramaTarefas, HorarioInicio, HorarioTermino);
                retorno.Sucesso = true;
                retorno.Mensagem = "A tarefa foi alterada com sucesso!";

            }
            catch (Exception ex)
            {
                // There is no user id in scope, so the error is logged with a null user.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a tarefa!";
            }

            return retorno;
        }

        public Retorno EditarAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa, string justifiicativa, int idTipoJustificativa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The justification text and its type id go to the repository as given, with no
                // checks on them here.
                _facilitiesCronogramaTarefasAgendaRepositorio.EditarAgendaFacilitiesCronogramaTarefasJustificativa(idFacilitiesCronogramaTarefasJustificativa, justifiicativa, idTipoJustificativa);
                retorno.Sucesso = true;
                retorno.Mensagem = "A justificativa foi alterada com sucesso!";

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!";
            }

            return retorno;
        }

        public Retorno ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The success and failure messages here are the same ones
                // EditarAgendaFacilitiesCronogramaTarefasJustificativa uses.
                _facilitiesCronogramaTarefasAgendaRepositorio.ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(idFacilitiesCronogramaTarefasJustificativa);
                retorno.Sucesso = true;
                retorno.Mensagem = "A justificativa foi alterada com sucesso!";

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!";
            }

            return retorno;
        }
    }
}
