/*
 * Service operations for employees, their working hours and documents, schools, their working
 * hours and app status, client documents and the students in a class. Most methods follow one
 * wrapper pattern. Each calls a business or process class, copies Data on success, and copies
 * Sucesso and Mensagem on failure. On an exception it returns the "txtOcorreuErro" term from
 * DicionarioRepositorio for the given user and company. The two working-hours savers differ: they
 * open a Context, ask GuidBusiness whether the requested slot clashes with existing ones, then
 * either insert one row per weekday or update one row through that same Context. Several methods
 * receive IdEmpresa only to feed the error-message lookup.
 */
using MibeTec.Clientes;
using MibeTec.Global;
using MibeTec.Sports;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.Escolas;
using QualeMex.Sports;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Data;

namespace BririRex.Web.Sports
{
    public partial class ServiceWebSports : IServiceWebSports
    {
        #region FUNCIONARIO
        /// <summary>
        /// Finds an employee by CPF. Only CPF and IdUsuario reach FuncionarioBusiness; IdEmpresa is
        /// used only for the error term. On success only Data is copied, so Sucesso keeps the value
        /// a new Retorno starts with.
        /// </summary>
        public Retorno<FuncionarioDTO> SelectFuncionarioPorCPF(string CPF, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno<FuncionarioDTO>();

            try
            {
                Retorno<FuncionarioDTO> retornoWS = new FuncionarioBusiness().SelectFuncionarioPorCPF(CPF, IdUsuario);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }

        /// <summary>
        /// Toggles the active state of the user whose id is IdUsuario, through UsuarioBusiness. The
        /// same id, together with IdEmpresa, is used for the error-term lookup. On success only
        /// Data is copied, so any business message is dropped.
        /// </summary>
        public Retorno AtivarDesativarFuncionario(int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno();
            try
            {
                Retorno retornoWS = new UsuarioBusiness().AtivarDesativarUsuario(IdUsuario);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;

        }

        /// <summary>
        /// Gets employee autocomplete data as one string from FuncionarioBusiness, which receives
        /// the user, company and client ids. The string is passed through exactly as returned.
        /// </summary>
        public Retorno<string> SelectFuncionarioAutoComplete(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            var _retorno = new Retorno<string>();

            try
            {
                Retorno<string> retornoWS = new FuncionarioBusiness().SelectFuncionarioAutoComplete(IdUsuario, IdEmpresa, IdCliente);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }

        /// <summary>
        /// Runs the insert/update process for an employee but never passes on the process's own
        /// message. Success is reported with the "txtRegistroCadastrado" term and failure with
        /// "txtOcorreuErro", both looked up for the DTO's company with user 0. Data is not copied
        /// in either case.
        /// </summary>
        public Retorno InsertFuncionario(FuncionarioDTO Funcionario)
        {
            Retorno _retorno = new Retorno();
            try
            {
                Retorno retornoWS = new ProcessoInsertUpdateFuncionario(Funcionario).Processar();

                if (retornoWS.Sucesso)
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Funcionario.IdEmpresa, "txtRegistroCadastrado");
                }
                else
                {
                    _retorno.Sucesso = false;
                    _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Funcionario.IdEmpresa, "txtOcorreuErro");
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                // Reads Funcionario.IdEmpresa, so a null argument throws again inside the catch
                // and leaves the method.
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Funcionario.IdEmpresa, "txtOcorreuErro");
            }
            return _retorno;
        }
        #endregion

        #region FUNCIONARIO CARGA HORARIA

        /// <summary>
        /// Loads one employee working-hours row by its id. Only Id and IdUsuario reach
        /// FuncionarioBusiness.
        /// </summary>
        public Retorno<UsuarioCargaHorariaDTO> SelectFuncionarioCargaHorariaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno<UsuarioCargaHorariaDTO>();

            try
            {
                Retorno<UsuarioCargaHorariaDTO> retornoWS = new FuncionarioBusiness().SelectFuncionarioCargaHorariaPorId(Id, IdUsuario);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }

        /// <summary>
        /// Lists the working-hours rows for the user given by Id, passing IdUsuario as the second
        /// argument. IdEmpresa affects only the error text.
        /// </summary>
        public Retorno<List<UsuarioCargaHorariaDTO>> SelectFuncionarioCargaHorariaPorUsuario(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno<List<UsuarioCargaHorariaDTO>>();

            try
            {
                Retorno<List<UsuarioCargaHorariaDTO>> retornoWS = new FuncionarioBusiness().SelectFuncionarioCargaHorariaPorUsuario(Id, IdUsuario);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }


        /// <summary>
        /// Saves an employee's working hours. GuidBusiness first checks the row id, user, weekdays
        /// and start and end times for a clash. A clash ends the call with the message that came
        /// back with the check. With Id 0, one row is inserted per weekday; any other Id updates a
        /// single row. All writes go through the Context opened here.
        /// </summary>
        public Retorno InsertUpdateUsuarioCargaHoraria(UsuarioCargaHorariaDTO usuarioCargaHoraria)
        {
            Retorno retorno = new Retorno();

            // The Context is passed to every UsuarioCargaHorariaBusiness call, so the inserts for
            // several weekdays share it. It is disposed at the end of the using block on every
            // path, including the error path.
            using (Context dc = new Context())
            {
                try
                {

                    Retorno<DataSet> _retorno = new GuidBusiness().ExisteCargaHorariaUsuario(usuarioCargaHoraria.Id, usuarioCargaHoraria.Idusuario, usuarioCargaHoraria.IdDiaSemana, usuarioCargaHoraria.HoraInicio, usuarioCargaHoraria.HoraTermino);

                    // The check returns a DataSet whose first table's first row holds a "Retorno"
                    // flag (true means a clash) and a "Mensagem" text. A null Data or an empty
                    // table throws here and is reported by the catch as the generic error.
                    if (Convert.ToBoolean(_retorno.Data.Tables[0].Rows[0]["Retorno"]))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = _retorno.Data.Tables[0].Rows[0]["Mensagem"].ToString();
                    }
                    else if (usuarioCargaHoraria.Id == 0)
                    {
                        // For example, IdDiaSemana {1, 3, 5} with the same start and end times
                        // produces three rows, one per day, each with the same user and times.
                        // Each pass overwrites retorno, so the caller gets the outcome of the last
                        // day only. An empty array skips the loop and returns retorno as newly
                        // created.
                        for (int i = 0; i < usuarioCargaHoraria.IdDiaSemana.Length; i++)
                        {
                            UsuarioCargaHorariaDTO dtoIns = new UsuarioCargaHorariaDTO();
                            dtoIns.DiaSemana = usuarioCargaHoraria.IdDiaSemana[i];
                            dtoIns.Idusuario = usuarioCargaHoraria.Idusuario;
                            dtoIns.HoraInicio = usuarioCargaHoraria.HoraInicio;
                            dtoIns.HoraTermino = usuarioCargaHoraria.HoraTermino;
                            Retorno<int> _retorno2 = new UsuarioCargaHorariaBusiness().InsertUpdateUsuarioCargaHoraria(dc, dtoIns);
                            if (_retorno2.Sucesso)
                            {
                                retorno.Data = _retorno2.Data;
                                retorno.Sucesso = _retorno2.Sucesso;
                                retorno.Mensagem = _retorno2.Mensagem;
                            }
                            else
                            {
                                retorno.Sucesso = _retorno2.Sucesso;
                                retorno.Mensagem = _retorno2.Mensagem;
                            }
                        }
                    }
                    else
                    {
                        // The update DTO copies only Id, user and times from the request.
                        // DiaSemana is not set, so one existing row is changed.
                        UsuarioCargaHorariaDTO dtoUpd = new UsuarioCargaHorariaDTO();
                        dtoUpd.Id = usuarioCargaHoraria.Id;
                        dtoUpd.Idusuario = usuarioCargaHoraria.Idusuario;
                        dtoUpd.HoraInicio = usuarioCargaHoraria.HoraInicio;
                        dtoUpd.HoraTermino = usuarioCargaHoraria.HoraTermino;
                        Retorno<int> _retorno2 = new UsuarioCargaHorariaBusiness().InsertUpdateUsuarioCargaHoraria(dc, dtoUpd);
                        if (_retorno2.Sucesso)
                        {
                            retorno.Data = _retorno2.Data;
                            retorno.Sucesso = _retorno2.Sucesso;
                            retorno.Mensagem = _retorno2.Mensagem;
                        }
                        else
                        {
                            retorno.Sucesso = _retorno2.Sucesso;
                            retorno.Mensagem = _retorno2.Mensagem;
                        }

                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    // The error term is looked up for the request's Idusuario with company 0.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(usuarioCargaHoraria.Idusuario, 0, "txtOcorreuErro");
                }
            }

            return retorno;

        }

        /// <summary>
        /// Toggles the active state of one working-hours row by Id. On success Data and the
        /// business message are copied, while Sucesso keeps the value a new Retorno starts with.
        /// </summary>
        public Retorno AtivarDesativarCargaHoraria(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno();
            try
            {
                Retorno retornoWS = new UsuarioCargaHorariaBusiness().AtivarDesativar(Id);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;

        }

        #endregion

        #region FUNCIONARIO DOCUMENTO
        /// <summary>
        /// Lists an employee's documents. All three ids reach DocumentoBusiness, and the list is
        /// passed through on success.
        /// </summary>
        public Retorno<List<FuncionarioDocumentoDTO>> SelectDocumentoFuncionario(int IdFuncionario, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno<List<FuncionarioDocumentoDTO>>();

            try
            {
                Retorno<List<FuncionarioDocumentoDTO>> retornoWS = new DocumentoBusiness().SelectDocumentoFuncionario(IdFuncionario, IdUsuario, IdEmpresa);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }

        /// <summary>
        /// Toggles one employee document by Id, forwarding user and company to the business layer.
        /// On success the business message is kept alongside Data.
        /// </summary>
        public Retorno AtivarDesativarFuncionarioDocumento(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno();

            try
            {
                Retorno retornoWS = new DocumentoBusiness().AtivarDesativarFuncionarioDoc(Id, IdUsuario, IdEmpresa);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;

        }

        /// <summary>
        /// Runs the employee-document process and, on success, passes through its Data, Sucesso and
        /// Mensagem. The exception message is looked up with user and company 0 because only the
        /// DTO is received.
        /// </summary>
        public Retorno InsertUpdateFuncionarioDocumento(FuncionarioDocumentoDTO FuncionarioDocumento)
        {
            Retorno _retorno = new Retorno();

            try
            {
                Retorno retornoWS = new ProcessoFuncionarioDocumento(FuncionarioDocumento).Processar();

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return _retorno;

        }
        #endregion

        #region ESCOLA
        /// <summary>
        /// Searches schools for a company, optionally narrowed by the client ids and the CampoBusca
        /// text. Both are forwarded unchanged to EscolaBusiness.
        /// </summary>
        public Retorno<List<EscolaDTO>> SelectEscola(int IdUsuario, int IdEmpresa, int[] IdCliente, string CampoBusca)
        {
            var _retorno = new Retorno<List<EscolaDTO>>();

            try
            {
                Retorno<List<EscolaDTO>> retornoWS = new EscolaBusiness().SelectEscola(IdUsuario, IdEmpresa, IdCliente, CampoBusca);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;

        }

        /// <summary>
        /// Loads one school by id for the given user and company.
        /// </summary>
        public Retorno<EscolaDTO> SelectEscolaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno<EscolaDTO>();

            try
            {
                Retorno<EscolaDTO> retornoWS = new EscolaBusiness().SelectEscolaPorId(Id, IdUsuario, IdEmpresa);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }

        /// <summary>
        /// Toggles a school's active state. On success Data and the message are copied, and Sucesso
        /// keeps the value a new Retorno starts with.
        /// </summary>
        public Retorno AtivarDesativarEscola(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno();
            try
            {
                Retorno retornoWS = new EscolaBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }

        /// <summary>
        /// Reports the same way as InsertFuncionario. The school process result is reduced to the
        /// "txtRegistroCadastrado" or "txtOcorreuErro" term for the DTO's company, without Data.
        /// </summary>
        public Retorno InsertEscola(EscolaDTO Escola)
        {
            Retorno _retorno = new Retorno();
            try
            {
                Retorno retornoWS = new ProcessoInsertUpdateEscola(Escola).Processar();

                if (retornoWS.Sucesso)
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Escola.IdEmpresa, "txtRegistroCadastrado");
                }
                else
                {
                    _retorno.Sucesso = false;
                    _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Escola.IdEmpresa, "txtOcorreuErro");
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                // Reads Escola.IdEmpresa, so a null argument throws again inside the catch and
                // leaves the method.
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Escola.IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }

        /// <summary>
        /// Runs the same kind of search as SelectEscola but returns image entries. It also passes
        /// the class field caminhoImagemQuadra to EscolaBusiness.
        /// </summary>
        public Retorno<List<EscolaImagemDTO>> SelectEscolaImagens(int IdUsuario, int IdEmpresa, int[] IdCliente, string CampoBusca)
        {
            var _retorno = new Retorno<List<EscolaImagemDTO>>();

            try
            {
                Retorno<List<EscolaImagemDTO>> retornoWS = new EscolaBusiness().SelectEscolaImagens(IdUsuario, IdEmpresa, IdCliente, CampoBusca, caminhoImagemQuadra);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }

        #endregion

        #region ESCOLA CARGA HORARIA

        /// <summary>
        /// Loads one school working-hours row by its id for the given user and company.
        /// </summary>
        public Retorno<EscolaCargaHorariaDTO> SelectEscolaCargaHorariaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno<EscolaCargaHorariaDTO>();

            try
            {
                Retorno<EscolaCargaHorariaDTO> retornoWS = new EscolaBusiness().SelectEscolaCargaHorariaPorId(Id, IdUsuario, IdEmpresa);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }

        /// <summary>
        /// Lists the working-hours rows for the school given by Id.
        /// </summary>
        public Retorno<List<EscolaCargaHorariaDTO>> SelectEscolaCargaHorariaPorEscola(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno<List<EscolaCargaHorariaDTO>>();

            try
            {
                Retorno<List<EscolaCargaHorariaDTO>> retornoWS = new EscolaBusiness().SelectEscolaCargaHorariaPorEscola(Id, IdUsuario, IdEmpresa);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }


        /// <summary>
        /// Mirrors InsertUpdateUsuarioCargaHoraria for schools.
        /// GuidBusiness.ExisteCargaHorariaEscola checks the row id, client, weekdays and times for
        /// a clash. Then Id 0 inserts one row per weekday through the shared Context, and any other
        /// Id takes the update branch.
        /// </summary>
        public Retorno InsertUpdateEscolaCargaHoraria(EscolaCargaHorariaDTO escolaCargaHoraria)
        {
            Retorno retorno = new Retorno();

            using (Context dc = new Context())
            {
                try
                {

                    Retorno<DataSet> _retorno = new GuidBusiness().ExisteCargaHorariaEscola(escolaCargaHoraria.Id, escolaCargaHoraria.IdCliente, escolaCargaHoraria.IdDiaSemana, escolaCargaHoraria.HoraInicio, escolaCargaHoraria.HoraTermino);

                    // Follows the same DataSet contract as the employee check: row 0 of table 0
                    // holds "Retorno" and "Mensagem". A true "Retorno" stops the save with that
                    // message, and a missing row throws into the catch.
                    if (Convert.ToBoolean(_retorno.Data.Tables[0].Rows[0]["Retorno"]))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = _retorno.Data.Tables[0].Rows[0]["Mensagem"].ToString();
                    }
                    else if (escolaCargaHoraria.Id == 0)
                    {
                        // Each weekday in IdDiaSemana becomes its own row with the shared client
                        // and times. retorno ends up holding the last pass's outcome, and an empty
                        // array leaves it as newly created.
                        for (int i = 0; i < escolaCargaHoraria.IdDiaSemana.Length; i++)
                        {
                            EscolaCargaHorariaDTO dtoIns = new EscolaCargaHorariaDTO();
                            dtoIns.DiaSemana = escolaCargaHoraria.IdDiaSemana[i];
                            dtoIns.IdCliente = escolaCargaHoraria.IdCliente;
                            dtoIns.HoraInicio = escolaCargaHoraria.HoraInicio;
                            dtoIns.HoraTermino = escolaCargaHoraria.HoraTermino;
                            Retorno<int> _retorno2 = new EscolaCargaHorariaBusiness().InsertUpdateEscolaCargaHoraria(dc, dtoIns);
                            if (_retorno2.Sucesso)
                            {
                                retorno.Data = _retorno2.Data;
                                retorno.Sucesso = _retorno2.Sucesso;
                                retorno.Mensagem = _retorno2.Mensagem;
                            }
                            else
                            {
                                retorno.Sucesso = _retorno2.Sucesso;
                                retorno.Mensagem = _retorno2.Mensagem;
                            }
                        }
                    }
                    else
                    {
                        EscolaCargaHorariaDTO dtoUpd = new EscolaCargaHorariaDTO();
                        dtoUpd.Id = escolaCargaHoraria.Id;
                        dtoUpd.IdCliente = escolaCargaHoraria.IdCliente;
                        dtoUpd.HoraInicio = escolaCargaHoraria.HoraInicio;
                        dtoUpd.HoraTermino = escolaCargaHoraria.HoraTermino;
                        Retorno<int> _retorno2 = new EscolaCargaHorariaBusiness().InsertUpdateEscolaCargaHoraria(dc, escolaCargaHoraria);
                        if (_retorno2.Sucesso)
                        {
                            retorno.Data = _retorno2.Data;
                            retorno.Sucesso = _retorno2.Sucesso;
                            retorno.Mensagem = _retorno2.Mensagem;
                        }
                        else
                        {
                            retorno.Sucesso = _retorno2.Sucesso;
                            retorno.Mensagem = _retorno2.Mensagem;
                        }

                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    // The error term is looked up with user and company 0.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
                }
            }

            return retorno;

        }

        /// <summary>
        /// Sets or updates the app status of the school given by Id through
        /// EscolaStatusAppBusiness. Its integer Data is copied into the untyped Retorno together
        /// with the message.
        /// </summary>
        public Retorno InsertUpdateEscolaStatusApp(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno();

            try
            {
                Retorno<int> retornoWS = new EscolaStatusAppBusiness().InsertUpdateEscolaStatusApp(Id);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;

        }

        /// <summary>
        /// Toggles one school working-hours row, forwarding user and company to the business layer.
        /// On success the business message is kept.
        /// </summary>
        public Retorno AtivarDesativarEscolaCargaHoraria(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno();

            try
            {
                Retorno retornoWS = new EscolaCargaHorariaBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;

        }

        #endregion

        #region CLIENTE Documento

        /// <summary>
        /// Lists a client's documents. Only IdCliente and IdUsuario reach ClienteDocumentoBusiness.
        /// </summary>
        public Retorno<List<ClienteDocumentoDTO>> SelectClienteDocumento(int IdCliente, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno<List<ClienteDocumentoDTO>>();

            try
            {
                Retorno<List<ClienteDocumentoDTO>> retornoWS = new ClienteDocumentoBusiness().SelectClienteDocumento(IdCliente, IdUsuario);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;

        }

        /// <summary>
        /// Toggles a client document by Id alone. User and company are used only for the error-term
        /// lookup.
        /// </summary>
        public Retorno AtivarDesativarClienteDocumento(int Id, int IdUsuario, int IdEmpresa)
        {
            var _retorno = new Retorno();
            try
            {
                Retorno retornoWS = new ClienteDocumentoBusiness().AtivarDesativar(Id);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }

        /// <summary>
        /// Runs the client-document process and, on success, passes through Data, Sucesso and
        /// Mensagem. An exception is reported with the term looked up for user and company 0.
        /// </summary>
        public Retorno InsertUpdateClienteDocumento(ClienteDocumentoDTO ClienteDocumento)
        {
            Retorno _retorno = new Retorno();

            try
            {
                Retorno retornoWS = new ProcessoClienteDocumento(ClienteDocumento).Processar();

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return _retorno;

        }
        #endregion

        #region USUARIO
        /// <summary>
        /// Lists the students enrolled in class IdTurma. IdEmpresa does not reach
        /// AlunoTurmaBusiness and only feeds the error-term lookup.
        /// </summary>
        public Retorno<List<AlunoTurmaDTO>> SelectAlunoTurmaPorTurma(int IdUsuario, int IdEmpresa, int IdTurma)
        {
            var _retorno = new Retorno<List<AlunoTurmaDTO>>();

            try
            {
                Retorno<List<AlunoTurmaDTO>> retornoWS = new AlunoTurmaBusiness().SelectAlunoTurmaPorTurma(IdUsuario, IdTurma);

                if (retornoWS.Sucesso)
                {
                    _retorno.Data = retornoWS.Data;
                }
                else
                {
                    _retorno.Sucesso = retornoWS.Sucesso;
                    _retorno.Mensagem = retornoWS.Mensagem;
                }

            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return _retorno;
        }
        #endregion

    }
}
