/*
 * Wraps exercise queries and saves in a uniform result object. Each public method calls one of the
 * two repositories created in the constructor. Any exception becomes Sucesso false with a
 * translated generic message instead of propagating. The read methods and the toggle log the
 * exception through ErroBusiness first; the save method does not. InsertUpdateExercicio works on a
 * context supplied by the caller and picks update or insert by whether the DTO's Id is positive.
 */
using System;
using System.Collections.Generic;
using QualeMex.Sports;
using MibeTec.Base;
using MibeTec.Erros;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using SydeRo;
using System.Linq;
using WellaNix.Sports;
using System.Globalization;
namespace MibeTec.Sports
{
    public class ExercicioBusiness : BaseBusiness<ExercicioDTO>
    {

        private readonly ExercicioRepositorio _exercicioRepositorio;
        /// <summary>
        /// Image repository, used only to attach image records when a single exercise is loaded.
        /// </summary>
        private readonly ExercicioImagemRepositorio _exercicioImagemRepositorio;


        public ExercicioBusiness()
        {
            _exercicioRepositorio = new ExercicioRepositorio();
            _exercicioImagemRepositorio = new ExercicioImagemRepositorio();
        }

        public Retorno<List<ExercicioDTO>> SelectExercicio(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            var retorno = new Retorno<List<ExercicioDTO>>();

            try
            {
                // Company and search text are passed straight to the repository, which does the
                // filtering.
                retorno.Data = _exercicioRepositorio.SelectExercicio(IdEmpresa, CampoBusca);

            }
            catch (Exception er)
            {
                #region Log
                new ErroBusiness().IncluirErro(IdUsuario, er.StackTrace, er.Message);
                #endregion

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<ExercicioDTO> SelectExercicioPorId(int Id, int IdUsuario, int IdEmpresa, string caminhoImagem)
        {
            var retorno = new Retorno<ExercicioDTO>();

            try
            {
                // If this lookup yields null, setting ListaExercicioImagem on the next line
                // throws, and the catch turns that into the generic error result.
                retorno.Data = _exercicioRepositorio.SelectExercicioPorId(Id);
                retorno.Data.ListaExercicioImagem = _exercicioImagemRepositorio.SelectExercicioImagemPorIdExercicio(Id, caminhoImagem);
            }
            catch (Exception er)
            {
                #region Log
                new ErroBusiness().IncluirErro(IdUsuario, er.StackTrace, er.Message);
                #endregion

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno();

            try
            {
                _exercicioRepositorio.AtivarDesativar(Id);
                // The success message reuses the "record saved" term. Sucesso is not set here, so
                // it keeps whatever value the new Retorno started with.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception er)
            {
                #region Log
                // This error is logged with a null user rather than IdUsuario.
                new ErroBusiness().IncluirErro(null, er.StackTrace, er.Message);
                #endregion

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<ExercicioDTO>> SelectExercicioPorPlanoAula(int IdUsuario, int IdEmpresa, int IdPlanoAula)
        {
            var retorno = new Retorno<List<ExercicioDTO>>();

            try
            {
                retorno.Data = _exercicioRepositorio.SelectExercicioPorPlanoAula(IdEmpresa, IdPlanoAula);

            }
            catch (Exception er)
            {
                #region Log
                new ErroBusiness().IncluirErro(IdUsuario, er.StackTrace, er.Message);
                #endregion

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<int> InsertUpdateExercicio(Context contexto, ExercicioDTO Exercicio)
        {
            var retorno = new Retorno<int>();

            try
            {
                // Looked up before the branch; for a new record (Id 0) the result is not used.
                var exercicioEntidade = contexto.Exercicio.FirstOrDefault(f => f.Id == Exercicio.Id);
                // An Id greater than 0 means update, and 0 or negative means insert. If the Id is
                // positive but no row matches, exercicioEntidade is null, the next assignment
                // throws, and the caller gets the generic error.
                if (Exercicio.Id > 0)
                {

                    exercicioEntidade.Descricao = Exercicio.Descricao;
                    exercicioEntidade.IdCategoriaTurma = Exercicio.IdCategoriaTurma;
                    exercicioEntidade.IdTipoExercicio = Exercicio.IdTipoExercicio;
                    // The DTO's IdObjetivoExercicio is stored in the entity's IdObjetivoAula.
                    exercicioEntidade.IdObjetivoAula = Exercicio.IdObjetivoExercicio;
                    // Passing a DateTime through Convert.ToDateTime with a culture leaves the
                    // value unchanged; the pt-br format only matters for string input.
                    exercicioEntidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    // The update saves on contexto directly, so it belongs to whatever transaction
                    // the caller opened on that context.
                    contexto.SaveChanges();
                    retorno.Sucesso = true;
                    // Data is left unset on update, so a caller that needs the id must take it
                    // from the DTO.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Exercicio.IdEmpresa, "txtRegistroCadastrado");
                }
                else
                {
                    // The entity built by InsertEntidade is saved through the repository with the
                    // same context. Its generated Id is returned in Data so the caller can link
                    // related rows to it.
                    var exercicioSave = _exercicioRepositorio.Save(contexto, InsertEntidade(Exercicio));
                    retorno.Data = exercicioSave.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Exercicio.IdEmpresa, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                // The exception is not logged. User 0 is used for the translation because this
                // method receives no user id.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Exercicio.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Maps a DTO to a new entity that always starts active, with the current time as its
        /// inclusion date; Id is left unset.
        /// </summary>
        private Exercicio InsertEntidade(ExercicioDTO exercicio)
        {
            return new Exercicio
            {
                Descricao = exercicio.Descricao,
                IdCategoriaTurma = exercicio.IdCategoriaTurma,
                IdTipoExercicio = exercicio.IdTipoExercicio,
                IdObjetivoAula = exercicio.IdObjetivoExercicio,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdEmpresa = exercicio.IdEmpresa
            };
        }

    }
}
