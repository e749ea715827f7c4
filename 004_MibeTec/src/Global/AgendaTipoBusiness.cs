/*
 * Keeps one agenda type row per IdUsuarioClienteAgenda. InsertUpdateAgendaTipo works inside a
 * Context supplied by the caller. It inserts a new active row when none exists for that id;
 * otherwise it overwrites the existing row's location type and update time. A null
 * IdTipoLocalizacaoAgenda makes the call do nothing. Errors are caught and reported only through
 * the returned Retorno<int>, whose value is not set here.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web;
using MibeTec.Base;
using SydeRo;
using QualeMex.Base;
using WellaNix.Global;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Global;

namespace MibeTec.Global
{
    public class AgendaTipoBusiness : BaseBusiness<BaseDTO>
    {
        AgendaTipoRepositorio _AgendaTipoRepositorio;

        public AgendaTipoBusiness()
        {
            _AgendaTipoRepositorio = new AgendaTipoRepositorio();
        }
        public Retorno<int> InsertUpdateAgendaTipo(Context context, int IdUsuarioClienteAgenda, int? IdTipoLocalizacaoAgenda)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // With no location type given, nothing is read or written, and the result is
                // returned untouched.
                if (IdTipoLocalizacaoAgenda != null)
                {
                    // The lookup ignores Ativo, so an inactive row for the id is updated rather
                    // than a second one inserted.
                    var agendaTipo = context.AgendaTipo.FirstOrDefault(w => w.IdUsuarioClienteAgenda == IdUsuarioClienteAgenda);
                    if (agendaTipo == null)
                    {
                        this._AgendaTipoRepositorio.Save(context, InsertEntidade(IdUsuarioClienteAgenda, (int)IdTipoLocalizacaoAgenda));
                    }
                    else
                    {
                        // The cast relies on the null check above. Updates go through
                        // context.SaveChanges directly, while inserts go through the repository.
                        agendaTipo.IdTipoLocalizacaoAgenda = (int)IdTipoLocalizacaoAgenda;
                        agendaTipo.DataAtualizacao = DateTime.Now;
                        context.SaveChanges();
                    }
                }
            }
            catch (Exception)
            {
                // Only Sucesso and Mensagem are set; the exception itself is dropped.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Agenda";
            }

            return retorno;
        }
        private AgendaTipo InsertEntidade(int IdUsuarioClienteAgenda, int IdTipoLocalizacaoAgenda)
        {
            // New rows start active with a null DataAtualizacao, which is filled only when the
            // update branch runs later.
            AgendaTipo entidade = new AgendaTipo
            {
                IdUsuarioClienteAgenda = IdUsuarioClienteAgenda,
                IdTipoLocalizacaoAgenda = IdTipoLocalizacaoAgenda,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null
            };

            return entidade;
        }


    }
}
