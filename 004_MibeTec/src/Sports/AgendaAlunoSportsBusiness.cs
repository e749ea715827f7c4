/*
 * Wraps the student-schedule repository in Retorno results, so callers get data, a success flag
 * and a translated message instead of exceptions. The select methods and AtivarDesativar use the
 * repository built in the constructor, log failures through ErroBusiness and translate
 * "txtOcorreuErro" for the given user and company. InsertUpdateAgendaAlunoSports opens its own
 * Context. When the DTO Id is above zero it edits the tracked entity in place; otherwise it builds
 * a new entity with InsertEntidade and passes it to the repository's Save on that same context.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;

namespace MibeTec.Sports
{
    public class AgendaAlunoSportsBusiness : BaseBusiness<AgendaAlunoSportsDTO>
    {
        /// <summary>
        /// Created once per business instance and used by every public method;
        /// InsertUpdateAgendaAlunoSports is the only one that hands it a Context.
        /// </summary>
        private readonly AgendaAlunoSportsRepositorio _agendaAlunoSportsRepositorio;

        public AgendaAlunoSportsBusiness() 
        {
            _agendaAlunoSportsRepositorio = new AgendaAlunoSportsRepositorio();
        }

        public Retorno<List<AgendaAlunoSportsDTO>> SelectAgendaAlunoSports(int IdUsuario, int IdEmpresa, int IdAgendaSports)
        {
            var retorno = new Retorno<List<AgendaAlunoSportsDTO>>();
            try
            {
                // Only IdAgendaSports filters the query; IdUsuario and IdEmpresa serve just the
                // error log and the translated message.
                retorno.Data = _agendaAlunoSportsRepositorio.SelectAgendaAlunoSports(IdAgendaSports);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<AgendaAlunoSportsDTO> SelectAgendaAlunoSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<AgendaAlunoSportsDTO>();
            try
            {
                retorno.Data = _agendaAlunoSportsRepositorio.SelectAgendaAlunoSportsPorId(Id);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<int> InsertUpdateAgendaAlunoSports(AgendaAlunoSportsDTO agendaAlunoSports)
        {
            var retorno = new Retorno<int>();
            using (var contexto = new Context())
            {
                try
                {
                    // The lookup runs before the branch, so an insert (Id 0 or below) also runs
                    // this query; its result is read only on the update path.
                    var obj = contexto.AgendaAlunoSports.FirstOrDefault(f => f.Id == agendaAlunoSports.Id);

                    if (agendaAlunoSports.Id > 0)
                    {
                        obj.IdAgendaSports = agendaAlunoSports.IdAgendaSports;
                        obj.IdAluno = agendaAlunoSports.IdAluno;
                        obj.IdTipoAula = agendaAlunoSports.IdTipoAula;
                        // Convert.ToDateTime ignores the format provider when given a DateTime, so
                        // this stores the local DateTime.Now unchanged.
                        obj.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        contexto.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // Save gets this method's context, so the insert goes through the same
                        // unit of work as the lookup above, and the Id read from the returned
                        // entity becomes Data; the update branch leaves Data at its default.
                        var objModel = _agendaAlunoSportsRepositorio.Save(contexto, InsertEntidade(agendaAlunoSports));
                        retorno.Data = objModel.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                    }
                }
                catch (Exception)
                {
                    // Nothing is logged here and the text is translated for user and company 0, so
                    // the caller sees only Sucesso false and the generic error message.
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
                }
            }

            return retorno;
        }

        /// <summary>
        /// Copies the DTO's three foreign keys but not its Id, marks the row Ativo and stamps
        /// DataInclusao with the current local time.
        /// </summary>
        private AgendaAlunoSports InsertEntidade(AgendaAlunoSportsDTO agendaAlunoSports)
        {
            AgendaAlunoSports entidade = new AgendaAlunoSports
            {
                IdAgendaSports = agendaAlunoSports.IdAgendaSports,
                IdAluno = agendaAlunoSports.IdAluno,
                IdTipoAula = agendaAlunoSports.IdTipoAula,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return entidade;
        }

        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno();
            try
            {
                // On success Sucesso is not set, so it keeps whatever value a new Retorno starts
                // with.
                _agendaAlunoSportsRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception e)
            {
                // The error is logged with a null user, while IdUsuario is still used to translate
                // the message.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
    }
}
