/*
 * Saves UsuarioCargaHoraria rows. InsertUpdateUsuarioCargaHoraria updates an existing row on the
 * caller's context when the DTO has a positive Id, and otherwise inserts a new active row through
 * the repository. AtivarDesativar toggles a row by id through the repository and logs any error.
 * Failures come back in a Retorno rather than as thrown exceptions.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Global;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Usuarios;

namespace MibeTec.Usuarios
{
    public class UsuarioCargaHorariaBusiness : BaseBusiness<UsuarioCargaHorariaDTO>
    {
        private readonly UsuarioCargaHorariaRepositorio _usuarioCargaHorariaRepositorio;

        public UsuarioCargaHorariaBusiness()
        {
            _usuarioCargaHorariaRepositorio = new UsuarioCargaHorariaRepositorio();
        }

        /// <summary>
        /// An Id above 0 selects the update path, so Id 5 updates row 5. An Id of 0 or less inserts
        /// a new row and returns its id in Data.
        /// </summary>
        public Retorno<int> InsertUpdateUsuarioCargaHoraria(Context context,UsuarioCargaHorariaDTO UsuarioCargaHoraria)
        {
            Retorno<int> _retorno = new Retorno<int>();

            try
            {
                if (UsuarioCargaHoraria.Id > 0)
                {
                    // When no row has this Id, the next line throws and the catch returns the
                    // exception message.
                    var usuarioCargaHoraria = context.UsuarioCargaHoraria.Where(f => f.Id == UsuarioCargaHoraria.Id).FirstOrDefault();

                    // Only the start time, end time and DataAtualizacao change; IdUsuario and
                    // DiaSemana keep their stored values, and Data is not set on this path.
                    usuarioCargaHoraria.Id = UsuarioCargaHoraria.Id;
                    usuarioCargaHoraria.HoraInicio = UsuarioCargaHoraria.HoraInicio;
                    usuarioCargaHoraria.HoraTermino = UsuarioCargaHoraria.HoraTermino;
                    usuarioCargaHoraria.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    // Saves every pending change tracked by this context, not only this row.
                    context.SaveChanges();

                    _retorno.Sucesso = true;
                    _retorno.Mensagem = "Carga horária alterada com sucesso!";
                }
                else
                {
                    // The insert goes through the repository on the same context that the update
                    // path uses.
                    var entidade = _usuarioCargaHorariaRepositorio.Save(context, InsertEntidade(UsuarioCargaHoraria));

                    if (entidade != null)
                    {
                        _retorno.Data = entidade.Id;
                        _retorno.Mensagem = "Carga horária incluída com sucesso!";
                    }
                    else
                    {
                        _retorno.Sucesso = false;
                        _retorno.Mensagem = "Ocorreu um erro ao salvar carga horária";
                    }
                }
            }
            catch (Exception ex)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = ex.Message;
            }

            return _retorno;
        }
        public Retorno AtivarDesativar(int Id)
        {
            Retorno _retorno = new Retorno();

            try
            {
                _usuarioCargaHorariaRepositorio.AtivarDesativar(Id);
                _retorno.Mensagem = "O status da carga horária foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                // The error is logged with a null user id, because only the row Id is known here.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                _retorno.Sucesso = false;
                _retorno.Mensagem = "Ocorreu um erro ao alterar o status da carga horária!";
            }

            return _retorno;
        }

        /// <summary>
        /// New rows start active and are stamped with the current local time; the user id comes
        /// from the DTO's Idusuario member.
        /// </summary>
        private UsuarioCargaHoraria InsertEntidade(UsuarioCargaHorariaDTO UsuarioCargaHoraria)
        {

            UsuarioCargaHoraria UsuarioCargaHorariaEnt = new UsuarioCargaHoraria
            {
                IdUsuario = UsuarioCargaHoraria.Idusuario,
                DiaSemana = UsuarioCargaHoraria.DiaSemana,
                HoraInicio = UsuarioCargaHoraria.HoraInicio,
                HoraTermino = UsuarioCargaHoraria.HoraTermino,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)

            };

            return UsuarioCargaHorariaEnt;
        }
    }
}
