/*
 * Saves exercise images and removes them logically. InsertUpdateExercicioImagem works on the
 * caller's Context. A positive Id updates the tracked row's exercise, GUID and image and saves;
 * otherwise InsertEntidade builds a new active row, the repository saves it, and its Id comes back
 * in Data. DesativarExercicioImagem opens a Context of its own, leaves the change to the
 * repository, and logs failures through ErroBusiness.
 */
using System;
using System.Linq;
using SydeRo;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Sports;
using BelreVik.Global;
using QualeMex.Sports;
using System.Globalization;
using MibeTec.Erros;
using System.Transactions;
using ZenraVel;

namespace MibeTec.Sports
{
    public class ExercicioImagemBusiness : Base.BaseBusiness<ExercicioImagemDTO>
    {
        private readonly ExercicioImagemRepositorio _exercicioImagemRepositorio;
        public ExercicioImagemBusiness()
        {
            _exercicioImagemRepositorio = new ExercicioImagemRepositorio();
        }


        /// <summary>
        /// Método responsável por inserir imagens de exercicio
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="ExercicioImagem"></param>
        /// <returns></returns>
        public Retorno<int> InsertUpdateExercicioImagem(Context contexto, ExercicioImagemDTO ExercicioImagem)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // Looked up before the branch; for a positive Id with no matching row it is null,
                // so the first assignment throws and the catch returns the error term.
                ExercicioImagem exercicioImagem = contexto.ExercicioImagem.FirstOrDefault(x => x.Id == ExercicioImagem.Id);

                if (ExercicioImagem.Id > 0)
                {                   
                    exercicioImagem.IdExercicio = ExercicioImagem.IdExercicio;
                    exercicioImagem.GUID = ExercicioImagem.GUID;
                    exercicioImagem.Imagem = ExercicioImagem.Imagem;
                    // Convert.ToDateTime on a DateTime returns the same value, so the server's
                    // local DateTime.Now is stored unchanged.
                    exercicioImagem.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    contexto.SaveChanges();

                    retorno.Sucesso = true;
                    // Messages in this method are translated with user and company 0, since the
                    // method receives neither.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0,0,"txtRegistroCadastrado");
                }
                else
                {
                    ExercicioImagem exercicioImagemAdd = _exercicioImagemRepositorio.Save(contexto, InsertEntidade(ExercicioImagem));

                    retorno.Data = exercicioImagemAdd.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");

                }
            }
            catch (Exception e)
            {
                // The exception is not logged here; only the translated error term is returned.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0,0,"txtOcorreuErro");
            }

            return retorno;
        }
        /// <summary>
        /// Builds a new active entity from the DTO with the current local time as DataInclusao; Id
        /// stays at its default.
        /// </summary>
        private ExercicioImagem InsertEntidade(ExercicioImagemDTO exercicioImagem)
        {
            ExercicioImagem model = new ExercicioImagem()
            {
                IdExercicio = exercicioImagem.IdExercicio,
                GUID = exercicioImagem.GUID,
                Imagem = exercicioImagem.Imagem,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return model;
        }

        /// <summary>
        /// Método responsável por deletar imagens do banco logicamente
        /// </summary>
        /// <param name="IdExercicio"></param>
        /// <param name="Id"></param>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public Retorno DesativarExercicioImagem(int IdExercicio, int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            // Creates its own Context for this call and disposes it when the using block ends;
            // both IdExercicio and Id go to the repository to pick out the image.
            using (var contexto = new Context())
            {
                try
                {
                    _exercicioImagemRepositorio.DesativarExercicioImagem(contexto, IdExercicio, Id);
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtImagemRemovida");
                }
                catch (Exception e)
                {
                    new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
                }
            }

            return retorno;
        }
    }
}
