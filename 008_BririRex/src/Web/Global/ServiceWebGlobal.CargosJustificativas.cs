/*
 * Wraps form questionnaires, job positions, visit and facilities-schedule justifications, user
 * leave records and bulk data loads behind one web-service class. Each public method forwards its
 * arguments to a newly created business or process object and reshapes that object's outcome into
 * a Retorno. Most methods follow one path: build an empty result, make the call, copy Data on
 * success or Sucesso and Mensagem on failure, and replace any thrown exception with a fixed
 * Portuguese message. No fields are declared here, so these methods share no state and can be
 * called in any order.
 */
using MibeTec.Clientes;
using MibeTec.Formularios;
using MibeTec.Global;
using MibeTec.Usuarios;
using QualeMex.Clientes;
using QualeMex.Global;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;

namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal : IServiceWebGlobal
    {

        #region [Formulários]

        #region [ Selects ]

        public Retorno<List<QualeMex.Formularios.PassoQuestionarioDTO>> SelectCadastroQuestionario(bool Status, int IdFormulario)
        {
            // The result is created before the try block so that the catch clause can write its
            // error into the same object that is returned.
            Retorno<List<QualeMex.Formularios.PassoQuestionarioDTO>> retorno = new Retorno<List<QualeMex.Formularios.PassoQuestionarioDTO>>();
            try
            {
                // A new FormularioBusiness is built for this call alone. Status and IdFormulario
                // are forwarded unchanged, so any filtering by status happens inside the business
                // layer.
                Retorno<List<QualeMex.Formularios.PassoQuestionarioDTO>> retSelectCadastroQuestionario = new FormularioBusiness().SelectCadastroQuestionario(Status, IdFormulario);
                // On success only Data is copied. Sucesso and Mensagem keep whatever a newly
                // created Retorno holds, so a message the business layer sets on success does not
                // reach the caller.
                if (retSelectCadastroQuestionario.Sucesso)
                {
                    retorno.Data = retSelectCadastroQuestionario.Data;
                }
                else
                {
                    // This branch runs only when the business flag is false, so copying it equals
                    // writing false. For example, a business result of Sucesso=false and
                    // Mensagem="X" becomes Sucesso=false and Mensagem="X", with Data left unset.
                    retorno.Sucesso = retSelectCadastroQuestionario.Sucesso;
                    retorno.Mensagem = retSelectCadastroQuestionario.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                // The caught exception's own text is not copied into the result. Callers see only
                // this fixed message, whatever was thrown inside the business call.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Questionário";
            }
            return retorno;

        }

        public Retorno<QualeMex.Formularios.FormularioCadastroDTO> SelectFormularioUpdate(int IdFormulario)
        {
            Retorno<QualeMex.Formularios.FormularioCadastroDTO> retorno = new Retorno<QualeMex.Formularios.FormularioCadastroDTO>();
            try
            {

                // Loads one form for editing. This method does not check Data for null, so a
                // record that does not exist is reported only through whatever flag and message
                // the business result carries.
                Retorno<QualeMex.Formularios.FormularioCadastroDTO> retSelectFormulario = new FormularioBusiness().SelectFormularioUpdate(IdFormulario);
                if (retSelectFormulario.Sucesso)
                {
                    retorno.Data = retSelectFormulario.Data;
                }
                else
                {
                    // A literal false is written instead of the business flag. Inside this branch
                    // the two are the same, because the branch is entered only when that flag is
                    // false.
                    retorno.Sucesso = false;
                    retorno.Mensagem = retSelectFormulario.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar formulário";
            }
            return retorno;
        }



        public Retorno<List<QualeMex.Formularios.TipoQuestionarioDTO>> SelectTipoQuestionario()
        {
            Retorno<List<QualeMex.Formularios.TipoQuestionarioDTO>> retorno = new Retorno<List<QualeMex.Formularios.TipoQuestionarioDTO>>();
            try
            {
                // No arguments are passed, so the list of questionnaire types is not narrowed by
                // company, user or status at this level.
                Retorno<List<QualeMex.Formularios.TipoQuestionarioDTO>> retListaTipoQuestionario = new FormularioBusiness().SelectTipoQuestionario();
                if (retListaTipoQuestionario.Sucesso)
                {
                    retorno.Data = retListaTipoQuestionario.Data;
                }
                else
                {
                    retorno.Sucesso = retListaTipoQuestionario.Sucesso;
                    retorno.Mensagem = retListaTipoQuestionario.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar tipo questionário";
            }
            return retorno;
        }

        #endregion

        #region [ Alterar ]

        public Retorno AlterarFormulario(QualeMex.Formularios.FormularioCadastroDTO formularioDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                // var takes the return type of FormularioBusiness.AlterarFormulario. Only its
                // Sucesso, Mensagem and Data are read here, so any change to that type must keep
                // those three members.
                var retAlterarFormulario = new FormularioBusiness().AlterarFormulario(formularioDTO);
                if (retAlterarFormulario.Sucesso)
                {
                    // Data from the business result is moved onto the non-generic Retorno. What it
                    // holds is decided by the business method, so callers must read it with that
                    // in mind.
                    retorno.Data = retAlterarFormulario.Data;
                }
                else
                {
                    retorno.Sucesso = retAlterarFormulario.Sucesso;
                    retorno.Mensagem = retAlterarFormulario.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar Formulario!";
            }
            return retorno;
        }

        public Retorno AlterarQuestionario(QualeMex.Formularios.QuestionarioCadastroDTO questionarioDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Follows the same copy rules as AlterarFormulario. Only the fixed message written
                // on an exception is different.
                var retAlterarQuestionario = new FormularioBusiness().AlterarQuestionario(questionarioDTO);
                if (retAlterarQuestionario.Sucesso)
                {
                    retorno.Data = retAlterarQuestionario.Data;
                }
                else
                {
                    retorno.Sucesso = retAlterarQuestionario.Sucesso;
                    retorno.Mensagem = retAlterarQuestionario.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar Questionário!";
            }
            return retorno;
        }

        public Retorno AtivarDesativarQuestionario(int idQuestionario)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Only the questionnaire id is passed, so the caller cannot request a specific
                // status. The resulting active or inactive state is chosen inside the business
                // call.
                var retAtivarDesativarQuestionario = new FormularioBusiness().AtivarDesativarQuestionario(idQuestionario);
                if (retAtivarDesativarQuestionario.Sucesso)
                {
                    retorno.Data = retAtivarDesativarQuestionario.Data;
                }
                else
                {
                    retorno.Sucesso = retAtivarDesativarQuestionario.Sucesso;
                    retorno.Mensagem = retAtivarDesativarQuestionario.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";
            }
            return retorno;
        }

        #endregion

        #endregion

        #region[Cargo]

        #region [ Selects ]

        public Retorno<List<QualeMex.Cargos.CargoDTO>> SelectCargoEmpresa(int IdEmpresa)
        {
            Retorno<List<QualeMex.Cargos.CargoDTO>> retorno = new Retorno<List<QualeMex.Cargos.CargoDTO>>();
            try
            {
                // Lists the positions of one company. Unlike SelectCargo, no user id or search
                // text is passed, so no per-user or text filtering is requested.
                Retorno<List<QualeMex.Cargos.CargoDTO>> retSelectCargoEmpresa = new MibeTec.Global.CargoBusiness().SelectCargoEmpresa(IdEmpresa);
                if (retSelectCargoEmpresa.Sucesso)
                {
                    retorno.Data = retSelectCargoEmpresa.Data;
                }
                else
                {
                    // A literal false is written. As in SelectFormularioUpdate, this equals
                    // copying the flag, because this branch is reached only on a false flag.
                    retorno.Sucesso = false;
                    retorno.Mensagem = retSelectCargoEmpresa.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cargos";
            }
            return retorno;
        }

        public Retorno<List<QualeMex.Cargos.CargoDTO>> SelectCargo(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<QualeMex.Cargos.CargoDTO>> retorno = new Retorno<List<QualeMex.Cargos.CargoDTO>>();
            try
            {
                // CampoBusca is forwarded exactly as received, including null or an empty string.
                // How those values affect the list is left to CargoBusiness.SelectCargo.
                Retorno<List<QualeMex.Cargos.CargoDTO>> ret = new MibeTec.Global.CargoBusiness().SelectCargo(IdUsuario, IdEmpresa,CampoBusca);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de cargos";
            }
            return retorno;
        }

        public Retorno<QualeMex.Cargos.CargoDTO> SelectCargoPorId(int Id, int IdUsuario)
        {
            Retorno<QualeMex.Cargos.CargoDTO> retorno = new Retorno<QualeMex.Cargos.CargoDTO>();
            try
            {
                // The requesting user's id is sent along with the position id. Any rule that ties
                // the lookup to that user lives in CargoBusiness.
                Retorno<QualeMex.Cargos.CargoDTO> ret = new MibeTec.Global.CargoBusiness().SelectCargoPorId(Id, IdUsuario);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o cargo";
            }
            return retorno;
        }

        #endregion

        #region [ AtivarDesativar ]

        public Retorno AtivarDesativarCargo(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Only the id is passed, so the new status is chosen by
                // CargoBusiness.AtivarDesativar rather than by the caller.
                Retorno retAtivarDesativarCargo = new MibeTec.Global.CargoBusiness().AtivarDesativar(Id);
                if (retAtivarDesativarCargo.Sucesso)
                {
                    retorno.Data = retAtivarDesativarCargo.Data;
                    // Unlike the questionnaire toggle, a successful call here copies Mensagem as
                    // well as Data, so the business layer's confirmation text reaches the caller.
                    retorno.Mensagem = retAtivarDesativarCargo.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retAtivarDesativarCargo.Sucesso;
                    retorno.Mensagem = retAtivarDesativarCargo.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do cargo!";
            }
            return retorno;
        }

        #endregion

        #region [Inserts, Updates]

        public Retorno InsertUpdateCargo(QualeMex.Cargos.CargoDTO Cargo)
        {
            Retorno retorno = new Retorno();
            try
            {
                // This is the only method here that creates a SydeRo.Context itself and passes it
                // down. The using block disposes it when the block ends, whether by return or by
                // exception, so nothing taken from ctx stays valid after this method returns.
                using (SydeRo.Context ctx = new SydeRo.Context())
                {
                    // The business result is a Retorno<int>. Its int ends up in the non-generic
                    // result's Data, and its meaning is set by CargoBusiness.InsertUpdateCargo.
                    Retorno<int> retInsertUpdateCargo = new MibeTec.Global.CargoBusiness().InsertUpdateCargo(ctx, Cargo);
                    if (retInsertUpdateCargo.Sucesso)
                    {
                        // On success Data, Sucesso and Mensagem are all copied, so the caller
                        // receives the value and the business message together.
                        retorno.Data = retInsertUpdateCargo.Data;
                        retorno.Sucesso = retInsertUpdateCargo.Sucesso;
                        retorno.Mensagem = retInsertUpdateCargo.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = retInsertUpdateCargo.Sucesso;
                        retorno.Mensagem = retInsertUpdateCargo.Mensagem;
                    }
                }
            }
            catch (Exception Ex)
            {
                // An exception thrown while the context is created or disposed also lands here. It
                // then gets the same fixed message as a failure inside the save.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o cargo";
            }
            return retorno;
        }

        #endregion
        #endregion


        #region [AgendaJustificativa]

        #region [ Selects ]
        /// <summary>
        /// Metodo para trazer lista de itens aprovar
        /// </summary>
        /// <returns>Retorno</returns>
        public Retorno<List<AgendaJustificativaDTO>> SelectJustificativaAprovacao(int IdEmpresa, int IdUsuario,
            int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            // The five id arrays and the date range pass through untouched. Null or empty arrays,
            // and a DataInicio later than DataTermino, are handled only by
            // AgendaJustificativaBusiness.
            Retorno<List<AgendaJustificativaDTO>> retorno = new Retorno<List<AgendaJustificativaDTO>>();
            try
            {
                // Takes the same nine arguments, in the same order, as the export and report
                // methods below. Only the business method and the shape of Data differ: a typed
                // list here, a DataSet in those two.
                Retorno<List<AgendaJustificativaDTO>> retSelectAgendaJustificativa = new AgendaJustificativaBusiness().SelectJustificativaAprovacao(IdEmpresa, IdUsuario,
                    IdPromotor, IdCliente, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);

                if (retSelectAgendaJustificativa.Sucesso)
                {
                    retorno.Data = retSelectAgendaJustificativa.Data;
                }
                else
                {
                    retorno.Sucesso = retSelectAgendaJustificativa.Sucesso;
                    retorno.Mensagem = retSelectAgendaJustificativa.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Justificativas";
            }
            return retorno;
        }


        public Retorno<DataSet> SelectJustificativaAprovacaoExportacao(int IdEmpresa, int IdUsuario,
            int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // The export variant returns a DataSet instead of a DTO list, while using the same
                // filters and the same error texts as SelectJustificativaAprovacao.
                Retorno<DataSet> retSelectpExportPlanoRotaAjusteAppPorId = new AgendaJustificativaBusiness().SelectJustificativaAprovacaoExportacao(IdEmpresa, IdUsuario,
                   IdPromotor, IdCliente, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);

                if (retSelectpExportPlanoRotaAjusteAppPorId.Sucesso)
                {
                    retorno.Data = retSelectpExportPlanoRotaAjusteAppPorId.Data;
                }
                else
                {
                    retorno.Sucesso = retSelectpExportPlanoRotaAjusteAppPorId.Sucesso;
                    retorno.Mensagem = retSelectpExportPlanoRotaAjusteAppPorId.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Justificativas";
            }
            return retorno;
        }

        public Retorno<DataSet> RelatorioAgendaJustificativa(int IdEmpresa, int IdUsuario,
            int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Another DataSet query over the same filter set, served by
                // RelatorioAgendaJustificativa in the business layer.
                Retorno<DataSet> retAgendaJustificativas = new AgendaJustificativaBusiness().RelatorioAgendaJustificativa(IdEmpresa, IdUsuario,
                   IdPromotor, IdCliente, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);

                if (retAgendaJustificativas.Sucesso)
                {
                    retorno.Data = retAgendaJustificativas.Data;
                }
                else
                {
                    retorno.Sucesso = retAgendaJustificativas.Sucesso;
                    retorno.Mensagem = retAgendaJustificativas.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Justificativas";
            }
            return retorno;
        }

        /// <summary>
        /// Metodo para trazer lista de itens aprovar por ID
        /// </summary>
        /// <returns>Retorno</returns>
        public Retorno<AgendaJustificativaDTO> SelectJustificativaAprovacaoPorId(int IdEmpresa, int IdUsuario, int IdAgendaJustificativa)
        {
            Retorno<AgendaJustificativaDTO> retorno = new Retorno<AgendaJustificativaDTO>();
            try
            {
                // Company and user ids are sent along with the justification id. Any check that
                // the record belongs to that company or user happens in the business call.
                Retorno<AgendaJustificativaDTO> retSelectAgendaJustificativa = new AgendaJustificativaBusiness().SelectJustificativaAprovacaoPorId(IdEmpresa, IdUsuario, IdAgendaJustificativa);

                if (retSelectAgendaJustificativa.Sucesso)
                {
                    retorno.Data = retSelectAgendaJustificativa.Data;
                }
                else
                {
                    retorno.Sucesso = retSelectAgendaJustificativa.Sucesso;
                    retorno.Mensagem = retSelectAgendaJustificativa.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Justificativas";
            }
            return retorno;
        }

        #endregion

        /// <summary>
        /// Metodo para Aprovar ou Reprovar Uma Justificativa
        /// </summary>
        /// <returns>Retorno</returns>
        public Retorno AprovarReprovarAgendaJustificativa(int IdEmpresa, int IdUsuarioLogado, AgendaJustificativaDTO AgendaJustificativa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The business call returns a Retorno<int>, but that int is never read, so callers
                // of this method receive no Data.
                Retorno<int> retInsertUpdateCadastroJustificativa = new AgendaJustificativaBusiness().AprovarReprovarAgendaJustificativa(IdEmpresa, IdUsuarioLogado, AgendaJustificativa);
                if (retInsertUpdateCadastroJustificativa.Sucesso)
                {
                    // Both branches copy the same two fields, so Sucesso and Mensagem always
                    // mirror the business result and Data stays unset.
                    retorno.Sucesso = retInsertUpdateCadastroJustificativa.Sucesso;
                    retorno.Mensagem = retInsertUpdateCadastroJustificativa.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retInsertUpdateCadastroJustificativa.Sucesso;
                    retorno.Mensagem = retInsertUpdateCadastroJustificativa.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao aprovar justificativa";
            }
            return retorno;
        }

        /// <summary>
        /// Metodo para salvar uma Justificativa
        /// </summary>
        /// <returns>Retorno</returns>
        public Retorno SalvarAgendaJustificativa(int IdUsuarioClienteAgenda, int IdEmpresa, int IdUsuarioLogado, AgendaJustificativaDTO AgendaJustificativa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The three ids are forwarded in the same order they were received, so the
                // business method must take IdUsuarioClienteAgenda, IdEmpresa and IdUsuarioLogado
                // in that order.
                Retorno<int> retInsertUpdateCadastroJustificativa = new AgendaJustificativaBusiness().SalvarAgendaJustificativa(IdUsuarioClienteAgenda, IdEmpresa, IdUsuarioLogado, AgendaJustificativa);
                // Only a failure is copied. On success the result keeps the values of a newly
                // created Retorno, and both the business message and its int Data are dropped.
                if (!retInsertUpdateCadastroJustificativa.Sucesso)
                {
                    retorno.Sucesso = retInsertUpdateCadastroJustificativa.Sucesso;
                    retorno.Mensagem = retInsertUpdateCadastroJustificativa.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao aprovar justificativa";
            }
            return retorno;
        }

        /// <summary>
        /// Metodo para trazer lista de tipos de justificativa
        /// </summary>
        /// <returns>Retorno</returns>
        public Retorno<List<TipoAgendaJustificativaDTO>> SelectTipoAgendaJustificativa(int IdEmpresa)
        {
            Retorno<List<TipoAgendaJustificativaDTO>> retorno = new Retorno<List<TipoAgendaJustificativaDTO>>();
            try
            {
                // Lists justification types for one company through a separate
                // TipoAgendaJustificativaBusiness, created fresh for this call.
                Retorno<List<TipoAgendaJustificativaDTO>> retorna = new TipoAgendaJustificativaBusiness().SelectTipoAgendaJustificativa(IdEmpresa);

                if (retorna.Sucesso)
                {
                    retorno.Data = retorna.Data;
                }
                else
                {
                    retorno.Sucesso = retorna.Sucesso;
                    retorno.Mensagem = retorna.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao aprovar justificativa";
            }
            return retorno;
        }


        #endregion

        #region[AgendaCronogramaJustificativa]
        /// <summary>
        /// Metodo para salvar uma Justificativa
        /// </summary>
        /// <returns>Retorno</returns>
        public Retorno SalvarAgendaCronogramaJustificativa(int IdFacilitiesCronogramaTarefasAgenda, int IdEmpresa, int IdUsuarioLogado,
            QualeMex.Global.AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaJustificativa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Uses the facilities-schedule business class from MibeTec.Global and the
                // QualeMex.Global DTO. The first id names a scheduled task agenda entry, not a
                // visit agenda entry.
                Retorno<int> retInsertUpdateCadastroJustificativa =
                    new MibeTec.Global.AgendaFacilitiesCronogramaTarefasJustificativaBusiness().
                    SalvarAgendaFacilitiesCronogramaTarefasJustificativa(IdFacilitiesCronogramaTarefasAgenda, IdEmpresa, IdUsuarioLogado, AgendaJustificativa);
                // As in SalvarAgendaJustificativa, only a failed flag and its message are copied.
                // A successful call returns a result that carries no message and no Data.
                if (!retInsertUpdateCadastroJustificativa.Sucesso)
                {
                    retorno.Sucesso = retInsertUpdateCadastroJustificativa.Sucesso;
                    retorno.Mensagem = retInsertUpdateCadastroJustificativa.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao aprovar justificativa";
            }
            return retorno;
        }
        /// <summary>
        /// Metodo para Aprovar ou Reprovar Uma Justificativa
        /// </summary>
        /// <returns>Retorno</returns>
        public Retorno AprovarReprovarAgendaCronogramaJustificativa(int IdEmpresa, int IdUsuarioLogado, QualeMex.Global.AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaJustificativa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // This mirrors AprovarReprovarAgendaJustificativa for scheduled facility tasks.
                // Only the flag and message of the call are copied, for either outcome.
                Retorno<int> retInsertUpdateCadastroJustificativa = new MibeTec.Global.AgendaFacilitiesCronogramaTarefasJustificativaBusiness().
                    AprovarReprovarAgendaJustificativa(IdEmpresa, IdUsuarioLogado, AgendaJustificativa);
                if (retInsertUpdateCadastroJustificativa.Sucesso)
                {
                    retorno.Sucesso = retInsertUpdateCadastroJustificativa.Sucesso;
                    retorno.Mensagem = retInsertUpdateCadastroJustificativa.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retInsertUpdateCadastroJustificativa.Sucesso;
                    retorno.Mensagem = retInsertUpdateCadastroJustificativa.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao aprovar justificativa";
            }
            return retorno;
        }

        #endregion

        #region[REPORT CRONOGRAMA]

        /// <summary>
        /// Metodo para trazer relatorio de justificativas de cronograma
        /// </summary>
        /// <returns>Retorno</returns>
        public Retorno<DataSet> RelatorioAgendaCronogramaJustificativa(int IdEmpresa, int IdUsuario,
            int[] IdPromotor, string[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Matches RelatorioAgendaJustificativa except that locations arrive as a string
                // array, IdLocais, where the visit report takes an int array of clients. The
                // business layer receives them as text.
                Retorno<DataSet> retAgendaCronogramaJustificativas = new MibeTec.Global.AgendaFacilitiesCronogramaTarefasJustificativaBusiness()
                    .RelatorioAgendaCronogramaJustificativa(IdEmpresa, IdUsuario,
                   IdPromotor, IdLocais, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);

                if (retAgendaCronogramaJustificativas.Sucesso)
                {
                    retorno.Data = retAgendaCronogramaJustificativas.Data;
                }
                else
                {
                    retorno.Sucesso = retAgendaCronogramaJustificativas.Sucesso;
                    retorno.Mensagem = retAgendaCronogramaJustificativas.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Justificativas";
            }
            return retorno;
        }
        #endregion

        #region [ Selects ]
        /// <summary>
        /// MEtodo para trazer lista de cronogramas
        /// </summary>
        /// <returns>Retorno</returns>
        public Retorno<List<QualeMex.ServicosFacilities.FacilitiesCronogramaDTO>> SelectComboCronograma(int IdEmpresa)
        {
            Retorno<List<QualeMex.ServicosFacilities.FacilitiesCronogramaDTO>> retorno = new Retorno<List<QualeMex.ServicosFacilities.FacilitiesCronogramaDTO>>();
            try
            {
                // Returns the facilities schedules that FacilitiesCronogramaBusiness builds for
                // one company. No user id is passed, so the list is not narrowed per user at this
                // level.
                Retorno<List<QualeMex.ServicosFacilities.FacilitiesCronogramaDTO>> retSelectComboCronograma = new MibeTec.ServicosFacilities.FacilitiesCronogramaBusiness().SelectComboCronograma(IdEmpresa);

                if (retSelectComboCronograma.Sucesso)
                {
                    retorno.Data = retSelectComboCronograma.Data;
                }
                else
                {
                    retorno.Sucesso = retSelectComboCronograma.Sucesso;
                    retorno.Mensagem = retSelectComboCronograma.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Rede";
            }
            return retorno;
        }
        #endregion

        #region [UsuariosAfastamento]
        #region [ Selects ]

        public Retorno<DataSet> SelectCadastroUsuarioAfastamento(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] Ativo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // IdUsuarioLogado is passed separately from the IdUsuario array, which filters the
                // leave records. Ativo is an int array that is forwarded without any conversion.
                Retorno<DataSet> retSelectCadastroUsuarioAfastamento = new UsuarioAfastamentoBusiness().SelectCadastroUsuarioAfastamento(IdEmpresa, IdUsuarioLogado, IdUsuario, Ativo, DataInicio, DataTermino);
                if (retSelectCadastroUsuarioAfastamento.Sucesso)
                {
                    retorno.Data = retSelectCadastroUsuarioAfastamento.Data;
                }
                else
                {
                    retorno.Sucesso = retSelectCadastroUsuarioAfastamento.Sucesso;
                    retorno.Mensagem = retSelectCadastroUsuarioAfastamento.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Afastamento";
            }
            return retorno;

        }

        public Retorno<DataSet> SelectCadastroUsuarioAfastamentoExportacao(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] Ativo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // The export variant takes the same six arguments and returns a DataSet from a
                // separate business method. Its error messages are identical to those of the
                // listing query.
                Retorno<DataSet> retSelectCadastroUsuarioAfastamento = new UsuarioAfastamentoBusiness().SelectCadastroUsuarioAfastamentoExportacao(IdEmpresa, IdUsuarioLogado, IdUsuario, Ativo, DataInicio, DataTermino);
                if (retSelectCadastroUsuarioAfastamento.Sucesso)
                {
                    retorno.Data = retSelectCadastroUsuarioAfastamento.Data;
                }
                else
                {
                    retorno.Sucesso = retSelectCadastroUsuarioAfastamento.Sucesso;
                    retorno.Mensagem = retSelectCadastroUsuarioAfastamento.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Afastamento";
            }
            return retorno;

        }

        #endregion

        #region [ Alterar ]

        public Retorno AtivarDesativarUsuarioAfastamento(int idUsuarioAfastamento)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Only the leave-record id is passed, so which status results is decided inside
                // UsuarioAfastamentoBusiness.
                var retAtivarDesativarUsuario = new UsuarioAfastamentoBusiness().AtivarDesativarUsuarioAfastamento(idUsuarioAfastamento);
                if (retAtivarDesativarUsuario.Sucesso)
                {
                    retorno.Data = retAtivarDesativarUsuario.Data;
                }
                else
                {
                    retorno.Sucesso = retAtivarDesativarUsuario.Sucesso;
                    retorno.Mensagem = retAtivarDesativarUsuario.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";
            }
            return retorno;
        }
        #endregion
        #region [ Inserts ]

        public Retorno InsertUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamento)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Insertion goes through ProcessoCadastroAfastamento rather than
                // UsuarioAfastamentoBusiness. The DTO is handed to the constructor, and Processar
                // runs once on an object that is then discarded.
                var retInsertUsuarioAfastamento = new MibeTec.UsuarioAfastamentos.ProcessoCadastroAfastamento(UsuarioAfastamento).Processar();
                if (retInsertUsuarioAfastamento.Sucesso)
                {
                    retorno.Sucesso = retInsertUsuarioAfastamento.Sucesso;
                    // Any message from Processar is replaced by fixed text on both outcomes. On
                    // failure the caller learns only that the insert did not succeed.
                    retorno.Mensagem = "Afastamento salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir Afastamento";

                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir Afastamento";
            }
            return retorno;
        }
        #endregion

        #region [ Alterar ]

        public Retorno AlterarUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamentoDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Updating goes through UsuarioAfastamentoBusiness, unlike insertion, which goes
                // through the process class above.
                var retAlterarUsuarioAfastamento = new UsuarioAfastamentoBusiness().AlterarUsuarioAfastamento(UsuarioAfastamentoDTO);
                if (retAlterarUsuarioAfastamento.Sucesso)
                {
                    retorno.Sucesso = retAlterarUsuarioAfastamento.Sucesso;
                    retorno.Mensagem = "Afastamento salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    // This is the same text the catch clause writes, so a failed update and a
                    // thrown exception look identical to the caller.
                    retorno.Mensagem = "Erro ao alterar Afastamento";
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Afastamento";
            }
            return retorno;
        }
        #endregion
        #region [ Selects por Id ]
        #region[ Usuario Por Id ]
        public Retorno<UsuarioAfastamentoDTO> SelectUsuarioAfastamentoUpdate(int IdUsuarioAfastamento)
        {
            Retorno<UsuarioAfastamentoDTO> retorno = new Retorno<UsuarioAfastamentoDTO>();

            try
            {
                // Calls the business method SelectUsuarioAfastamento, which has a different name
                // from this service method. Data is copied only on success.
                Retorno<UsuarioAfastamentoDTO> retUsuarioAfastamento = new UsuarioAfastamentoBusiness().SelectUsuarioAfastamento(IdUsuarioAfastamento);
                if (retUsuarioAfastamento.Sucesso)
                {
                    retorno.Data = retUsuarioAfastamento.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retUsuarioAfastamento.Mensagem;
                }
            }
            catch (Exception Ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Afastamento";
            }
            return retorno;
        }
        #endregion
        #endregion
        #endregion

        #region [Cargas]

        #region [ Inserts ]

        /// <summary>
        /// Importa carga de usuarios
        /// </summary>
        public Retorno ImportarCargaUsuario(List<CargaUsuarioDTO> ListaUsuario)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Each import builds a process object around the received list and calls Processar
                // once. A null or empty list is handled only by that process.
                var ret = new ProcessoCargaUsuario(ListaUsuario).Processar();

                if (ret.Sucesso)
                {
                    // On success the flag is copied and the message is fixed. Nothing from
                    // Processar's Data is returned.
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    // A failed load and a thrown exception produce the same message in all four
                    // import methods. The caller therefore cannot tell a rejected record from an
                    // error.
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }
            return retorno;
        }

        /// <summary>
        /// Importa carga de clientes
        /// </summary>
        public Retorno ImportarCargaCliente(List<CargaClienteDTO> ListaCliente)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Follows the same path as ImportarCargaUsuario, but for client rows handled by
                // ProcessoCargaCliente.
                var ret = new ProcessoCargaCliente(ListaCliente).Processar();

                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }
            return retorno;
        }

        /// <summary>
        /// Importa carga de agendas
        /// </summary>
        public Retorno ImportarCargaAgenda(List<CargaAgendaDTO> ListaAgenda)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Follows the same path for agenda rows handled by ProcessoCargaAgenda. The
                // process's own message is again dropped.
                var ret = new ProcessoCargaAgenda(ListaAgenda).Processar();

                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }
            return retorno;
        }

        /// <summary>
        /// Importa carga de EPIs de usuarios
        /// </summary>
        public Retorno ImportarCargaUsuarioEPI(List<CargaUsuarioEPIDTO> Lista)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Follows the same path for user EPI rows handled by ProcessoCargaUsuarioEPI. The
                // fixed texts are the same as in the other three imports.
                var ret = new ProcessoCargaUsuarioEPI(Lista).Processar();

                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }
            return retorno;
        }

        #endregion
        #endregion
    }
}
