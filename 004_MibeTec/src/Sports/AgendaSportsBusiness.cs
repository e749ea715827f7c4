/*
 * Business layer for sports schedule entries. Each public method calls AgendaSportsRepositorio or
 * a Context and wraps the outcome in a Retorno, so callers read Sucesso and Mensagem instead of
 * catching exceptions. Messages are looked up through DicionarioRepositorio by user and company,
 * using terms such as txtRegistroCadastrado, txtRegistroDuplicado and txtOcorreuErro. The two
 * InsertUpdateAgendaSports overloads follow one flow: check for a duplicate, then update the
 * tracked row in place when Id is positive, or build a new entity with InsertEntidade and save it
 * through the repository. Dates arrive as separate day and hour strings, which are joined and
 * parsed with the pt-br format.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Sports;
using SydeRo;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    /// <summary>
    /// Typed over GradeAulaDTO through BaseBusiness, yet it also accepts AgendaSportsDTO through a
    /// second set of overloads.
    /// </summary>
    public class AgendaSportsBusiness : BaseBusiness<GradeAulaDTO>
    {
        /// <summary>
        /// One repository instance is created per business object and shared by every method; the
        /// Context used on the update path is separate and created for each call.
        /// </summary>
        private readonly AgendaSportsRepositorio _AgendaSportsRepositorio;

        public AgendaSportsBusiness()
        {
            _AgendaSportsRepositorio = new AgendaSportsRepositorio();
        }

        #region RETORNO

        /// <summary>
        /// Returns the entry with the given Id in Data. On failure the exception is logged under
        /// IdUsuario, and the message is translated with company 0.
        /// </summary>
        public Retorno<AgendaSportsDTO> SelectAgendaSportsPorId(int Id, int IdUsuario)
        {
            Retorno<AgendaSportsDTO> retorno = new Retorno<AgendaSportsDTO>();
            try
            {
                retorno.Data = _AgendaSportsRepositorio.SelectAgendaSportsPorId(Id);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, 0, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Forwards ativo to the repository as it is, including null. Success reports
        /// txtRegistroCadastrado without setting Sucesso, and errors are logged with no user id.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa, bool? ativo = null)
        {
            Retorno retorno = new Retorno();
            try
            {
                _AgendaSportsRepositorio.AtivarDesativar(Id, ativo);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        #endregion RETORNO

        #region INSERT UPDATE

        /// <summary>
        /// An Id above zero means update, otherwise insert. Insert puts the new Id in Data, while
        /// update leaves Data unset. Only the dates, type and DataAtualizacao change on update;
        /// client and court stay as stored.
        /// </summary>
        public Retorno InsertUpdateAgendaSports(GradeAulaDTO AgendaSports)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    // Loaded before the duplicate check so the update path can change this tracked
                    // instance and persist it with SaveChanges. If Id is positive but no row
                    // matches, the assignments below throw and the catch reports txtOcorreuErro.
                    AgendaSports AgendaSportsAlterar = context.AgendaSports.FirstOrDefault(f => f.Id == AgendaSports.Id);
                    // This check also runs for updates, so any change the repository reports as a
                    // match is rejected. The early return leaves the using block, which disposes
                    // the context.
                    if (ValidaDuplicidade(AgendaSports))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AgendaSports.IdUsuario, AgendaSports.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }

                    if (AgendaSports.Id > 0)
                    {
                        AgendaSportsAlterar.Id = AgendaSports.Id;
                        // Day and hour are joined with a space and parsed with the pt-br pattern,
                        // which puts the day before the month, so "05/03" means the fifth of
                        // March. The end reuses DataInicio, so start and end always fall on the
                        // same day.
                        AgendaSportsAlterar.DataInicio = Convert.ToDateTime(AgendaSports.DataInicio + " " + AgendaSports.HoraInicio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        AgendaSportsAlterar.DataTermino = Convert.ToDateTime(AgendaSports.DataInicio + " " + AgendaSports.HoraTermino, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        AgendaSportsAlterar.IdTipoAgendaSports = AgendaSports.IdTipoAgenda;
                        // Convert.ToDateTime on a DateTime returns the value unchanged, so the
                        // culture has no effect here.
                        AgendaSportsAlterar.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AgendaSports.IdUsuario, AgendaSports.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // Insert goes through the repository rather than this context, and the
                        // saved entity's Id is returned in Data.
                        AgendaSports AgendaSportsSalvo = _AgendaSportsRepositorio.Save(InsertEntidade(AgendaSports));
                        retorno.Data = AgendaSportsSalvo.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AgendaSports.IdUsuario, AgendaSports.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                // Errors on this path are not logged through ErroBusiness; they are only reported
                // as txtOcorreuErro.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AgendaSports.IdUsuario, AgendaSports.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Builds a new entity that starts active, with DataInclusao set to the current time. Dates
        /// are parsed the same way as on update, and client and court are copied from the DTO.
        /// </summary>
        private AgendaSports InsertEntidade(GradeAulaDTO AgendaSports)
        {
            AgendaSports AgendaSportsRet = new AgendaSports()
            {
                DataInicio = Convert.ToDateTime(AgendaSports.DataInicio + " " + AgendaSports.HoraInicio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataTermino = Convert.ToDateTime(AgendaSports.DataInicio + " " + AgendaSports.HoraTermino, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdTipoAgendaSports = AgendaSports.IdTipoAgenda,
                IdCliente = AgendaSports.IdCliente,
                IdQuadra = AgendaSports.IdQuadra
            };
            AgendaSportsRet.Ativo = true;
            AgendaSportsRet.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return AgendaSportsRet;
        }

        /// <summary>
        /// Sends the unparsed day-hour strings plus type, client, company, user and court to the
        /// repository. A true result means a conflicting entry exists and stops the save.
        /// </summary>
        private bool ValidaDuplicidade(GradeAulaDTO AgendaSports)
        {
            return _AgendaSportsRepositorio.SelectExisteAgendaSports(AgendaSports.DataInicio + " " + AgendaSports.HoraInicio, AgendaSports.DataInicio + " " + AgendaSports.HoraTermino, AgendaSports.IdTipoAgenda, AgendaSports.IdCliente, AgendaSports.IdEmpresa, AgendaSports.IdUsuario, AgendaSports.IdQuadra);
        }

        /// <summary>
        /// Same flow as the GradeAulaDTO overload, but the update also rewrites client, IdTurma,
        /// court, IdCategoriaTurma and the professor kept in IdUsuario.
        /// </summary>
        public Retorno InsertUpdateAgendaSports(AgendaSportsDTO AgendaSports)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    AgendaSports AgendaSportsAlterar = context.AgendaSports.FirstOrDefault(f => f.Id == AgendaSports.Id);
                    if (ValidaDuplicidade(AgendaSports))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AgendaSports.IdUsuario, AgendaSports.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }

                    if (AgendaSports.Id > 0)
                    {
                        AgendaSportsAlterar.Id = AgendaSports.Id;
                        AgendaSportsAlterar.DataInicio = Convert.ToDateTime(AgendaSports.DataInicio + " " + AgendaSports.HoraInicio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        AgendaSportsAlterar.DataTermino = Convert.ToDateTime(AgendaSports.DataInicio + " " + AgendaSports.HoraTermino, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        AgendaSportsAlterar.IdTipoAgendaSports = AgendaSports.IdTipoAgenda;
                        AgendaSportsAlterar.IdCliente = AgendaSports.IdCliente;
                        AgendaSportsAlterar.IdTurma = AgendaSports.IdTurma;
                        AgendaSportsAlterar.IdQuadra = AgendaSports.IdQuadra;
                        // IdProfessor is stored in the entity's IdUsuario. The DTO's own IdUsuario
                        // is used only for the duplicate check and the message lookup.
                        AgendaSportsAlterar.IdUsuario = AgendaSports.IdProfessor;
                        AgendaSportsAlterar.IdCategoriaTurma = AgendaSports.IdCategoriaTurma;
                        AgendaSportsAlterar.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AgendaSports.IdUsuario, AgendaSports.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        AgendaSports AgendaSportsSalvo = _AgendaSportsRepositorio.Save(InsertEntidade(AgendaSports));
                        retorno.Data = AgendaSportsSalvo.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AgendaSports.IdUsuario, AgendaSports.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AgendaSports.IdUsuario, AgendaSports.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Like the other InsertEntidade, plus IdTurma, IdCategoriaTurma and IdUsuario taken from
        /// IdProfessor.
        /// </summary>
        private AgendaSports InsertEntidade(AgendaSportsDTO AgendaSports)
        {
            AgendaSports AgendaSportsRet = new AgendaSports()
            {
                DataInicio = Convert.ToDateTime(AgendaSports.DataInicio + " " + AgendaSports.HoraInicio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataTermino = Convert.ToDateTime(AgendaSports.DataInicio + " " + AgendaSports.HoraTermino, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdTipoAgendaSports = AgendaSports.IdTipoAgenda,
                IdCliente = AgendaSports.IdCliente,
                IdTurma = AgendaSports.IdTurma,
                IdUsuario = AgendaSports.IdProfessor,
                IdQuadra = AgendaSports.IdQuadra,
                IdCategoriaTurma = AgendaSports.IdCategoriaTurma
            };
            AgendaSportsRet.Ativo = true;
            AgendaSportsRet.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return AgendaSportsRet;
        }

        /// <summary>
        /// Same query as the other overload, so IdTurma, IdProfessor and IdCategoriaTurma play no
        /// part in detecting duplicates.
        /// </summary>
        private bool ValidaDuplicidade(AgendaSportsDTO AgendaSports)
        {
            return _AgendaSportsRepositorio.SelectExisteAgendaSports(AgendaSports.DataInicio + " " + AgendaSports.HoraInicio, AgendaSports.DataInicio + " " + AgendaSports.HoraTermino, AgendaSports.IdTipoAgenda, AgendaSports.IdCliente, AgendaSports.IdEmpresa, AgendaSports.IdUsuario, AgendaSports.IdQuadra);
        }

        /// <summary>
        /// Returns the repository's list for the given company and user. Errors leave Data unset
        /// and are not logged, and the message is translated with company 0.
        /// </summary>
        public Retorno<List<AgendaAlunoSportsAppDTO>> SelectAgendaAlunoSportsApp(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<AgendaAlunoSportsAppDTO>> retorno = new Retorno<List<AgendaAlunoSportsAppDTO>>();
            try
            {
                retorno.Data = _AgendaSportsRepositorio.SelectAgendaAlunoSportsApp(IdEmpresa, IdUsuario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, 0, "txtOcorreuErro");
            }
            return retorno;
        }

        #endregion INSERT UPDATE
    }
}
