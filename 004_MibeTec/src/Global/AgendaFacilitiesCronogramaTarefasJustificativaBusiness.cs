/*
 * Records, approves and lists justifications attached to facilities schedule tasks on an agenda,
 * and wraps each outcome in a Retorno that carries a data payload, a success flag and a message.
 * Public methods build entities through two private mappers and save them through one repository
 * instance created with the business object. Reads and reports pass their filter arrays and date
 * range to that repository unchanged. One mapper derives the initial status from the user's job
 * type, while the other takes the status the caller supplies and stamps the approval time. Every
 * public method catches exceptions and returns a fixed Portuguese message, and all but the first
 * insert also log them through ErroBusiness.
 */
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using MibeTec.Erros;

namespace MibeTec.Global
{
    public class AgendaFacilitiesCronogramaTarefasJustificativaBusiness : Base.BaseBusiness<AgendaFacilitiesCronogramaTarefasJustificativaDTO>
    {
        /// <summary>
        /// A single repository is shared by every method of this instance; it is created in the
        /// constructor, so each business object gets its own.
        /// </summary>
        private readonly AgendaFacilitiesCronogramaTarefasJustificativaRepositorio _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio;
        public AgendaFacilitiesCronogramaTarefasJustificativaBusiness()
        {
            _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio = new AgendaFacilitiesCronogramaTarefasJustificativaRepositorio();
        }
        /// <summary>
        /// Creates a justification whose status depends on the users involved. The owner given by
        /// IdUsuario is loaded first, and the logged-in user's IdTipoCargo is read only when that
        /// owner's IdEmpresa is 42 or 3; any other company uses 300. InsertEntidade then maps cargo
        /// 300 to status 6402 and anything else to 6400. For example, an owner in company 7 gives
        /// 300 and status 6402, and an owner in company 42 with a logged-in user of cargo 12 gives
        /// status 6400.
        /// </summary>
        public Retorno<int> InsertAgendaFacilitiesCronogramaTarefasJustificativa(AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaFacilitiesCronogramaTarefasJustificativa)
        {
            Retorno<int> ret = new Retorno<int>();
            Retorno<int> ret2 = new Retorno<int>();
            Context context = new Context();
            UsuarioBusiness usuarioBusiness = new UsuarioBusiness();
            try
            {
                var usuario = usuarioBusiness.SelectUsuario(AgendaFacilitiesCronogramaTarefasJustificativa.IdUsuario, "");

                // If either user lookup returns no Data, reading its fields throws, and the catch
                // below reports the generic save error.
                var tipoCargo = usuario.Data.IdEmpresa == 42 || usuario.Data.IdEmpresa == 3
                  ? usuarioBusiness.SelectUsuario((int)AgendaFacilitiesCronogramaTarefasJustificativa.IdUsuarioLogado, "").Data.IdTipoCargo
                  : 300;

                // InsertEntidade sets Ativo, DataInclusao and the derived status; the remaining
                // fields come straight from the DTO.
                var insert = _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.Save(InsertEntidade(AgendaFacilitiesCronogramaTarefasJustificativa, tipoCargo));

                // A null from Save is treated as a failed insert. On success only Data is set to
                // the new Id, and Sucesso and Mensagem keep the values Retorno was created with.
                if (insert != null)
                    ret.Data = insert.Id;
                else
                {
                    ret.Sucesso = false;
                    ret.Mensagem = "Ocorreu um erro ao salvar a justificativa";
                }
            }
            catch (Exception ex)
            {
                // Exceptions here are not passed to ErroBusiness, unlike in the other methods, so
                // only the message reaches the caller.
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }
            return ret;
        }
        /// <summary>
        /// Chooses between update and insert by the DTO's Id. A non-zero Id updates the existing
        /// row through the repository and reports approval. An Id of 0 builds a new row with
        /// InsertEntidadeAprovacao, which keeps the caller's IdStatus and stamps DataAprovador with
        /// the current time.
        /// </summary>
        public Retorno<int> AprovarReprovarAgendaFacilitiesCronogramaTarefasJustificativa(int IdEmpresa, int IdUsuarioLogado, AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaFacilitiesCronogramaTarefasJustificativa)
        {
            Retorno<int> ret = new Retorno<int>();
            try
            {
                if (AgendaFacilitiesCronogramaTarefasJustificativa.Id != 0)
                {
                    _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.AprovarReprovarAgendaFacilitiesCronogramaTarefasJustificativa(AgendaFacilitiesCronogramaTarefasJustificativa);
                    ret.Sucesso = true;
                    ret.Mensagem = "Aprovado com sucesso!";
                }
                else
                {
                    var insert = _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.Save(InsertEntidadeAprovacao(AgendaFacilitiesCronogramaTarefasJustificativa));
                    if (insert != null)
                        ret.Data = insert.Id;
                    else
                    {
                        ret.Sucesso = false;
                        ret.Mensagem = "Ocorreu um erro ao salvar a justificativa";
                    }
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuarioLogado, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }
            return ret;
        }
        /// <summary>
        /// Fills the justification's agenda, task and user from the link row whose Id equals
        /// IdFacilitiesCronogramaTarefas, then inserts it as an approval-style row. Only links
        /// whose agenda has a user are considered, and the first match supplies all three values.
        /// </summary>
        public Retorno<int> SalvarAgendaFacilitiesCronogramaTarefasJustificativa(int IdFacilitiesCronogramaTarefas, int IdEmpresa, int IdUsuarioLogado, AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaFacilitiesCronogramaTarefasJustificativa)
        {
            Retorno<int> ret = new Retorno<int>();

            try
            {
                using (Context db = new Context())
                {
                    // The projection takes IdAgenda from the link, Id from its related task and
                    // IdUsuario from its agenda, so the stored task id comes from the relation
                    // rather than from the parameter.
                    var repositorioCronogramaTarefasAgenda = db.FacilitiesCronogramaTarefasAgenda
                        .Include("Agenda.FacilitiesCronogramaTarefas.FacilitiesCronograma")
                        .Where(w => w.Id == IdFacilitiesCronogramaTarefas && w.Agenda.IdUsuario != null).Select(s => new
                        {
                            s.IdAgenda,
                            s.FacilitiesCronogramaTarefas.Id,
                            s.Agenda.IdUsuario
                        }).ToList();

                    // With no matching link, each FirstOrDefault yields 0, so all three ids become
                    // 0 and the save below still runs with them. The int cast for IdUsuario cannot
                    // meet a null, because the query excludes agendas without a user.
                    AgendaFacilitiesCronogramaTarefasJustificativa.IdAgenda = repositorioCronogramaTarefasAgenda.Select(s => s.IdAgenda).FirstOrDefault();
                    AgendaFacilitiesCronogramaTarefasJustificativa.IdFacilitiesCronogramaTarefas = repositorioCronogramaTarefasAgenda.Select(s => s.Id).FirstOrDefault();
                    AgendaFacilitiesCronogramaTarefasJustificativa.IdUsuario = repositorioCronogramaTarefasAgenda.Select(s => (int)s.IdUsuario).FirstOrDefault();

                    var insert = _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.Save(InsertEntidadeAprovacao(AgendaFacilitiesCronogramaTarefasJustificativa));

                    if (insert != null)                    
                        ret.Data = insert.Id;                    
                    else
                    {
                        ret.Sucesso = false;
                        ret.Mensagem = "Ocorreu um erro ao salvar a justificativa";
                    }
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuarioLogado, ex.StackTrace, ex.Message);

                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }
            return ret;
        }
        /// <summary>
        /// Passes the filter arrays and the DataInicio to DataTermino range to the repository as
        /// given, and the returned list becomes the payload. On error Data stays unset and the
        /// exception is logged against IdUsuario.
        /// </summary>
        public Retorno<List<AgendaFacilitiesCronogramaTarefasJustificativaDTO>> SelectJustificativaAprovacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<AgendaFacilitiesCronogramaTarefasJustificativaDTO>> ret = new Retorno<List<AgendaFacilitiesCronogramaTarefasJustificativaDTO>>();
            try
            {
                ret.Data = _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.SelectJustificativaAprovacao(IdEmpresa, IdUsuario, IdPromotor, IdCliente, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Justificativas!";
            }
            return ret;
        }
        /// <summary>
        /// Uses the same filters as SelectJustificativaAprovacao, but the repository returns a
        /// DataSet for export.
        /// </summary>
        public Retorno<DataSet> SelectJustificativaAprovacaoExportacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.SelectJustificativaAprovacaoExportacao(IdEmpresa, IdUsuario, IdPromotor, IdCliente, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Justificativas!";
            }
            return ret;
        }
        /// <summary>
        /// A report variant with the same filters, also returned from the repository as a DataSet.
        /// </summary>
        public Retorno<DataSet> RelatorioAgendaFacilitiesCronogramaTarefasJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.RelatorioAgendaFacilitiesCronogramaTarefasJustificativa(IdEmpresa, IdUsuario, IdPromotor, IdCliente, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Justificativas!";
            }
            return ret;
        }
        /// <summary>
        /// Looks up a single justification by its id alone; IdUsuario tags the error log if the
        /// lookup throws.
        /// </summary>
        public Retorno<AgendaFacilitiesCronogramaTarefasJustificativaDTO> SelectJustificativaAprovacaoPorId(int IdEmpresa, int IdUsuario, int IdAgendaFacilitiesCronogramaTarefasJustificativa)
        {
            Retorno<AgendaFacilitiesCronogramaTarefasJustificativaDTO> ret = new Retorno<AgendaFacilitiesCronogramaTarefasJustificativaDTO>();
            try
            {
                ret.Data = _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.SelectJustificativaAprovacaoPorId(IdAgendaFacilitiesCronogramaTarefasJustificativa);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Justificativas!";
            }
            return ret;
        }
        /// <summary>
        /// Builds a new, not yet approved entity: DataAprovador stays null, Ativo is true, and
        /// IdStatus is 6402 for cargo 300 and 6400 for any other cargo. The approver fields are
        /// still copied from the DTO, and DataInclusao is taken from the current local time.
        /// </summary>
        private AgendaFacilitiesCronogramaTarefasJustificativa InsertEntidade(AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaFacilitiesCronogramaTarefasJustificativa, int IdTipoCargo)
        {
            AgendaFacilitiesCronogramaTarefasJustificativa agendaFacilitiesCronogramaTarefasJustificativaDTO = new AgendaFacilitiesCronogramaTarefasJustificativa
            {
                IdAgenda = AgendaFacilitiesCronogramaTarefasJustificativa.IdAgenda,
                IdUsuario = AgendaFacilitiesCronogramaTarefasJustificativa.IdUsuario,
                IdFacilitiesCronogramaTarefas = AgendaFacilitiesCronogramaTarefasJustificativa.IdFacilitiesCronogramaTarefas,
                Justificativa = AgendaFacilitiesCronogramaTarefasJustificativa.Justificativa,
                IdTipoAgendaJustificativa = AgendaFacilitiesCronogramaTarefasJustificativa.IdTipoAgendaJustificativa,
                IdUsuarioAprovador = AgendaFacilitiesCronogramaTarefasJustificativa.IdUsuarioAprovador,
                JustificativaAprovador = AgendaFacilitiesCronogramaTarefasJustificativa.JustificativaAprovador,
                DataAprovador = null,
                IdStatus = IdTipoCargo == 300 ? 6402 : 6400,
                IdUsuarioLogado = AgendaFacilitiesCronogramaTarefasJustificativa.IdUsuarioLogado,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };
            return agendaFacilitiesCronogramaTarefasJustificativaDTO;
        }
        /// <summary>
        /// Maps an approval record. Unlike InsertEntidade, it keeps the caller's IdStatus instead
        /// of deriving one, and it sets DataAprovador to the current time. The two dates come from
        /// separate DateTime.Now reads, so they can differ by a few ticks.
        /// </summary>
        private AgendaFacilitiesCronogramaTarefasJustificativa InsertEntidadeAprovacao(AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaFacilitiesCronogramaTarefasJustificativa)
        {
            AgendaFacilitiesCronogramaTarefasJustificativa agendaFacilitiesCronogramaTarefasJustificativaDTO = new AgendaFacilitiesCronogramaTarefasJustificativa
            {
                IdAgenda = AgendaFacilitiesCronogramaTarefasJustificativa.IdAgenda,
                IdUsuario = AgendaFacilitiesCronogramaTarefasJustificativa.IdUsuario,
                IdFacilitiesCronogramaTarefas = AgendaFacilitiesCronogramaTarefasJustificativa.IdFacilitiesCronogramaTarefas,
                Justificativa = AgendaFacilitiesCronogramaTarefasJustificativa.Justificativa,
                IdTipoAgendaJustificativa = AgendaFacilitiesCronogramaTarefasJustificativa.IdTipoAgendaJustificativa,
                IdUsuarioAprovador = AgendaFacilitiesCronogramaTarefasJustificativa.IdUsuarioAprovador,
                JustificativaAprovador = AgendaFacilitiesCronogramaTarefasJustificativa.JustificativaAprovador,
                DataAprovador = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdStatus = AgendaFacilitiesCronogramaTarefasJustificativa.IdStatus,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };

            return agendaFacilitiesCronogramaTarefasJustificativaDTO;
        }
        /// <summary>
        /// Uses the same update-or-insert split as
        /// AprovarReprovarAgendaFacilitiesCronogramaTarefasJustificativa, except that a non-zero Id
        /// goes to the repository's AprovarReprovarAgendaJustificativa; the insert path is the
        /// same.
        /// </summary>
        public Retorno<int> AprovarReprovarAgendaJustificativa(int IdEmpresa, int IdUsuarioLogado, AgendaFacilitiesCronogramaTarefasJustificativaDTO agendaJustificativa)
        {
            Retorno<int> ret = new Retorno<int>();
            try
            {
                if (agendaJustificativa.Id != 0)
                {
                    _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.AprovarReprovarAgendaJustificativa(agendaJustificativa);
                    ret.Sucesso = true;
                    ret.Mensagem = "Aprovado com sucesso!";
                }
                else
                {
                    var insert = _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.Save(InsertEntidadeAprovacao(agendaJustificativa));
                    if (insert != null)
                        ret.Data = insert.Id;
                    else
                    {
                        ret.Sucesso = false;
                        ret.Mensagem = "Ocorreu um erro ao salvar a justificativa";
                    }
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuarioLogado, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }
            return ret;
        }
        /// <summary>
        /// Works like RelatorioAgendaFacilitiesCronogramaTarefasJustificativa, but filters by
        /// location ids given as strings in IdLocais instead of by client ids.
        /// </summary>
        public Retorno<DataSet> RelatorioAgendaCronogramaJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, string[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _AgendaFacilitiesCronogramaTarefasJustificativaRepositorio.RelatorioAgendaCronogramaJustificativa(IdEmpresa, IdUsuario, IdPromotor, IdLocais, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Justificativas!";
            }
            return ret;
        }
    }
}
