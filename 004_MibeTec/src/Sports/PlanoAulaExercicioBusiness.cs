/*
 * Manages the link rows between lesson plans and exercises: it lists the links of one plan,
 * inserts or updates a link on the caller's Context, and toggles a link through the repository.
 * Reads and toggles log failures through ErroBusiness and translate messages for the given user
 * and company. InsertUpdatePlanoAulaExercicio translates with user and company 0 and returns only
 * the error term on failure. On insert, InsertEntidade builds the new row as active, and its Id is
 * returned in Data.
 */
using SydeRo;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QualeMex.Sports;
using QualeMex.Base;
using MibeTec.Erros;

namespace MibeTec.Sports
{
    public class PlanoAulaExercicioBusiness : Base.BaseBusiness<PlanoAulaExercicioDTO>
    {
        private readonly PlanoAulaExercicioRepositorio _planoAulaExercicioRepositorio;

        public PlanoAulaExercicioBusiness()
        {
            _planoAulaExercicioRepositorio = new PlanoAulaExercicioRepositorio();
        }

        /// <summary>
        /// Lists the exercise links of IdPlanoAula; IdUsuario and IdEmpresa serve only for error
        /// logging and message translation.
        /// </summary>
        public Retorno<List<PlanoAulaExercicioDTO>> SelectPlanoAulaExercicio(int IdUsuario, int IdEmpresa, int IdPlanoAula)
        {
            Retorno<List<PlanoAulaExercicioDTO>> retorno = new Retorno<List<PlanoAulaExercicioDTO>>();
            try
            {
                retorno.Data = _planoAulaExercicioRepositorio.SelectPlanoAulaExercicio(IdPlanoAula);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Método responsável por inserir plano de aula exercicio
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="PlanoAulaExercicio"></param>
        /// <returns></returns>
        public Retorno<int> InsertUpdatePlanoAulaExercicio(Context contexto, PlanoAulaExercicioDTO PlanoAulaExercicio)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // Looked up before the branch; for a positive Id with no matching row it is null,
                // so the first assignment throws and the catch returns the error term.
                PlanoAulaExercicio planoAulaExercicio = contexto.PlanoAulaExercicio.FirstOrDefault(x => x.Id == PlanoAulaExercicio.Id);

                if (PlanoAulaExercicio.Id > 0)
                {
                    // An update changes only the plan and the exercise; Ativo and DataInclusao
                    // keep their stored values.
                    planoAulaExercicio.IdPlanoAula = PlanoAulaExercicio.IdPlanoAula;
                    planoAulaExercicio.IdExercicio = PlanoAulaExercicio.IdExercicio;
                    // Convert.ToDateTime on a DateTime returns the same value, so the server's
                    // local DateTime.Now is stored unchanged.
                    planoAulaExercicio.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    // SaveChanges is called on the caller's contexto, so any other pending changes
                    // on it are written in the same call.
                    contexto.SaveChanges();

                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
                else
                {
                    PlanoAulaExercicio planoAulaAdd = _planoAulaExercicioRepositorio.Save(contexto, InsertEntidade(PlanoAulaExercicio));

                    retorno.Data = planoAulaAdd.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");

                }
            }
            catch (Exception e)
            {
                // The exception is not logged here; only the error term, translated for user and
                // company 0, is returned.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }
        /// <summary>
        /// Builds a new active link entity from the DTO with the current local time as
        /// DataInclusao; Id stays at its default.
        /// </summary>
        private PlanoAulaExercicio InsertEntidade(PlanoAulaExercicioDTO PlanoAulaExercicio)
        {
            PlanoAulaExercicio model = new PlanoAulaExercicio()
            {
                IdPlanoAula = PlanoAulaExercicio.IdPlanoAula,
                IdExercicio = PlanoAulaExercicio.IdExercicio,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return model;
        }

        /// <summary>
        /// Método responsável por excluir relacionamento entre exercicio e plano de aula
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="IdUsuario"></param>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The repository makes the change by Id alone; success is reported with the
                // txtRegistroCadastrado term, and failures are logged with a null user id.
                _planoAulaExercicioRepositorio.AtivarDesativar(Id);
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
