/*
 * Creates or edits time-slot rows that hold a quadra id, a week day, and start and end hours, and
 * it toggles their active flag. InsertUpdateQuadraCargaHoraria chooses by Id: a positive id edits
 * the entity on the caller's Context and saves it, while any other id has InsertEntidade build a
 * new active entity for the repository to save. Outcomes come back in a Retorno carrying a
 * translated message or the exception text. AtivarDesativar passes the id to the repository and
 * logs any exception through ErroBusiness before returning a translated error.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Sports;
using System;
using System.Linq;
using MibeTec.Global;
using BelreVik.Global;
using System.Globalization;

namespace MibeTec.Sports
{
    public class QuadraCargaHorariaBusiness : BaseBusiness<QuadraCargaHorariaDTO>
    {
        private readonly QuadraCargaHorariaRepositorio _quadraCargaHorariaRepositorio;

        #region Construtores

        public QuadraCargaHorariaBusiness()
        {
            _quadraCargaHorariaRepositorio = new QuadraCargaHorariaRepositorio();
        }

        #endregion

        #region Insert e Update
        public Retorno<int> InsertUpdateQuadraCargaHoraria(Context context, QuadraCargaHorariaDTO QuadraCargaHoraria)
        {
            var retorno = new Retorno<int>();
            try
            {
                // On edit only HoraInicio, HoraTermino and DataAtualizacao change; IdQuadra and
                // DiaSemana keep their stored values, and retorno.Data is not set on this path.
                if (QuadraCargaHoraria.Id > 0)
                {
                    // If no row has this id, orgTrei is null and the next assignment throws, so
                    // the catch returns Sucesso false with the exception message.
                    var orgTrei = context.QuadraCargaHoraria.FirstOrDefault(f => f.Id == QuadraCargaHoraria.Id);

                    orgTrei.Id = QuadraCargaHoraria.Id;
                    orgTrei.HoraInicio = QuadraCargaHoraria.HoraInicio;
                    orgTrei.HoraTermino = QuadraCargaHoraria.HoraTermino;
                    // Convert.ToDateTime given a DateTime returns it unchanged, so the pt-br
                    // provider has no effect and this is just the current local time.
                    orgTrei.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    context.SaveChanges();

                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
                else
                {
                    var gravarQclTreinamento = _quadraCargaHorariaRepositorio.Save(context, InsertEntidade(QuadraCargaHoraria));
                    // A null result from Save is reported as txtOcorreuErro; otherwise the saved
                    // entity's Id becomes retorno.Data.
                    if (gravarQclTreinamento != null)
                    {
                        retorno.Data = gravarQclTreinamento.Id;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions on this path are not logged and the raw exception text goes back to
                // the caller, unlike in AtivarDesativar.
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno();
            try
            {
                // The repository is called with the id alone and is given no Context, so this runs
                // apart from any caller's transaction; success reuses the txtRegistroCadastrado
                // text.
                _quadraCargaHorariaRepositorio.AtivarDesativar(Id);                
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception e)
            {

                // The error is logged with its stack trace, and the caller receives the translated
                // txtOcorreuErro text in place of the exception message.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
        #endregion

        #region Métodos de Inclusão/Correção de Entidades

        private QuadraCargaHoraria InsertEntidade(QuadraCargaHorariaDTO QclTreinamento)
        {
            var quadraCargaHoraria = new QuadraCargaHoraria()
            {
                IdQuadra = QclTreinamento.IdQuadra,
                DiaSemana = QclTreinamento.DiaSemana,
                HoraInicio = QclTreinamento.HoraInicio,
                HoraTermino = QclTreinamento.HoraTermino
            };
            // New rows always start active, and DataInclusao is taken from the clock the same way
            // as DataAtualizacao above.
            quadraCargaHoraria.Ativo = true;
            quadraCargaHoraria.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return quadraCargaHoraria;
        }
        #endregion
    }
}
