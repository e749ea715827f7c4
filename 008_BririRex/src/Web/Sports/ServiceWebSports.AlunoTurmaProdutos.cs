/*
 * Exposes web service operations for student and staff class links, court schedules and images,
 * medical observations and sports products. Most methods are thin wrappers that create the
 * matching business object for each call and pass their arguments straight through. The common
 * path is: build an empty Retorno, call the business method inside a try, copy Data back on
 * success or Sucesso and Mensagem on failure, and on any exception return Sucesso false with the
 * term txtOcorreuErro translated by DicionarioRepositorio. These methods read and write no fields,
 * so each call stands alone. InsertUpdateQuadraCargaHoraria differs: it first checks for a
 * clashing schedule, then writes one row per weekday through a single data context.
 */
using MibeTec.Sports;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;

namespace BririRex.Web.Sports
{
    public partial class ServiceWebSports : IServiceWebSports
    {
        #region AlunoTurma
        /// <summary>
        /// Lists the students of one class through AlunoTurmaBusiness. The four ids are forwarded
        /// in the order they arrive: user, class, company, client.
        /// </summary>
        public Retorno<List<AlunoTurmaGeralDTO>> SelectAlunoTurmaPorTurmaGeral(int IdUsuario, int IdTurma, int IdEmpresa, int IdCliente)
        {
            // The result starts empty. On success only Data is copied, so Sucesso keeps whatever
            // value the Retorno constructor gives it and Mensagem stays unset.
            Retorno<List<AlunoTurmaGeralDTO>> retorno = new Retorno<List<AlunoTurmaGeralDTO>>();

            try
            {
                Retorno<List<AlunoTurmaGeralDTO>> retornoTemp = new AlunoTurmaBusiness().SelectAlunoTurmaPorTurmaGeral(IdUsuario, IdTurma, IdEmpresa, IdCliente);

                // A failure reported by the business layer is forwarded with its own message. It
                // is not replaced by the generic error term.
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    // Sucesso is copied only on this branch, which is how a business failure
                    // reaches the caller as false.
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                // Any exception from the business call lands here. The caller gets only Sucesso
                // false and the translated txtOcorreuErro term for this user and company, never
                // the exception details. An exception thrown by DicionarioRepositorio itself is
                // not caught and leaves the method.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Lists the class links of one student. IdEmpresa is not sent to the business call; it is
        /// used only to translate the error message in the catch.
        /// </summary>
        public Retorno<List<AlunoTurmaDTO>> SelectAlunoTurmaPorAluno(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<AlunoTurmaDTO>> retorno = new Retorno<List<AlunoTurmaDTO>>();

            try
            {
                // The business call receives only the student Id and IdUsuario.
                Retorno<List<AlunoTurmaDTO>> retornoTemp = new AlunoTurmaBusiness().SelectAlunoTurmaPorAluno(Id, IdUsuario);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    // On failure, the business layer's flag and message pass through unchanged.
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Toggles the active state of one student-class link. Only Id reaches
        /// AlunoTurmaBusiness.AtivarDesativar; IdUsuario and IdEmpresa serve only the error
        /// translation.
        /// </summary>
        public Retorno AtivarDesativarAlunoTurma(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoTemp = new AlunoTurmaBusiness().AtivarDesativar(Id);

                // Unlike the Select wrappers, success also copies Mensagem, so the business
                // layer's confirmation text reaches the caller. Sucesso is still not copied on
                // this branch.
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Inserts a student-class link from the DTO. Both branches copy Sucesso and Mensagem, so
        /// the result mirrors the business outcome either way, and Data carries whatever the
        /// business layer returned on success.
        /// </summary>
        public Retorno InsertAlunoTurma(AlunoTurmaDTO alunoTurma)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retornoTemp = new AlunoTurmaBusiness().InsertAlunoTurma(alunoTurma);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // No user or company id is in scope here, so the error term is translated with 0
                // for both.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }
        #endregion

        #region FuncionarioTurma
        /// <summary>
        /// The parameter order is IdUsuario, IdEmpresa, IdTurma, which differs from
        /// SelectFuncionarioTurmaPorTurmaGeral below (IdUsuario, IdTurma, IdEmpresa, IdCliente).
        /// All of them are int, so swapping arguments compiles without warning and queries the
        /// wrong class or company.
        /// </summary>
        public Retorno<List<FuncionarioTurmaDTO>> SelectFuncionarioTurmaPorTurma(int IdUsuario, int IdEmpresa, int IdTurma)
        {
            Retorno<List<FuncionarioTurmaDTO>> retorno = new Retorno<List<FuncionarioTurmaDTO>>();

            try
            {
                // The arguments are forwarded in this method's own order, which matches
                // FuncionarioTurmaBusiness.SelectFuncionarioTurmaPorTurma as called here.
                Retorno<List<FuncionarioTurmaDTO>> retornoTemp = new FuncionarioTurmaBusiness().SelectFuncionarioTurmaPorTurma(IdUsuario, IdEmpresa, IdTurma);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Lists the staff of a class, also filtered by client. The four ids go to
        /// FuncionarioTurmaBusiness in the same order they arrive.
        /// </summary>
        public Retorno<List<FuncionarioTurmaGeralDTO>> SelectFuncionarioTurmaPorTurmaGeral(int IdUsuario, int IdTurma, int IdEmpresa, int IdCliente)
        {
            Retorno<List<FuncionarioTurmaGeralDTO>> retorno = new Retorno<List<FuncionarioTurmaGeralDTO>>();

            try
            {
                Retorno<List<FuncionarioTurmaGeralDTO>> retornoTemp = new FuncionarioTurmaBusiness().SelectFuncionarioTurmaPorTurmaGeral(IdUsuario, IdTurma, IdEmpresa, IdCliente);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Toggles a staff-class link. Unlike the student version, all three ids reach the business
        /// layer.
        /// </summary>
        public Retorno AtivarDesativarFuncionarioTurma(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoTemp = new FuncionarioTurmaBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    // On success, Data and Mensagem are relayed and Sucesso keeps its constructed
                    // value, the same as the other toggle wrappers.
                    retorno.Data = retornoTemp.Data;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Inserts a staff-class link with the same pass-through as InsertAlunoTurma. The DTO is
        /// handed over untouched.
        /// </summary>
        public Retorno InsertFuncionarioTurma(FuncionarioTurmaDTO funcionarioalunoTurma)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retornoTemp = new FuncionarioTurmaBusiness().InsertFuncionarioTurma(funcionarioalunoTurma);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The DTO's ids are not consulted for the error text; user and company are both 0.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }
        #endregion

        #region QuadraCargaHoraria
        /// <summary>
        /// Fetches one court schedule entry by Id through QuadraBusiness. On failure the business
        /// message is returned.
        /// </summary>
        public Retorno<QuadraCargaHorariaDTO> SelectQuadraCargaHorariaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<QuadraCargaHorariaDTO> retorno = new Retorno<QuadraCargaHorariaDTO>();

            try
            {
                Retorno<QuadraCargaHorariaDTO> retornoTemp = new QuadraBusiness().SelectQuadraCargaHorariaPorId(Id, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Lists the schedule entries of one court. Id is forwarded as the key of
        /// QuadraBusiness.SelectQuadraCargaHorariaPorQuadra.
        /// </summary>
        public Retorno<List<QuadraCargaHorariaDTO>> SelectQuadraCargaHorariaPorQuadra(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<QuadraCargaHorariaDTO>> retorno = new Retorno<List<QuadraCargaHorariaDTO>>();

            try
            {
                Retorno<List<QuadraCargaHorariaDTO>> retornoTemp = new QuadraBusiness().SelectQuadraCargaHorariaPorQuadra(Id, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Creates or updates court schedule entries. A new entry (Id 0) carries an array of
        /// weekdays in IdDiaSemana and becomes one insert per day. An existing entry is sent as a
        /// single call. Both paths run only after the clash check passes.
        /// </summary>
        public Retorno InsertUpdateQuadraCargaHoraria(QuadraCargaHorariaDTO quadraCargaHoraria)
        {
            Retorno retorno = new Retorno();

            // One context is opened for the whole call and passed to every
            // QuadraCargaHorariaBusiness call, so all per-day writes share it. It is disposed when
            // the using block ends, after any catch has run.
            using (SydeRo.Context db = new SydeRo.Context())
            {
                try
                {
                    // Asks GuidBusiness whether the requested slot clashes with existing ones,
                    // sending the entry Id, court, weekday array, start time and end time. The
                    // answer is a DataSet whose first table's first row holds a Retorno flag and a
                    // Mensagem text.
                    Retorno<System.Data.DataSet> retornoCargaHoraria = new MibeTec.Global.GuidBusiness().ExisteCargaHorariaQuadra(quadraCargaHoraria.Id, quadraCargaHoraria.IdQuadra, quadraCargaHoraria.IdDiaSemana, quadraCargaHoraria.HoraInicio, quadraCargaHoraria.HoraTermino);

                    // A true Retorno flag stops the save and returns the Mensagem text from that
                    // row. If the DataSet is null or its first table has no rows, the indexing
                    // throws and the catch reports the generic error instead.
                    if (Convert.ToBoolean(retornoCargaHoraria.Data.Tables[0].Rows[0]["Retorno"]))
                    {
                        // No business write is attempted on this branch. Data stays unset.
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoCargaHoraria.Data.Tables[0].Rows[0]["Mensagem"].ToString();
                    }
                    else if (quadraCargaHoraria.Id == 0)
                    {
                        // Each weekday gets its own DTO and its own insert. For example,
                        // IdDiaSemana {2, 4, 6} with hours 08:00–10:00 produces three calls with
                        // DiaSemana 2, 4 and 6, all sharing IdQuadra and the same hours. An empty
                        // array runs no insert and returns the Retorno exactly as constructed.
                        for (int i = 0; i < quadraCargaHoraria.IdDiaSemana.Length; i++)
                        {
                            // Id is not copied onto the per-day DTO; only the weekday, court and
                            // hours are set.
                            QuadraCargaHorariaDTO quadracargahorariadto = new QuadraCargaHorariaDTO();
                            quadracargahorariadto.DiaSemana = quadraCargaHoraria.IdDiaSemana[i];
                            quadracargahorariadto.IdQuadra = quadraCargaHoraria.IdQuadra;
                            quadracargahorariadto.HoraInicio = quadraCargaHoraria.HoraInicio;
                            quadracargahorariadto.HoraTermino = quadraCargaHoraria.HoraTermino;

                            // Each pass overwrites retorno. After the loop, Data, Sucesso and
                            // Mensagem describe only the last day's call. The loop continues after
                            // a failed day, and a later success replaces that failure in the
                            // result.
                            Retorno<int> retornoQuadra = new QuadraCargaHorariaBusiness().InsertUpdateQuadraCargaHoraria(db, quadracargahorariadto);

                            if (retornoQuadra.Sucesso)
                            {
                                retorno.Data = retornoQuadra.Data;
                                retorno.Sucesso = retornoQuadra.Sucesso;
                                retorno.Mensagem = retornoQuadra.Mensagem;
                            }
                            else
                            {
                                retorno.Sucesso = retornoQuadra.Sucesso;
                                retorno.Mensagem = retornoQuadra.Mensagem;
                            }
                        }
                    }
                    else
                    {
                        QuadraCargaHorariaDTO quadracargahorariadto = new QuadraCargaHorariaDTO();
                        quadracargahorariadto.Id = quadraCargaHoraria.Id;
                        quadracargahorariadto.IdQuadra = quadraCargaHoraria.IdQuadra;
                        quadracargahorariadto.HoraInicio = quadraCargaHoraria.HoraInicio;
                        quadracargahorariadto.HoraTermino = quadraCargaHoraria.HoraTermino;

                        // The update path sends the incoming DTO itself, including its Id and
                        // weekday array, through the same context.
                        Retorno<int> retornoQuadra = new QuadraCargaHorariaBusiness().InsertUpdateQuadraCargaHoraria(db, quadraCargaHoraria);

                        // Both branches copy the business result, so the update's outcome is
                        // returned as reported.
                        if (retornoQuadra.Sucesso)
                        {
                            retorno.Data = retornoQuadra.Data;
                            retorno.Sucesso = retornoQuadra.Sucesso;
                            retorno.Mensagem = retornoQuadra.Mensagem;
                        }
                        else
                        {
                            retorno.Sucesso = retornoQuadra.Sucesso;
                            retorno.Mensagem = retornoQuadra.Mensagem;
                        }
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    // This method receives no user or company id, so the error term is translated
                    // with 0 for both.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
                }
            }

            return retorno;
        }

        /// <summary>
        /// Toggles one schedule entry. All three ids go to
        /// QuadraCargaHorariaBusiness.AtivarDesativar, and on success its Data and Mensagem are
        /// relayed.
        /// </summary>
        public Retorno AtivarDesativarQuadraCargaHoraria(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoTemp = new QuadraCargaHorariaBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region QuadraImagem
        /// <summary>
        /// Lists the images of one court by IdQuadra. Only Data is copied on success.
        /// </summary>
        public Retorno<List<QuadraImagemDTO>> SelectQuadraImagem(int IdQuadra, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<QuadraImagemDTO>> retorno = new Retorno<List<QuadraImagemDTO>>();

            try
            {
                Retorno<List<QuadraImagemDTO>> retornoTemp = new QuadraImagemBusiness().SelectQuadraImagem(IdQuadra, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Toggles one court image's active state. It follows the same success and failure copying
        /// as the other toggle wrappers.
        /// </summary>
        public Retorno AtivarDesativarQuadraImagem(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoTemp = new QuadraImagemBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
        #endregion

        #region ObservacoesMedicas
        /// <summary>
        /// Fetches a single medical observation record by its Id. User and company are forwarded to
        /// the business call as well.
        /// </summary>
        public Retorno<ObservacoesMedicasDTO> SelectObservacoesMedicasPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ObservacoesMedicasDTO> retorno = new Retorno<ObservacoesMedicasDTO>();

            try
            {
                Retorno<ObservacoesMedicasDTO> retornoTemp = new ObservacoesMedicasBusiness().SelectObservacoesMedicasPorId(Id, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Lists the medical observations of one student. IdAluno is forwarded as the first
        /// argument.
        /// </summary>
        public Retorno<List<ObservacoesMedicasDTO>> SelectObservacoesMedicasPorAluno(int IdAluno, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ObservacoesMedicasDTO>> retorno = new Retorno<List<ObservacoesMedicasDTO>>();

            try
            {
                Retorno<List<ObservacoesMedicasDTO>> retornoTemp = new ObservacoesMedicasBusiness().SelectObservacoesMedicasPorAluno(IdAluno, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Toggles one medical observation. All three ids reach ObservacoesMedicasBusiness.
        /// </summary>
        public Retorno AtivarDesativarObservacoesMedicas(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoTemp = new ObservacoesMedicasBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Creates or updates a medical observation. Which one happens is decided inside
        /// ObservacoesMedicasBusiness, not here; this wrapper only relays the result.
        /// </summary>
        public Retorno InsertUpdateObservacoesMedicas(ObservacoesMedicasDTO ObservacoesMedicas)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retornoTemp = new ObservacoesMedicasBusiness().InsertUpdateObservacoesMedicas(ObservacoesMedicas);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The company for the error text is read from the DTO, with 0 as the user.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ObservacoesMedicas.IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
        #endregion

        #region ProdutoSports
        /// <summary>
        /// Searches products by a free-text term and by int array filters for active state, client
        /// and category. All filters are passed through as given, so null or empty arrays reach
        /// ProdutoSportsBusiness without any check here.
        /// </summary>
        public Retorno<List<ProdutoSportsDTO>> SelectProdutoSports(int IdUsuario, int IdEmpresa, string CampoBusca, int[] Ativo, int[] IdCliente, int[] IdCategoriaSports)
        {
            Retorno<List<ProdutoSportsDTO>> retorno = new Retorno<List<ProdutoSportsDTO>>();

            try
            {
                Retorno<List<ProdutoSportsDTO>> retornoTemp = new ProdutoSportsBusiness().SelectProdutoSports(IdUsuario, IdEmpresa, CampoBusca, Ativo, IdCliente, IdCategoriaSports);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;

        }

        /// <summary>
        /// Takes the same filters as SelectProdutoSports but returns a raw DataSet instead of a
        /// typed list.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectProdutoSportsExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] Ativo, int[] IdCliente, int[] IdCategoriaSports)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();

            try
            {
                Retorno<System.Data.DataSet> retornoTemp = new ProdutoSportsBusiness().SelectProdutoSportsExtrair(IdUsuario, IdEmpresa, CampoBusca, Ativo, IdCliente, IdCategoriaSports);

                if (retornoTemp.Sucesso)
                {
                    // The DataSet object the business layer returned is handed on to the caller.
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;

        }

        /// <summary>
        /// Lists products for an array of client ids. The array is forwarded untouched.
        /// </summary>
        public Retorno<List<ProdutoSportsDTO>> SelectProdutoSportsPorIdCliente(int IdUsuario, int IdEmpresa, int[] IdCliente)
        {
            Retorno<List<ProdutoSportsDTO>> retorno = new Retorno<List<ProdutoSportsDTO>>();

            try
            {
                Retorno<List<ProdutoSportsDTO>> retornoTemp = new ProdutoSportsBusiness().SelectProdutoSportsPorIdCliente(IdUsuario, IdEmpresa, IdCliente);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Lists all products of the given company.
        /// </summary>
        public Retorno<List<ProdutoSportsDTO>> SelectProdutoSportsPorIdEmpresa(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ProdutoSportsDTO>> retorno = new Retorno<List<ProdutoSportsDTO>>();

            try
            {
                Retorno<List<ProdutoSportsDTO>> retornoTemp = new ProdutoSportsBusiness().SelectProdutoSportsPorIdEmpresa(IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Loads one product by Id. On failure, Data stays unset and the business message is
        /// returned.
        /// </summary>
        public Retorno<ProdutoSportsDTO> SelectProdutoSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ProdutoSportsDTO> retorno = new Retorno<ProdutoSportsDTO>();

            try
            {
                Retorno<ProdutoSportsDTO> retornoTemp = new ProdutoSportsBusiness().SelectProdutoSportsPorId(Id, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Toggles one product's active state. On success the business message is relayed, and
        /// Sucesso keeps its constructed value.
        /// </summary>
        public Retorno AtivarDesativarProdutoSports(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoTemp = new ProdutoSportsBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Creates or updates a product. The whole DTO goes through, and the company id for the
        /// error text is taken from it.
        /// </summary>
        public Retorno InsertUpdateProdutoSports(ProdutoSportsDTO produtoSports)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retornoTemp = new ProdutoSportsBusiness().InsertUpdateProdutoSports(produtoSports);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // User is 0 here because the method receives no user id; only the DTO's company is
                // used.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, produtoSports.IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Lists product categories for the company through CategoriaProdutoSportsBusiness. It uses
        /// the same copying rules as the other Select wrappers.
        /// </summary>
        public Retorno<List<CategoriaProdutoSportsDTO>> SelectCategoriaProdutoSports(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<CategoriaProdutoSportsDTO>> retorno = new Retorno<List<CategoriaProdutoSportsDTO>>();

            try
            {
                Retorno<List<CategoriaProdutoSportsDTO>> retornoTemp = new CategoriaProdutoSportsBusiness().SelectCategoriaProdutoSports(IdUsuario, IdEmpresa);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            // Every path ends here with a filled Retorno. The only way out without one is an
            // exception raised inside the catch itself.
            return retorno;
        }
        #endregion


    }
}
