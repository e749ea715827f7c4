/*
 * Wraps the schedule-slot repository and data context so that callers always get a Retorno result.
 * Read methods fetch entities through the repository and map them to DTOs with AutoMapper.
 * InsertUpdateHorario first checks for a duplicate start time, then either edits the tracked
 * entity in place or builds a new one and saves it through the repository. Every public method
 * catches all exceptions and turns them into Sucesso = false plus a translated "txtOcorreuErro"
 * message, and most of them also log the exception through ErroBusiness.
 */
namespace MibeTec.Sports
{
    #region Bibliotecas
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using MibeTec.Erros;
    using SydeRo;
    using QualeMex.Sports;
    using WellaNix.Sports;
    using ZenraVel.Retornos;
    using BelreVik.Global;
    using BelreVik.Sports;
    using AutoMapper;
    using MibeTec.Base;
    #endregion
    public class HorarioBusiness : BaseBusiness<HorarioDTO>
    {
        #region Repositorio
        /// <summary>
        /// Created once in the constructor and shared by every public method on this instance.
        /// </summary>
        private readonly HorarioRepositorio _horarioRepositorio;
        #endregion
        #region Construtor
        public HorarioBusiness()
        {
            _horarioRepositorio = new HorarioRepositorio();
        }
        #endregion
        #region Métodos Réplicas

        public Retorno<HorarioDTO> SelectHorarioPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<HorarioDTO>();
            try
            {
                var horario = _horarioRepositorio.SelectHorarioPorId(Id);
                // DynamicMap builds the mapping at run time by matching property names, so no
                // preconfigured map is needed for these types.
                retorno.Data = Mapper.DynamicMap<HorarioDTO>(horario);
            }
            catch (Exception e)
            {
                // The stack trace and message are logged under the calling user before the
                // translated text replaces the exception for the caller.
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa,
                    "txtOcorreuErro");
            }
            return retorno;
        }
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno();
            try
            {
                // On success the message uses "txtRegistroCadastrado", the same key a save
                // returns; Sucesso is not set on this path.
                _horarioRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa,
                    "txtRegistroCadastrado");
            }
            catch (Exception e)
            {
                // Logged with a null user id, unlike the select methods, which pass IdUsuario.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa,
                    "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<HorarioDTO>> SelectHorario(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            var retorno = new Retorno<List<HorarioDTO>>();
            try
            {
                // CampoBusca is passed through unchanged, so any filtering happens in the
                // repository.
                var horario=_horarioRepositorio.SelectHorario(CampoBusca);
                retorno.Data = Mapper.DynamicMap<List<HorarioDTO>>(horario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa,
                        "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno InsertUpdateHorario(HorarioDTO horario)
        {
            var retorno = new Retorno();
            try
            {
                // This context tracks horariobase, so property changes made on the update branch
                // are written by context.SaveChanges.
                using (var context = new Context())
                {
                    // Loaded before the duplicate check, but only used on the update branch.
                    var horariobase = context.Horarios.FirstOrDefault(p => p.Id == horario.Id);
                    // The check runs before any write, so nothing is saved when another record
                    // already has the same start time.
                    if (ValidaDuplicidade(horario.HoraInicio, horario.Id))
                    {
                        // A duplicate returns Sucesso = false with the duplicate message, so
                        // callers can tell it from a saved record.
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroDuplicado");
                        return retorno;
                    }
                    if (horario.Id > 0)
                    {
                        // If no record has this Id, horariobase is null, this assignment throws,
                        // and the catch reports "txtOcorreuErro".
                        horariobase.Id = horario.Id;
                        horariobase.HoraInicio = horario.HoraInicio;
                        horariobase.HoraTermino = horario.HoraTermino;
                        horariobase.IdPeriodo = horario.IdPeriodo;
                        // Stamps the edit with the current local clock.
                        horariobase.DataAtualizacao=Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // New records bypass the tracked context and go through repository Save;
                        // the returned entity supplies the new Id placed in Data.
                        var inErp = InsertEntidade(horario);
                        var idHorario = _horarioRepositorio.Save(inErp);
                        retorno.Data = idHorario.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                // Unlike the other methods, this catch does not log the exception; the caller only
                // sees the generic translated error.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Builds a fresh entity that starts active, copies the DTO times and period, fixes
        /// IdCliente to 1 and stamps the inclusion time with now.
        /// </summary>
        private Horario InsertEntidade(HorarioDTO horario)
        {
            var ent = new Horario()
            {
                HoraInicio =  horario.HoraInicio,
                HoraTermino = horario.HoraTermino,
                IdPeriodo = horario.IdPeriodo,
                IdCliente = 1,
            };
            ent.Ativo = true;
            ent.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return ent;
        }

        /// <summary>
        /// Returns true when some other record has exactly this start time, using its own context
        /// separate from the caller's. The start-time filter runs in the query; when editing, the
        /// record's own Id is then removed in memory. Example: editing Id 5 with "08:00" when only
        /// record 5 has "08:00" leaves an empty list and returns false, while a new record (Id 0)
        /// with "08:00" returns true.
        /// </summary>
        private bool ValidaDuplicidade(string valor, int id)
        {
            var val = false;
            using (var context = new Context())
            {
                var ent = context.Horarios.Where(f => f.HoraInicio == valor).ToList();
                if (id != 0)
                {
                    ent = ent.Where(w => w.Id != id).ToList();
                }   
                if (ent.Count() > 0)
                {
                    val = true;
                }
            }
            return val;
        }

        public Retorno<List<HorarioComboDTO>> SelectComboHorario(int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<HorarioComboDTO>>();
            try
            {
                // Uses the combo DTO shape rather than the full HorarioDTO.
                var horario = _horarioRepositorio.SelectComboHorario();
                retorno.Data = Mapper.DynamicMap<List<HorarioComboDTO>>(horario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
        #endregion
    }
}
