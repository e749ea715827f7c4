/*
 * Business layer for class-schedule entries (GradeAula) and the classes (turmas) linked to them.
 * Each public method wraps repository or Entity Framework work in a try/catch and returns a
 * Retorno. On success Data carries the result. On failure Sucesso is false and Mensagem holds the
 * translated "txtOcorreuErro" term, and most catch blocks also record the exception through
 * ErroBusiness. Both repositories are created in the constructor and shared by every call on the
 * instance. Writes first try to load an existing entity by Id. An Id above zero updates that
 * entity; otherwise a new entity is built with Ativo set to true and saved through the repository.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Global;
using QualeMex.Sports;
using QualeMex.Usuarios;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System.Data.Entity;
using System.Data;
using AutoMapper;

namespace MibeTec.Sports
{
    /// <summary>
    /// Schedule business object typed on GradeAulaDTO; the methods under the GradeAulaTurma region
    /// work on the class links through a second repository.
    /// </summary>
    public class GradeAulaBusiness : BaseBusiness<GradeAulaDTO>
    {
        /// <summary>
        /// Serves every schedule query and write below; created once in the constructor and reused
        /// for the instance's lifetime.
        /// </summary>
        private readonly GradeAulaRepositorio _gradeAulaRepositorio;
        /// <summary>
        /// Used only by the GradeAulaTurma methods for toggling, listing and saving class links.
        /// </summary>
        private readonly GradeAulaTurmaRepositorio _gradeAulaTurmaRepositorio;

        public GradeAulaBusiness()
        {
            _gradeAulaRepositorio = new GradeAulaRepositorio();
            _gradeAulaTurmaRepositorio = new GradeAulaTurmaRepositorio();
        }


        /// <summary>
        /// The repository query is filtered by IdEmpresa alone; IdUsuario is only used for error
        /// logging and for translating the error message.
        /// </summary>
        public Retorno<List<UsuarioDTO>> SelectProfessorPorEmpresa(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<UsuarioDTO>> retorno = new Retorno<List<UsuarioDTO>> { };

            try
            {
                retorno.Data = _gradeAulaRepositorio.SelectProfessorPorEmpresa(IdEmpresa);
            }
            catch (Exception ex)
            {
                // Logar Exceção Para Corrigir Posteriormente
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                // Data is never assigned on this path, so callers must test Sucesso before reading
                // Data.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Returns the registration view of one schedule entry; IdUsuario and IdEmpresa matter only
        /// when an exception has to be logged and translated.
        /// </summary>
        public Retorno<GradeAulaCadastroDTO> SelectGradeAulaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<GradeAulaCadastroDTO> retorno = new Retorno<GradeAulaCadastroDTO> { };

            try
            {
                retorno.Data = _gradeAulaRepositorio.SelectGradeAulaPorId(Id);
            }
            catch (Exception ex)
            {
                // Logar Exceção Para Corrigir Posteriormente
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// An Id of 0 skips the check entirely and returns the untouched Retorno. Otherwise the
        /// entry is loaded, and a set PrevisaoAula flag fails the check with the "txtPrevisaoAula"
        /// message.
        /// </summary>
        public Retorno ValidaAgendaSports(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno { };

            try
            {
                if (Id != 0)
                {
                    GradeAulaDTO gradeAula = _gradeAulaRepositorio.ValidaAgendaSports(Id);
                    // Only this flag blocks; any other state of the loaded entry leaves the
                    // Retorno as it was created.
                    if (gradeAula.PrevisaoAula)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtPrevisaoAula");
                    }
                }

            }
            catch (Exception ex)
            {
                // Logar Exceção Para Corrigir Posteriormente
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }


        /// <summary>
        /// Calendar data for one client. This catch, like SelectGradeAulaFixa's, does not call
        /// ErroBusiness, so failures here leave no error record.
        /// </summary>
        public Retorno<List<GradeAulaCalendarioDTO>> SelectGradeAulaCalendario(int IdCliente, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<GradeAulaCalendarioDTO>> retorno = new Retorno<List<GradeAulaCalendarioDTO>>();
            try
            {
                retorno.Data = _gradeAulaRepositorio.SelectGradeAulaCalendario(IdCliente);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Fixed-schedule rows for one client; same error handling as SelectGradeAulaCalendario,
        /// without logging.
        /// </summary>
        public Retorno<List<GradeAulaFixaDTO>> SelectGradeAulaFixa(int IdCliente, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<GradeAulaFixaDTO>> retorno = new Retorno<List<GradeAulaFixaDTO>>();
            try
            {
                retorno.Data = _gradeAulaRepositorio.SelectGradeAulaFixa(IdCliente);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }


        /// <summary>
        /// Toggles the entry's active state first and then calls DesativarAgendas for the same Id
        /// and company. The two repository calls run one after the other, and an exception in
        /// either skips the success message.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno { };
            try
            {
                _gradeAulaRepositorio.AtivarDesativar(Id);
                _gradeAulaRepositorio.DesativarAgendas(Id, IdEmpresa);
                // The success text reuses the "txtRegistroCadastrado" term, the same one the
                // insert paths use.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                // Logar Exceção Para Corrigir Posteriormente
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Filters by the user id and the free-text CampoBusca. The repository list is passed
        /// through Mapper.DynamicMap into the same DTO type before being returned.
        /// </summary>
        public Retorno<List<GradeAulaDTO>> SelectGradeAula(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<GradeAulaDTO>> retorno = new Retorno<List<GradeAulaDTO>>();
            try
            {
                List<GradeAulaDTO> GradeAulaDTO = _gradeAulaRepositorio.SelectGradeAula(IdUsuario, CampoBusca);
                retorno.Data = Mapper.DynamicMap<List<GradeAulaDTO>>(GradeAulaDTO);
            }
            catch (Exception ex)
            {
                // Logar Exceção Para Corrigir Posteriormente
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Works on a Context owned by the caller rather than opening its own. The entity lookup
        /// runs before the Id test, so it also executes for new records, where it finds nothing.
        /// </summary>
        public Retorno InsertUpdateGradeAula(Context contexto, GradeAulaDTO gradeAula)
        {
            Retorno retorno = new Retorno { };

            try
            {
                GradeAula parametrosGradeAula = contexto.GradeAulas.FirstOrDefault(x => x.Id == gradeAula.Id);
                // Any Id of 0 or below takes the insert branch. For a positive Id the loaded
                // entity is used directly, so that row must exist in the caller's context.
                if (gradeAula.Id > 0)
                {
                    parametrosGradeAula.Id = gradeAula.Id;
                    parametrosGradeAula.IdDiaSemana = gradeAula.IdDiaSemana;
                    parametrosGradeAula.IdTipoGrade = gradeAula.IdTipoGrade;
                    // IdCliente is not copied on update, so an entry keeps the client it was
                    // created with.
                    parametrosGradeAula.IdTurma = gradeAula.IdTurma;
                    parametrosGradeAula.IdQuadra = gradeAula.IdQuadra;
                    parametrosGradeAula.IdCategoriaTurma = gradeAula.IdCategoriaTurma;
                    // The DTO's IdProfessor is stored in the entity's IdUsuario column, both here
                    // and in InsertEntidade.
                    parametrosGradeAula.IdUsuario = gradeAula.IdProfessor;
                    parametrosGradeAula.HoraInicio = gradeAula.HoraInicio;
                    parametrosGradeAula.HoraTermino = gradeAula.HoraTermino;
                    // Convert.ToDateTime on a DateTime value returns that same value; the pt-br
                    // format provider does not alter the stored local timestamp.
                    parametrosGradeAula.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    // SaveChanges on the caller's context also commits any other pending changes
                    // the caller has made on it.
                    contexto.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(gradeAula.IdUsuario, gradeAula.IdEmpresa, "txtRegistroCadastrado");
                }
                else
                {
                    
                    // The new entity is saved through the repository, not through the context
                    // passed in.
                    GradeAula gradeAulaSave = _gradeAulaRepositorio.Save(InsertEntidade(gradeAula));
                    // The generated key is returned in Data so the caller can attach turmas or
                    // agendas to the new entry.
                    retorno.Data = gradeAulaSave.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(gradeAula.IdUsuario, gradeAula.IdEmpresa, "txtRegistroCadastrado");
                    // Replication runs after the success message is set. If it throws, the catch
                    // overwrites Sucesso and Mensagem with the error even though the entry was
                    // already saved.
                    _gradeAulaRepositorio.ReplicarAgendas(gradeAulaSave.Id, gradeAula.IdEmpresa);
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(gradeAula.IdUsuario, gradeAula.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Builds an unsaved entity from the DTO. Id is left unset, and Ativo and DataInclusao are
        /// set here, so they cannot be supplied by the caller.
        /// </summary>
        private GradeAula InsertEntidade(GradeAulaDTO gradeAula)
        {
            GradeAula parametrosGradeAula = new GradeAula
            {
                IdDiaSemana = gradeAula.IdDiaSemana,
                IdTipoGrade = gradeAula.IdTipoGrade,
                IdCliente = gradeAula.IdCliente,
                IdTurma = gradeAula.IdTurma,
                IdQuadra = gradeAula.IdQuadra,
                IdCategoriaTurma = gradeAula.IdCategoriaTurma,
                IdUsuario = gradeAula.IdProfessor,
                HoraInicio = gradeAula.HoraInicio,
                HoraTermino = gradeAula.HoraTermino
            };
            parametrosGradeAula.Ativo = true;
            parametrosGradeAula.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return parametrosGradeAula;
        }


        /// <summary>
        /// The weekday list takes no filter; the user and company arguments serve only the error
        /// path.
        /// </summary>
        public Retorno<List<DiasSemanaDTO>> SelectComboDiasSemana(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<DiasSemanaDTO>> retorno = new Retorno<List<DiasSemanaDTO>>();
            try
            {
                List<DiasSemanaDTO> DiasSemanaDTO = _gradeAulaRepositorio.SelectComboDiasSemana();
                retorno.Data = Mapper.DynamicMap<List<DiasSemanaDTO>>(DiasSemanaDTO);
            }
            catch (Exception ex)
            {
                // Logar Exceção Para Corrigir Posteriormente
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// The repository returns a complete Retorno that replaces the local one, so Sucesso,
        /// Mensagem and the DataSet all come from the repository. The times are passed through as
        /// strings without parsing.
        /// </summary>
        public Retorno<DataSet> SelectHoraTermino(int IdUsuario, int IdEmpresa, int[] IdDiaSemana, int IdCliente, int IdCategoriaTurma, int IdQuadra, int IdTurma, string HoraInicio, string HoraTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet> { };

            try
            {
                retorno = _gradeAulaRepositorio.SelectHoraTermino(IdDiaSemana, IdCliente, IdCategoriaTurma,IdQuadra,IdTurma,HoraInicio,HoraTermino);
            }
            catch (Exception ex)
            {
                // Logar Exceção Para Corrigir Posteriormente
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                // When the repository call throws, the assignment never completed, so these flags
                // are set on the Retorno created at the start of the method.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Student view of the schedule for one client and weekday. IdEmpresa is passed to the
        /// repository first, ahead of IdCliente and IdDiaSemana.
        /// </summary>
        public Retorno<List<GradeAulaAlunoDTO>> SelectGradeAulaAluno(int IdUsuario, int IdEmpresa, int IdCliente, int IdDiaSemana)
        {
            Retorno<List<GradeAulaAlunoDTO>> retorno = new Retorno<List<GradeAulaAlunoDTO>> { };

            try
            {
                retorno.Data = _gradeAulaRepositorio.SelectGradeAulaAluno(IdEmpresa,IdCliente, IdDiaSemana);
            }
            catch (Exception ex)
            {
                // Logar Exceção Para Corrigir Posteriormente
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Same shape as the student view, returning the school-level rows for a client and
        /// weekday.
        /// </summary>
        public Retorno<List<GradeAulaEscolaDTO>> SelectGradeAulaEscola(int IdUsuario, int IdEmpresa, int IdCliente, int IdDiaSemana)
        {
            Retorno<List<GradeAulaEscolaDTO>> retorno = new Retorno<List<GradeAulaEscolaDTO>> { };

            try
            {
                retorno.Data = _gradeAulaRepositorio.SelectGradeAulaEscola(IdEmpresa, IdCliente, IdDiaSemana);
            }
            catch (Exception ex)
            {
                // Logar Exceção Para Corrigir Posteriormente
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Same shape again, returning the teacher rows for a client and weekday.
        /// </summary>
        public Retorno<List<GradeAulaProfessorDTO>> SelectGradeAulaProfessor(int IdUsuario, int IdEmpresa, int IdCliente, int IdDiaSemana)
        {
            Retorno<List<GradeAulaProfessorDTO>> retorno = new Retorno<List<GradeAulaProfessorDTO>> { };

            try
            {
                retorno.Data = _gradeAulaRepositorio.SelectGradeAulaProfessor(IdEmpresa, IdCliente, IdDiaSemana);
            }
            catch (Exception ex)
            {
                // Logar Exceção Para Corrigir Posteriormente
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        #region GradeAulaTurma
            /// <summary>
            /// Only toggles the link's active state; unlike AtivarDesativar, no agenda step
            /// follows.
            /// </summary>
            public Retorno AtivarDesativarGradeAulaTurma(int Id, int IdUsuario, int IdEmpresa)
            {
                Retorno retorno = new Retorno { };
                try
                {
                    _gradeAulaTurmaRepositorio.AtivarDesativar(Id);
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
                }
                catch (Exception ex)
                {
                    // Logar Exceção Para Corrigir Posteriormente
                    new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
                }
                return retorno;
            }

            /// <summary>
            /// Lists the turma links of one schedule entry, passed through DynamicMap into the same
            /// DTO type.
            /// </summary>
            public Retorno<List<GradeAulaTurmaDTO>> SelectGradeAulaTurma(int IdUsuario, int IdEmpresa, int IdGradeAula)
            {
                Retorno<List<GradeAulaTurmaDTO>> retorno = new Retorno<List<GradeAulaTurmaDTO>>();
                try
                {
                    List<GradeAulaTurmaDTO> GradeAulaTurmaDTO = _gradeAulaTurmaRepositorio.SelectGradeAulaTurma(IdGradeAula);
                    retorno.Data = Mapper.DynamicMap<List<GradeAulaTurmaDTO>>(GradeAulaTurmaDTO);
                }
                catch (Exception ex)
                {
                    // Logar Exceção Para Corrigir Posteriormente
                    new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
                }
                return retorno;
            }

            /// <summary>
            /// Opens its own Context, separate from the one in InsertUpdateGradeAulaTurma. All rows
            /// with the same grade and turma are loaded before the record being edited is excluded.
            /// </summary>
            private bool ValidaDuplicidadeGradeAulaTurma(int IdGradeAula, int IdTurma, int id)
            {
                bool retorno = false;
                using (var context = new Context())
                {
                    var lista = context.GradeAulaTurmas.Where(f => f.IdGradeAula == IdGradeAula && f.IdTurma == IdTurma).ToList();
                    // A non-zero id means an edit, so the row may match itself. Example: editing
                    // link 7 for grade 3 and turma 5 loads [7], filters to [], and returns false.
                    // A new link (id 0) for the same pair keeps [7] and returns true.
                    if (id != 0)
                    {
                        lista = lista.Where(w => w.Id != id).ToList();
                    }

                    if (lista.Count() > 0)
                    {
                        retorno = true;
                    }
                }

                return retorno;
            }

            /// <summary>
            /// The duplicate check runs before any write. Every message is translated with user and
            /// company 0, because the DTO's fields are not used for translation here.
            /// </summary>
            public Retorno InsertUpdateGradeAulaTurma(GradeAulaTurmaDTO gradeAulaTurma)
            {
                Retorno retorno = new Retorno { };

                try
                {
                    using (var context = new Context())
                    {
                        // Loaded before the duplicate test, so a duplicate request still costs
                        // this query.
                        GradeAulaTurma parametrosGradeAulaTurma = context.GradeAulaTurmas.FirstOrDefault(x => x.Id == gradeAulaTurma.Id);
                        if (ValidaDuplicidadeGradeAulaTurma(gradeAulaTurma.IdGradeAula, gradeAulaTurma.IdTurma, gradeAulaTurma.Id))
                        {
                            // A duplicate returns Sucesso true, so callers have to inspect
                            // Mensagem ("txtRegistroDuplicado") to tell it apart from a real save.
                            retorno.Sucesso = true;
                            retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroDuplicado");
                            return retorno;
                        }


                        // For a positive Id the row loaded above is modified and saved in this
                        // method's own context, and it must exist.
                        if (gradeAulaTurma.Id > 0)
                        {
                            parametrosGradeAulaTurma.Id = gradeAulaTurma.Id;
                            parametrosGradeAulaTurma.IdGradeAula = gradeAulaTurma.IdGradeAula;
                            parametrosGradeAulaTurma.IdTurma = gradeAulaTurma.IdTurma;
                            parametrosGradeAulaTurma.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                            context.SaveChanges();
                            retorno.Sucesso = true;
                            retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                        }
                        else
                        {
                            // New links are saved through the repository rather than the context
                            // opened above; Data then carries the new Id.
                            GradeAulaTurma gradeAulaTurmaSave = _gradeAulaTurmaRepositorio.Save(InsertEntidadeGradeAulaTurma(gradeAulaTurma));
                            retorno.Data = gradeAulaTurmaSave.Id;
                            retorno.Sucesso = true;
                            retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                        }
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
                }

                return retorno;
            }

            /// <summary>
            /// Builds an unsaved link holding only the grade and turma ids, marked active and
            /// stamped with the local inclusion time.
            /// </summary>
            private GradeAulaTurma InsertEntidadeGradeAulaTurma(GradeAulaTurmaDTO gradeAulaTurma)
            {
                GradeAulaTurma parametrosGradeAulaTurma = new GradeAulaTurma
                {
                    IdGradeAula = gradeAulaTurma.IdGradeAula,
                    IdTurma = gradeAulaTurma.IdTurma
                };
                parametrosGradeAulaTurma.Ativo = true;
                parametrosGradeAulaTurma.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                return parametrosGradeAulaTurma;
            }
        #endregion
    }
}
