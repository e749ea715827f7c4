/*
 * Forwards each service call to one method on a business-layer object created just for that call,
 * and maps the outcome into a fresh Retorno that is always the value returned. Select wrappers
 * copy Data on success and Sucesso with Mensagem on failure; toggle wrappers also copy Mensagem on
 * success; most insert/update wrappers copy all three fields. InsertUpdateGradeAula and
 * ExcluirAgendaSports instead replace the business message with a translated term. Every method
 * catches any exception and reports the translated "txtOcorreuErro" term, taking the user and
 * company for the lookup from its parameters, from the DTO, or as 0. The only member state read
 * across calls is caminhoImagem, used by SelectFuncionario and SelectFuncionarioPorId, and
 * SelectHoraTermino is the one method that reads a DataSet itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MibeTec.Base;
using MibeTec.Sports;
using QualeMex.Sports;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Sports;
using QualeMex.Global;
using MibeTec.Global;
using BelreVik.Global;
using System.Drawing.Imaging;

namespace BririRex.Web.Sports
{
    public partial class ServiceWebSports : IServiceWebSports
    {
        #region Global 
        /// <summary>
        /// Every service method follows this shape. It calls the business layer, copies Data only
        /// on success, and copies Sucesso and Mensagem on failure. Any exception is turned into the
        /// translated "txtOcorreuErro" term, so callers never see exception details.
        /// </summary>
        public Retorno ValidaAgendaSports(int Id, int IdUsuario, int IdEmpresa)
        {
            // The result object is built before the try so the catch can fill the same instance;
            // the caller always gets this object and never the business layer's own Retorno.
            Retorno retorno = new Retorno();
            try
            {
                // A GradeAulaBusiness is created for this call only and is not kept in a field, so
                // this wrapper holds no state of its own between requests.
                Retorno retornoSelect = new GradeAulaBusiness().ValidaAgendaSports(Id, IdUsuario, IdEmpresa);
                // On success only Data is copied, so Sucesso and Mensagem keep whatever value a
                // new Retorno starts with.
                if (retornoSelect.Sucesso)
                {
                    // Mensagem from the business layer is dropped on this branch, so any text sent
                    // with a successful validation never reaches the caller.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    // This branch runs only when the business Sucesso is false, so the copy always
                    // sets false here.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The translation lookup runs inside the catch; if it throws in turn, that second
                // exception leaves the method uncaught.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }
            // Every path ends here, so callers receive a non-null Retorno whether the business
            // call succeeded, failed or threw.
            return retorno;
        }

        #endregion Global

        #region Grade Aula

        #region Select

        /// <summary>
        /// Wraps the business call for a client's calendar view of class timetables and returns the
        /// list unchanged on success.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GradeAulaCalendarioDTO>> SelectGradeAulaCalendario(int IdCliente, int IdUsuario, int IdEmpresa)
        {
            // Data is assigned only on the success branch below, so after a failure or an
            // exception the caller must test Sucesso rather than rely on Data.
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GradeAulaCalendarioDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GradeAulaCalendarioDTO>>();

            try
            {
                // The three ids are forwarded in the order they arrive: client, then user, then
                // company.
                ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GradeAulaCalendarioDTO>> retornoSelect = new GradeAulaBusiness().SelectGradeAulaCalendario(IdCliente, IdUsuario, IdEmpresa);
                if (retornoSelect.Sucesso)
                {
                    // Nothing is filtered or reordered here; the list reaches the caller exactly
                    // as the business layer built it.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    // The business message is passed on as is; only the exception path goes
                    // through the translation dictionary.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // IdCliente plays no part in the error text; only the user and company ids are
                // given to the lookup.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }

        /// <summary>
        /// Returns the GradeAulaFixaDTO list for a client, using the same client, user, company
        /// parameter order and the same result mapping as the calendar select.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaFixaDTO>> SelectGradeAulaFixa(int IdCliente, int IdUsuario, int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaFixaDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaFixaDTO>>();

            try
            {
                Retorno<List<GradeAulaFixaDTO>> retornoSelect = new GradeAulaBusiness().SelectGradeAulaFixa(IdCliente, IdUsuario, IdEmpresa);

                if (retornoSelect.Sucesso)
                {
                    // Only Data crosses over on success, so a business message attached to a
                    // successful select is discarded.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }
            return retorno;
        }

        /// <summary>
        /// Parameter order differs from SelectGradeAulaCalendario and SelectGradeAulaFixa: the user
        /// and company ids come first and the client id third. Callers must match this order,
        /// because all four are plain ints and a swap still compiles.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaAlunoDTO>> SelectGradeAulaAluno(int IdUsuario, int IdEmpresa, int IdCliente, int IdDiaSemana)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaAlunoDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaAlunoDTO>>();

            try
            {
                // IdDiaSemana is a single weekday id here, unlike the array taken by
                // SelectHoraTermino, and no range check happens before the call.
                Retorno<List<GradeAulaAlunoDTO>> retornoSelect = new GradeAulaBusiness().SelectGradeAulaAluno(IdUsuario, IdEmpresa, IdCliente, IdDiaSemana);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    // Copying both fields keeps the business failure text intact for the caller to
                    // show.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }

        /// <summary>
        /// Shares SelectGradeAulaAluno's signature and flow, differing only in the business method
        /// called and the GradeAulaEscolaDTO element type.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaEscolaDTO>> SelectGradeAulaEscola(int IdUsuario, int IdEmpresa, int IdCliente, int IdDiaSemana)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaEscolaDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaEscolaDTO>>();

            try
            {
                // Ids are forwarded in the order user, company, client, weekday, matching this
                // method's own parameters.
                Retorno<List<GradeAulaEscolaDTO>> retornoSelect = new GradeAulaBusiness().SelectGradeAulaEscola(IdUsuario, IdEmpresa, IdCliente, IdDiaSemana);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }

        /// <summary>
        /// Third of the per-weekday selects with the user, company, client, weekday order; it
        /// returns GradeAulaProfessorDTO items.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaProfessorDTO>> SelectGradeAulaProfessor(int IdUsuario, int IdEmpresa, int IdCliente, int IdDiaSemana)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaProfessorDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Sports.GradeAulaProfessorDTO>>();

            try
            {
                Retorno<List<GradeAulaProfessorDTO>> retornoSelect = new GradeAulaBusiness().SelectGradeAulaProfessor(IdUsuario, IdEmpresa, IdCliente, IdDiaSemana);
                if (retornoSelect.Sucesso)
                {
                    // The business list is handed over directly, so an empty list still counts as
                    // success.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }

        #endregion

        #region Update

        /// <summary>
        /// The same call both activates and deactivates, so a repeated request flips the record
        /// back. On success the business message is passed through as well as Data.
        /// </summary>
        public ZenraVel.Retornos.Retorno AtivarDesativarGradeAula(int Id, int IdUsuario, int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                // The toggle result is named retornoSelect like the selects, but it carries the
                // outcome of a state change.
                Retorno retornoSelect = new GradeAulaBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (retornoSelect.Sucesso)
                {
                    // Only Data and Mensagem are copied here, so the Sucesso returned on this
                    // branch is whatever retorno was constructed with.
                    retorno.Data = retornoSelect.Data;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
                else
                {
                    // A failed toggle reports the business message, not the translated error term
                    // used for exceptions.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion

        #region Insert

        #region Cadastro

        /// <summary>
        /// The business process's own message is never passed on. Success always reports
        /// "txtRegistroCadastrado", and any failure reports "txtOcorreuErro", whether it was a
        /// false result or an exception.
        /// </summary>
        public ZenraVel.Retornos.Retorno InsertUpdateGradeAula(QualeMex.Sports.GradeAulaCadastroDTO gradeAula)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                // Insert or update is decided inside ProcessoInsertUpdateGradeAula from the DTO.
                // This method only maps its result to a translated term.
                ZenraVel.Retornos.Retorno retornoSelect = new MibeTec.Sports.ProcessoInsertUpdateGradeAula(gradeAula).Processar();
                if (retornoSelect.Sucesso)
                {
                    // Sucesso is copied explicitly, so the returned flag is the business value,
                    // true on this branch, rather than the starting value of a new Retorno.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    // User and company for the translation come from the DTO, because this method
                    // has no separate id parameters.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                        gradeAula.IdUsuario,
                        gradeAula.IdEmpresa,
                        "txtRegistroCadastrado"
                        );
                }
                else
                {
                    // A false business result and an exception give the caller identical output,
                    // so the reason a save did not succeed is not visible at this layer.
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                        gradeAula.IdUsuario,
                        gradeAula.IdEmpresa,
                        "txtOcorreuErro"
                        );
                }
            }
            catch (Exception)
            {
                // gradeAula must be non-null: the try and this catch both read its IdUsuario and
                // IdEmpresa.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    gradeAula.IdUsuario,
                    gradeAula.IdEmpresa,
                    "txtOcorreuErro"
                    );
            }
            return retorno;
        }

        #endregion
        #endregion

        #region Combos
        /// <summary>
        /// Lists the weekday choices; only the user and company ids reach the business layer, so
        /// the result does not depend on any client.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<DiasSemanaDTO>> SelectComboDiasSemana(int IdUsuario, int IdEmpresa)
        {
            // Declared with the short List name while the signature spells
            // System.Collections.Generic.List; both name the same type.
            ZenraVel.Retornos.Retorno<List<DiasSemanaDTO>> retorno = new ZenraVel.Retornos.Retorno<List<DiasSemanaDTO>>();

            try
            {
                Retorno<List<DiasSemanaDTO>> retornoSelect = new GradeAulaBusiness().SelectComboDiasSemana(IdUsuario, IdEmpresa);
                if (retornoSelect.Sucesso)
                {
                    // The weekday list is returned as built; no ordering or filtering happens in
                    // this wrapper.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }

        /// <summary>
        /// HoraInicio and HoraTermino are passed through as strings. The business layer returns a
        /// DataSet rather than a typed result, and its first row carries both the check outcome and
        /// the text to show.
        /// </summary>
        public Retorno<string> SelectHoraTermino(int IdUsuario, int IdEmpresa, int[] IdDiaSemana, int IdCliente, int IdCategoriaTurma, int IdQuadra, int IdTurma, string HoraInicio, string HoraTermino)
        {
            // Data is a plain string that holds the end time text on success; no other column from
            // the row reaches the caller.
            Retorno<String> retorno = new Retorno<String>();

            try
            {
                // IdDiaSemana is an array, so one call checks several weekdays at once.
                Retorno<DataSet> retornoSelect = new GradeAulaBusiness().SelectHoraTermino(IdUsuario, IdEmpresa, IdDiaSemana, IdCliente, IdCategoriaTurma, IdQuadra, IdTurma, HoraInicio,HoraTermino);
                // Reached only when the business call succeeded; a failed call returns its own
                // message without the DataSet being read. Convert.ToBoolean on the Retorno column
                // accepts a bool, a number (0 gives false, any other value true) or the strings
                // "true"/"false" in any case, while a DBNull throws InvalidCastException, which
                // the catch maps to the generic error.
                if (retornoSelect.Sucesso)
                {
                    // Reads only row 0 of table 0. An empty result set throws here, and the catch
                    // below turns it into the generic error term.
                    if (!Convert.ToBoolean(retornoSelect.Data.Tables[0].Rows[0]["Retorno"]))
                    {
                        // When the "Retorno" column is false, the "HoraTermino" column holds the
                        // text to show instead of a time. That text goes into Mensagem and Data
                        // stays unset.
                        retorno.Sucesso = false;
                        // Example: a first row with Retorno false and some text in HoraTermino
                        // gives Sucesso false with that text as Mensagem; a row with Retorno true
                        // and HoraTermino "10:30" gives Data "10:30" and leaves Sucesso as
                        // constructed.
                        retorno.Mensagem = retornoSelect.Data.Tables[0].Rows[0]["HoraTermino"].ToString();
                    }
                    else
                    {
                        // When the check passes, the same column holds the end time, which is
                        // returned as Data.
                        retorno.Data = retornoSelect.Data.Tables[0].Rows[0]["HoraTermino"].ToString();
                    }
                }
                else
                {
                    // Here no DataSet is inspected; the business flag and message are passed
                    // through directly.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // A table with no rows, a missing column or a value Convert.ToBoolean rejects all
                // throw inside the try and end here with the same translated term as any business
                // exception.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro" );
            }

            return retorno;
        }

        #endregion

        #endregion

        #region Agenda Sports

        #region Select
        /// <summary>
        /// IdEmpresa is not passed to the business layer. It is used only to translate the error
        /// message.
        /// </summary>
        public Retorno<AgendaSportsDTO> SelectAgendaSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<AgendaSportsDTO> retorno = new Retorno<AgendaSportsDTO>();

            try
            {
                // The business layer is asked for one appointment by Id with the requesting user,
                // and the result is a single AgendaSportsDTO rather than a list.
                Retorno<AgendaSportsDTO> retornoSelect = new AgendaSportsBusiness().SelectAgendaSportsPorId(Id, IdUsuario);
                if (retornoSelect.Sucesso)
                {
                    // On success only the DTO is copied; any business message is not forwarded.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion
        #region Insert

        /// <summary>
        /// Unlike the timetable insert, this passes the business layer's own Data, Sucesso and
        /// Mensagem through unchanged on both branches.
        /// </summary>
        public Retorno InsertUpdateAgendaSports(AgendaSportsDTO gradeAula)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The new Retorno is replaced on the next line by the business result.
                Retorno retornoSelect = new Retorno();
                // The DTO goes to the business layer as received; this wrapper adds no validation
                // and sets none of its fields.
                retornoSelect = new AgendaSportsBusiness().InsertUpdateAgendaSports(gradeAula);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                    // On this branch the copied Sucesso is true, and the business message reaches
                    // the caller unchanged.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
                else
                {
                    // Failure passes the business text through, so callers see the business
                    // layer's own reason for a rejected save.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The lookup reads the DTO's own user and company ids, so this path needs a
                // non-null DTO just as the try does.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    gradeAula.IdUsuario,
                    gradeAula.IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion

        #region Update
        /// <summary>
        /// Toggles the active state of an appointment. The success branch also forwards the
        /// business message.
        /// </summary>
        public Retorno AtivarDesativarAgendaSports(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                // Uses the three-argument AtivarDesativar, while ExcluirAgendaSports calls the
                // four-argument form with false on the same business class.
                Retorno retornoSelect = new AgendaSportsBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (retornoSelect.Sucesso)
                {
                    // Mensagem is forwarded on success here, whereas ExcluirAgendaSports replaces
                    // it with a translated term.
                    retorno.Data = retornoSelect.Data;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        /// <summary>
        /// This calls AgendaSportsBusiness.AtivarDesativar with Ativo false, so the appointment is
        /// left inactive even when it already was, using the ids carried in the DTO. On success it
        /// reports the "txtRegistroCadastrado" term and drops the business message.
        /// </summary>
        public Retorno ExcluirAgendaSports(AgendaSportsDTO gradeAula)
        {
            Retorno retorno = new Retorno();

            try
            {
                // All three ids come from the DTO; no other field of gradeAula is read by this
                // method.
                Retorno retornoSelect = new AgendaSportsBusiness().AtivarDesativar(gradeAula.Id, gradeAula.IdUsuario, gradeAula.IdEmpresa, false);
                if (retornoSelect.Sucesso)
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    // The success term is the same one InsertUpdateGradeAula reports, so the
                    // message alone does not tell a save from a removal.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                        gradeAula.IdUsuario,
                        gradeAula.IdEmpresa,
                        "txtRegistroCadastrado"
                        );
                }
                else
                {
                    // Any unsuccessful delete is reported with the generic error term and not with
                    // the business message.
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                        gradeAula.IdUsuario,
                        gradeAula.IdEmpresa,
                        "txtOcorreuErro"
                        );
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    gradeAula.IdUsuario,
                    gradeAula.IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion

        #endregion

        #region Grade Aula Turma
        #region Select
        /// <summary>
        /// Lists the class-group links of one timetable; IdGradeAula is the only filter and is
        /// forwarded after the user and company ids.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GradeAulaTurmaDTO>> SelectGradeAulaTurma(int IdUsuario, int IdEmpresa, int IdGradeAula)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GradeAulaTurmaDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GradeAulaTurmaDTO>>();

            try
            {
                ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GradeAulaTurmaDTO>> retornoSelect = new GradeAulaBusiness().SelectGradeAulaTurma(IdUsuario, IdEmpresa, IdGradeAula);
                if (retornoSelect.Sucesso)
                {
                    // The list is returned as built, and an empty list still counts as success.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Toggles the active state of a class-group link in a timetable, using the same toggle
        /// semantics as the other AtivarDesativar methods.
        /// </summary>
        public ZenraVel.Retornos.Retorno AtivarDesativarGradeAulaTurma(int Id, int IdUsuario, int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                // The toggle for timetable class groups lives on GradeAulaBusiness itself rather
                // than on a separate business class.
                Retorno retornoSelect = new GradeAulaBusiness().AtivarDesativarGradeAulaTurma(Id, IdUsuario, IdEmpresa);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                    // As with the other toggles, Sucesso is left as constructed while Data and
                    // Mensagem come from the business result.
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Passes the business result through unchanged. The catch below translates with 0 for both
        /// user and company, because it does not read them from the DTO.
        /// </summary>
        public ZenraVel.Retornos.Retorno InsertUpdateGradeAulaTurma(GradeAulaTurmaDTO gradeAulaTurma)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                    // This empty Retorno is replaced by the business result on the next line, so
                    // its own values are never read.
                    Retorno retornoSelect = new Retorno();

                    // Whatever the business layer returns is copied field by field into retorno on
                    // both branches below.
                    retornoSelect = new GradeAulaBusiness().InsertUpdateGradeAulaTurma(gradeAulaTurma);
                    if (retornoSelect.Sucesso)
                    {
                        retorno.Data = retornoSelect.Data;
                        retorno.Sucesso = retornoSelect.Sucesso;
                        retorno.Mensagem = retornoSelect.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = retornoSelect.Sucesso;
                        retorno.Mensagem = retornoSelect.Mensagem;
                    }
              
            }
            catch (Exception)
            {
                // Because this catch never touches gradeAulaTurma, the error path completes even
                // when the DTO is null.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    0,
                    0,
                    "txtOcorreuErro"
                    );
            }
            return retorno;
        }
        #endregion
        #endregion
        #region Tipo Agenda Sports
        #region Select
        /// <summary>
        /// IdCliente is nullable and is forwarded as is, so the business layer decides what a
        /// missing client means for the filter.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<TipoAgendaSportsDTO>> SelectTipoAgendaSportsPorEmpresa(int IdEmpresa, int IdUsuario, int? IdCliente)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<TipoAgendaSportsDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<TipoAgendaSportsDTO>>();

            try
            {
                // IdEmpresa comes before IdUsuario here, the reverse of most methods in this
                // class, and the values are forwarded in that same order, so swapping them at a
                // call site still compiles.
                ZenraVel.Retornos.Retorno<List<TipoAgendaSportsDTO>> retornoSelect = new TipoAgendaSportsBusiness().SelectTipoAgendaSportsPorEmpresa(IdEmpresa, IdUsuario, IdCliente);
                if (retornoSelect.Sucesso)
                {
                    // The business list is returned as is, with no filtering on IdCliente in this
                    // layer.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;

        }
        /// <summary>
        /// Unlike SelectAgendaSportsPorId and SelectFuncionarioPorId, all three ids, IdEmpresa
        /// included, are passed to the business layer.
        /// </summary>
        public ZenraVel.Retornos.Retorno<TipoAgendaSportsDTO> SelectTipoAgendaSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<TipoAgendaSportsDTO> retorno = new ZenraVel.Retornos.Retorno<TipoAgendaSportsDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<TipoAgendaSportsDTO> retornoSelect = new TipoAgendaSportsBusiness().SelectTipoAgendaSportsPorId(Id, IdUsuario, IdEmpresa);
                if (retornoSelect.Sucesso)
                {
                    // Only the DTO is copied on success; a business message is not forwarded.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion
        #region Insert
        /// <summary>
        /// Toggles an appointment type through TipoAgendaSportsBusiness, copying Data and Mensagem
        /// on success and Sucesso with Mensagem on failure.
        /// </summary>
        public ZenraVel.Retornos.Retorno AtivarDesativarTipoAgendaSports(int Id, int IdUsuario, int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                Retorno retornoSelect = new TipoAgendaSportsBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
                else
                {
                    // A failed toggle keeps the business text rather than the translated error
                    // term.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion
        #region Update            
        /// <summary>
        /// The catch translates with user id 0 and the company id from the DTO.
        /// </summary>
        public ZenraVel.Retornos.Retorno InsertUpdateTipoAgendaSports(TipoAgendaSportsDTO TipoAgendaSports)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                // Insert and update share this one business call, with the DTO passed unchanged.
                Retorno retornoSelect = new TipoAgendaSportsBusiness().InsertUpdateTipoAgendaSports(TipoAgendaSports);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                    // Sucesso is copied explicitly on success, so the returned flag matches the
                    // business result.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not logged here; only Sucesso false and the translated term leave
                // the method.
                retorno.Sucesso = false;
                // This reads TipoAgendaSports.IdEmpresa inside the catch, so the DTO must be
                // non-null for the error path to complete.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    0,
                    TipoAgendaSports.IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion
        #endregion

        #region Horario
        #region Select
        /// <summary>
        /// CampoBusca is a free-text filter that is forwarded unchanged to the business layer.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<HorarioDTO>> SelectHorario(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<HorarioDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<HorarioDTO>>();

            try
            {
                // CampoBusca may be null or empty; this layer passes it on without trimming or
                // checking it.
                ZenraVel.Retornos.Retorno<System.Collections.Generic.List<HorarioDTO>> retornoSelect = new HorarioBusiness().SelectHorario(IdUsuario, IdEmpresa, CampoBusca);
                if (retornoSelect.Sucesso)
                {
                    // The list is handed over unchanged, and an empty match still returns success.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        /// <summary>
        /// Fetches one time slot by Id; the user and company ids are forwarded alongside it.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Sports.HorarioDTO> SelectHorarioPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Sports.HorarioDTO> retorno = new ZenraVel.Retornos.Retorno<QualeMex.Sports.HorarioDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Sports.HorarioDTO> retornoSelect = new HorarioBusiness().SelectHorarioPorId(Id, IdUsuario, IdEmpresa);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Toggles a time slot through HorarioBusiness with the same copying rules as the other
        /// toggle wrappers.
        /// </summary>
        public ZenraVel.Retornos.Retorno AtivarDesativarHorario(int Id, int IdUsuario, int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                Retorno retornoSelect = new HorarioBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
                else
                {
                    // Failure carries the business message through unchanged.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion

        #region Update            
        /// <summary>
        /// The catch translates with 0 for both user and company, because it does not read them
        /// from the DTO.
        /// </summary>
        public ZenraVel.Retornos.Retorno InsertUpdateHorario(HorarioDTO horario)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                // The HorarioDTO is passed as received, and the business result is copied in full
                // on success.
                Retorno retornoSelect = new HorarioBusiness().InsertUpdateHorario(horario);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // This path never reads horario, so it completes even when the DTO is null.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    0,
                    0,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion
        #endregion


        #region Funcionario
        #region Select
        /// <summary>
        /// Besides the request filters, the business call also receives caminhoImagem, a member of
        /// this partial class. The list therefore depends on how that value is set for the service
        /// instance.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Sports.FuncionarioDTO>> SelectFuncionario(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCargo, int[] Ativo, int[] IdCliente)
        {
            // IdCargo, Ativo and IdCliente are int arrays forwarded as received, so what a null or
            // empty array means is decided by FuncionarioBusiness.
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Sports.FuncionarioDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Sports.FuncionarioDTO>>();

            try
            {
                ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Sports.FuncionarioDTO>> retornoSelect = new FuncionarioBusiness().SelectFuncionario(IdUsuario, IdEmpresa, CampoBusca, IdCargo, Ativo, IdCliente,caminhoImagem);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    // Failure returns the business flag and message; Data is left unassigned.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        /// <summary>
        /// Export variant of SelectFuncionario with the same filters. It returns a raw DataSet and
        /// does not pass caminhoImagem.
        /// </summary>
        public Retorno<DataSet> SelectFuncionarioExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCargo, int[] Ativo, int[] IdCliente)
        {
            // The DataSet is returned whole; unlike SelectHoraTermino, no table or row is read
            // here.
            ZenraVel.Retornos.Retorno<System.Data.DataSet> retorno = new ZenraVel.Retornos.Retorno<System.Data.DataSet>();

            try
            {
                // Same filter arguments in the same order as SelectFuncionario, minus the trailing
                // caminhoImagem.
                ZenraVel.Retornos.Retorno<System.Data.DataSet> retornoSelect = new FuncionarioBusiness().SelectFuncionarioExtrair(IdUsuario, IdEmpresa, CampoBusca, IdCargo, Ativo, IdCliente);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        /// <summary>
        /// Only Id, IdUsuario and caminhoImagem reach the business layer. IdEmpresa is used only to
        /// translate the error message.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Sports.FuncionarioDTO> SelectFuncionarioPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Sports.FuncionarioDTO> retorno = new ZenraVel.Retornos.Retorno<QualeMex.Sports.FuncionarioDTO>();

            try
            {
                // caminhoImagem is read when the call is made, so each request sees whatever value
                // the member holds at that moment.
                ZenraVel.Retornos.Retorno<QualeMex.Sports.FuncionarioDTO> retornoSelect = new FuncionarioBusiness().SelectFuncionarioPorId(Id, IdUsuario, caminhoImagem);
                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The error text uses IdEmpresa even though the business lookup did not receive
                // it.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(
                    IdUsuario,
                    IdEmpresa,
                    "txtOcorreuErro"
                    );
            }

            return retorno;
        }
        #endregion
        #endregion
    }
}
