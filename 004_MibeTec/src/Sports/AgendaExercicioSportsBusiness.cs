/*
 * Exposes the exercise-per-schedule records as Retorno results with a success flag and a
 * translated message instead of thrown exceptions. The list query and AtivarDesativar go through a
 * repository built in the constructor and log failures via ErroBusiness.
 * InsertUpdateAgendaExercicioSports works on a Context supplied by the caller. An Id above zero
 * edits the tracked row and saves at once; any other Id builds a new entity with InsertEntidade
 * and passes it to the repository's Save on that context.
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
    public class AgendaExercicioSportsBusiness : BaseBusiness<AgendaExercicioSportsDTO>
    {
        private readonly AgendaExercicioSportsRepositorio _agendaExercicioSportsRepositorio;

        public AgendaExercicioSportsBusiness() 
        {
            _agendaExercicioSportsRepositorio = new AgendaExercicioSportsRepositorio();
        }

        public Retorno<List<AgendaExercicioSportsDTO>> SelectAgendaExercicioSports(int IdUsuario, int IdPlanoAula)
        {
            var retorno = new Retorno<List<AgendaExercicioSportsDTO>>();
            try
            {
                // Only IdPlanoAula reaches the repository; the error text below is translated with
                // company 0 because no company id is passed in.
                retorno.Data = _agendaExercicioSportsRepositorio.SelectAgendaExercicioSports(IdPlanoAula);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, 0, "txtOcorreuErro");
            }
            return retorno;
        }
        
        /// <summary>
        /// The caller owns the context, so its lifetime and any transaction around these writes are
        /// decided outside. SaveChanges on the update path writes every pending change tracked by
        /// that context, not only this row.
        /// </summary>
        public Retorno<int> InsertUpdateAgendaExercicioSports(Context contexto, AgendaExercicioSportsDTO AgendaExercicioSports)
        {
            var retorno = new Retorno<int>();
            try
            {
                var obj = contexto.AgendaExercicioSports.FirstOrDefault(f => f.Id == AgendaExercicioSports.Id);

                if (AgendaExercicioSports.Id > 0)
                {
                    obj.IdAgendaSports = AgendaExercicioSports.IdAgendaSports;
                    obj.IdExercicio = AgendaExercicioSports.IdExercicio;
                    obj.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    contexto.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
                else
                {
                    // An Id of 0 or less lands here; the new Id is returned in Data, while the
                    // update branch leaves Data at its default.
                    var objModel = _agendaExercicioSportsRepositorio.Save(contexto, InsertEntidade(AgendaExercicioSports));
                    retorno.Data = objModel.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                // The exception is not logged; the caller only gets Sucesso false and the
                // "txtOcorreuErro" text for user and company 0.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Copies the schedule and exercise keys, marks the row Ativo and stamps DataInclusao with
        /// the current local time.
        /// </summary>
        private AgendaExercicioSports InsertEntidade(AgendaExercicioSportsDTO agendaExercicioSports)
        {
            AgendaExercicioSports entidade = new AgendaExercicioSports
            {
                IdAgendaSports = agendaExercicioSports.IdAgendaSports,
                IdExercicio = agendaExercicioSports.IdExercicio,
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
                // On success Sucesso keeps whatever value the new Retorno starts with; only a
                // thrown exception sets it false.
                _agendaExercicioSportsRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
    }
}
