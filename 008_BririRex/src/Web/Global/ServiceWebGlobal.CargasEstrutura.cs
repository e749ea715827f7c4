/*
 * Exposes bulk data loads and record maintenance for Canal, Diretoria, Regional, Filial, Marca and
 * Categoria as thin service methods that each return a Retorno. Import methods wrap the incoming
 * list in a load process, call Processar once and replace its outcome with a fixed success or
 * error message. Record methods call a business class for searches, status toggles, single-record
 * lookups and most updates, while inserts and the Regional update go through a registration
 * process instead. Each call builds its own process or business object, so the methods share no
 * state and need no call order. Every method catches all exceptions and returns a failed Retorno
 * in their place.
 */
namespace BririRex.Web.Global
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using MibeTec.Base;
    using MibeTec.Filials;
    using MibeTec.Global;
    using MibeTec.Usuarios;
    using MibeTec.Canals;
    using MibeTec.Regionals;
    using MibeTec.Diretorias;
    using MibeTec.Produtos;
    using ZenraVel.Retornos;
    using QualeMex.Global;
    using MibeTec.ServicosFacilities;
    using QualeMex.ServicosFacilities;

    public partial class ServiceWebGlobal : IServiceWebGlobal
    {






        #region[Importar]

        /// <summary>
        /// Hands the whole Material list to ProcessoCargaMaterial in a single Processar call and
        /// reduces the outcome to a success flag plus one of two fixed messages; the process's own
        /// Mensagem never reaches the caller.
        /// </summary>
        public Retorno ImportarCargaMaterial(List<CargaMaterialDTO> Lista)
        {
            // The result is built fresh here and only filled from the process result below, so
            // nothing from the process leaks out except its success flag.
            Retorno retorno = new Retorno();

            try
            {
                // Construction and processing sit inside the try, so an exception from either the
                // constructor or Processar lands in the catch and becomes a failed Retorno.
                Retorno retornoProcessamento = new ProcessoCargaMaterial(Lista).Processar();

                // Only an explicit true counts as success; any other value falls to the else
                // branch.
                if (retornoProcessamento.Sucesso == true)
                {
                    // The flag copied here is true, since this branch runs only on success; the
                    // message is replaced with the fixed success text.
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    // Whatever detail the process reported is dropped; the caller always gets the
                    // same advice to check the records against the template, with no hint of which
                    // record failed.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                // An exception yields exactly the same Sucesso and Mensagem as a rejected load, so
                // callers cannot tell a crash from a validation failure by the result alone.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            // Exactly one of the three paths above has set Sucesso and Mensagem by this point.
            return retorno;
        }

        /// <summary>
        /// Same load pattern as the Material import, applied to CargaCanalDTO rows through
        /// ProcessoCargaCanal.
        /// </summary>
        public Retorno ImportarCargaCanal(List<CargaCanalDTO> ListaCanal)
        {
            Retorno retorno = new Retorno();

            try
            {
                // With three Canal rows where Processar reports Sucesso false, the caller receives
                // Sucesso false and the template-check message, no matter which of the three rows
                // was the cause.
                Retorno retornoProcessamento = new ProcessoCargaCanal(ListaCanal).Processar();


                if (retornoProcessamento.Sucesso == true)
                {
                    // The success text is identical across every import method, so the message
                    // alone does not show which kind of load ran.
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                // An exception is reported to the caller with the same wording as a rejected Canal
                // load.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            return retorno;
        }

        /// <summary>
        /// Loads Diretoria rows through ProcessoCargaDiretoria with the same success and failure
        /// mapping as the other imports.
        /// </summary>
        public Retorno ImportarCargaDiretoria(List<CargaDiretoriaDTO> ListaDiretoria)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The list reaches the process exactly as received; nothing is filtered or checked
                // at this level before Processar runs.
                Retorno retornoProcessamento = new ProcessoCargaDiretoria(ListaDiretoria).Processar();


                if (retornoProcessamento.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    // Any outcome other than an explicit true is reported with the generic
                    // template message.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                // Exceptions are folded into the same failed result as a rejected load.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            return retorno;
        }

        /// <summary>
        /// Loads Regional rows through ProcessoCargaRegional; the caller sees only success or the
        /// generic template error.
        /// </summary>
        public Retorno ImportarCargaRegional(List<CargaRegionalDTO> ListaRegional)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The process object exists only for this call; a second import builds a new one.
                Retorno retornoProcessamento = new ProcessoCargaRegional(ListaRegional).Processar();


                if (retornoProcessamento.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    // A failed Regional load hides its own reason behind the shared message.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            return retorno;
        }

        /// <summary>
        /// Loads Filial rows through ProcessoCargaFilial with the same success and failure mapping
        /// as the other imports.
        /// </summary>
        public Retorno ImportarCargaFilial(List<CargaFilialDTO> ListaFilial)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The process is built and run in one expression, so a failure in either step is
                // handled by the catch below.
                Retorno retornoProcessamento = new ProcessoCargaFilial(ListaFilial).Processar();


                if (retornoProcessamento.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    // A rejection from the Filial process is reduced to the shared failure text.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            return retorno;
        }

        /// <summary>
        /// Loads Produto rows through ProcessoCargaProduto; only the success flag of the process
        /// result is used.
        /// </summary>
        public Retorno ImportarCargaProduto(List<CargaProdutoDTO> ListaProduto)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The list goes to the process unchanged; any checking of individual Produto
                // records is left to Processar.
                Retorno retornoProcessamento = new ProcessoCargaProduto(ListaProduto).Processar();


                if (retornoProcessamento.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    // A failed Produto load returns the same wording as every other import.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            return retorno;
        }

        /// <summary>
        /// Loads Marca rows through ProcessoCargaMarca with the shared fixed-message mapping.
        /// </summary>
        public Retorno ImportarCargaMarca(List<CargaMarcaDTO> ListaMarca)
        {
            Retorno retorno = new Retorno();

            try
            {
                // A new ProcessoCargaMarca is created on each call, so nothing carries over
                // between two Marca loads.
                Retorno retornoProcessamento = new ProcessoCargaMarca(ListaMarca).Processar();


                if (retornoProcessamento.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    // The caller cannot tell from this message which Marca record did not fit the
                    // template.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            return retorno;
        }

        /// <summary>
        /// Loads Categoria rows through ProcessoCargaCategoria with the shared fixed-message
        /// mapping.
        /// </summary>
        public Retorno ImportarCargaCategoria(List<CargaCategoriaDTO> ListaCategoria)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The whole Categoria list is handed to the process in one call, and only its
                // success flag is read afterwards.
                Retorno retornoProcessamento = new ProcessoCargaCategoria(ListaCategoria).Processar();


                if (retornoProcessamento.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    // A failed Categoria load reports only the generic template message.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            return retorno;
        }

        /// <summary>
        /// Loads SubCategoria rows through ProcessoCargaSubCategoria with the shared fixed-message
        /// mapping.
        /// </summary>
        public Retorno ImportarCargaSubCategoria(List<CargaSubCategoriaDTO> ListaSubCategoria)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The list is passed through unchanged, just as in the other import methods.
                Retorno retornoProcessamento = new ProcessoCargaSubCategoria(ListaSubCategoria).Processar();


                if (retornoProcessamento.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    // A failed SubCategoria load reports only the generic template message.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            return retorno;
        }

        /// <summary>
        /// Loads Familia rows through ProcessoCargaFamilia with the shared fixed-message mapping.
        /// </summary>
        public Retorno ImportarCargaFamilia(List<CargaFamiliaDTO> ListaFamilia)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The Familia list goes to a freshly built process, and only the success flag of
                // its result is used.
                Retorno retornoProcessamento = new ProcessoCargaFamilia(ListaFamilia).Processar();


                if (retornoProcessamento.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    // A failed Familia load reports only the generic template message.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            return retorno;
        }



        #endregion

        #region ServicosFacilities

        /// <summary>
        /// Loads Cronograma rows through ProcessoCargaCronograma, grouped under ServicosFacilities
        /// but mapped to results exactly like the imports above.
        /// </summary>
        public Retorno ImportarCargaCronograma(List<CargaCronogramaDTO> ListaCronograma)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The Cronograma list reaches Processar unchanged, in one call, just like the
                // other loads.
                Retorno retornoProcessamento = new ProcessoCargaCronograma(ListaCronograma).Processar();


                if (retornoProcessamento.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcessamento.Sucesso;
                    retorno.Mensagem = "Carga realizada com sucesso";
                }
                else
                {
                    // A rejected Cronograma load is shown with the same template message as the
                    // other loads.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
                }


            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";
            }

            return retorno;
        }
        #endregion

        #region[Canal]

        /// <summary>
        /// Passes IdEmpresa, Status and CampoBusca straight to CanalBusiness and returns its
        /// DataSet; unlike the imports, a business failure message is passed through to the caller
        /// rather than replaced.
        /// </summary>
        public Retorno<DataSet> SelectCadastroCanal(int IdEmpresa, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // No filter value is checked or changed here, so an empty or null CampoBusca
                // reaches CanalBusiness as given.
                Retorno<DataSet> retornoQuery = new CanalBusiness().SelectCadastroCanal(IdEmpresa, Status, CampoBusca);

                if (retornoQuery.Sucesso == true)
                {
                    // On success only Data is copied; Sucesso and Mensagem keep whatever the new
                    // Retorno<DataSet> started with.
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    // Both the flag and the message come straight from the business result, so the
                    // caller sees CanalBusiness's own explanation.
                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                // A fixed message is used only when an exception escapes; business-reported
                // failures keep their own text.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar canal";

            }
            return retorno;
        }

        /// <summary>
        /// Toggles the state of one Canal by id through CanalBusiness and relays the result,
        /// copying Data on success and the business message on failure.
        /// </summary>
        public Retorno AtivarDesativarCanal(int idCanal)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoQuery = new CanalBusiness().AtivarDesativarCanal(idCanal);

                if (retornoQuery.Sucesso == true)
                {
                    // Sucesso is not set on this path, so success is shown only by the default of
                    // a new Retorno plus the copied Data.
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                // Only exceptions get this fixed wording; an ordinary failure uses CanalBusiness's
                // message.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";


            }
            return retorno;

        }

        /// <summary>
        /// Creates a Canal through ProcessoCadastroCanal rather than CanalBusiness, then maps the
        /// outcome to fixed save or error messages.
        /// </summary>
        public Retorno InsertCanal(CanalCadastroDTO canal)
        {
            Retorno retorno = new Retorno();

            try
            {

                // The DTO goes to the process unchanged; whatever Processar reports in Mensagem is
                // discarded below.
                Retorno retornoProcesso = new ProcessoCadastroCanal(canal).Processar();


                if (retornoProcesso.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Canal salvo com sucesso";
                }
                else
                {
                    // The failure message differs in wording from the one used for exceptions,
                    // which is the only way a caller can tell the two apart.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir canal";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir canal";

            }

            return retorno;

        }


        /// <summary>
        /// Updates a Canal by calling CanalBusiness directly, without the registration process used
        /// by InsertCanal, so any steps that process adds do not run on update.
        /// </summary>
        public Retorno AlterarCanal(CanalCadastroDTO canalDTO)
        {
            Retorno retorno = new Retorno();

            try
            {

                // The same CanalCadastroDTO type is used for insert and update, so a DTO read by
                // SelectCanalUpdate can be passed straight in here.
                Retorno retornoQuery = new CanalBusiness().AlterarCanal(canalDTO);


                if (retornoQuery.Sucesso == true)
                {
                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = "Canal alterado com sucesso";
                }
                else
                {
                    // The business message is replaced, so the caller gets fixed text instead of
                    // the reason reported by CanalBusiness.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir canal";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir canal";

            }

            return retorno;

        }


        /// <summary>
        /// Reads one Canal as a CanalCadastroDTO, the type accepted by InsertCanal and
        /// AlterarCanal, so its Data can be sent back to AlterarCanal after changes.
        /// </summary>
        public Retorno<CanalCadastroDTO> SelectCanalUpdate(int IdCanal)
        {
            Retorno<CanalCadastroDTO> retorno = new Retorno<CanalCadastroDTO>();
            try
            {
                Retorno<CanalCadastroDTO> retornoQuery = new CanalBusiness().SelectCanal(IdCanal);

                if (retornoQuery.Sucesso == true)
                {
                    // On success only Data is copied, as in the search methods.
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    // Unlike SelectCadastroCanal, the flag is forced to false here rather than
                    // copied, while the message still comes from CanalBusiness.
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar canal";

            }
            return retorno;
        }

        #endregion

        #region[Diretoria]

        /// <summary>
        /// Filtered Diretoria search with the same pass-through rules as the Canal search: Data on
        /// success, the business flag and message on failure.
        /// </summary>
        public Retorno<DataSet> SelectCadastroDiretoria(int IdEmpresa, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // IdEmpresa, Status and CampoBusca are forwarded unchanged to DiretoriaBusiness.
                Retorno<DataSet> retornoQuery = new DiretoriaBusiness().SelectCadastroDiretoria(IdEmpresa, Status, CampoBusca);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    // A failure keeps DiretoriaBusiness's own flag and message rather than a fixed
                    // text.
                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar diretoria";

            }
            return retorno;
        }

        /// <summary>
        /// Toggles one Diretoria by id through DiretoriaBusiness, relaying Data on success and the
        /// business message on failure.
        /// </summary>
        public Retorno AtivarDesativarDiretoria(int idDiretoria)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoQuery = new DiretoriaBusiness().AtivarDesativarDiretoria(idDiretoria);

                if (retornoQuery.Sucesso == true)
                {
                    // As in the Canal toggle, Sucesso is not assigned on success.
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";


            }
            return retorno;

        }

        /// <summary>
        /// Creates a Diretoria through ProcessoCadastroDiretoria and maps the outcome to fixed
        /// messages, mirroring InsertCanal.
        /// </summary>
        public Retorno InsertDiretoria(DiretoriaCadastroDTO Diretoria)
        {
            Retorno retorno = new Retorno();

            try
            {

                // The process is built and run per call, and only its success flag is read.
                Retorno retornoProcesso = new ProcessoCadastroDiretoria(Diretoria).Processar();


                if (retornoProcesso.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Diretoria salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir diretoria";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir diretoria";

            }

            return retorno;

        }


        /// <summary>
        /// Updates a Diretoria by calling DiretoriaBusiness directly, the same route AlterarCanal
        /// takes.
        /// </summary>
        public Retorno AlterarDiretoria(DiretoriaCadastroDTO DiretoriaDTO)
        {
            Retorno retorno = new Retorno();

            try
            {

                // A Diretoria read by SelectDiretoriaUpdate has the matching DTO type and can be
                // passed here.
                Retorno retornoQuery = new DiretoriaBusiness().AlterarDiretoria(DiretoriaDTO);


                if (retornoQuery.Sucesso == true)
                {
                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = "Diretoria alterado com sucesso";
                }
                else
                {
                    // The business message is replaced by fixed text on failure.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir diretoria";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir diretoria";

            }

            return retorno;

        }


        /// <summary>
        /// Reads one Diretoria as a DiretoriaCadastroDTO, forcing Sucesso to false on failure while
        /// keeping the business message.
        /// </summary>
        public Retorno<DiretoriaCadastroDTO> SelectDiretoriaUpdate(int IdDiretoria)
        {
            Retorno<DiretoriaCadastroDTO> retorno = new Retorno<DiretoriaCadastroDTO>();
            try
            {
                // Only the id is passed; a lookup that finds nothing is reported through the
                // business result rather than checked here.
                Retorno<DiretoriaCadastroDTO> retornoQuery = new DiretoriaBusiness().SelectDiretoria(IdDiretoria);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar diretoria";

            }
            return retorno;
        }
        #endregion

        #region[Regional]

        /// <summary>
        /// Filtered Regional search with the same pass-through rules as the Canal and Diretoria
        /// searches.
        /// </summary>
        public Retorno<DataSet> SelectCadastroRegional(int IdEmpresa, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // The filters are forwarded unchanged to RegionalBusiness.
                Retorno<DataSet> retornoQuery = new RegionalBusiness().SelectCadastroRegional(IdEmpresa, Status, CampoBusca);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    // A business failure reaches the caller with its original flag and message.
                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar regional";

            }
            return retorno;
        }

        /// <summary>
        /// Toggles one Regional by id through RegionalBusiness, relaying Data on success and the
        /// business message on failure.
        /// </summary>
        public Retorno AtivarDesativarRegional(int idRegional)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoQuery = new RegionalBusiness().AtivarDesativarRegional(idRegional);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";


            }
            return retorno;

        }

        /// <summary>
        /// Creates a Regional through ProcessoCadastroRegional and maps the outcome to fixed
        /// messages.
        /// </summary>
        public Retorno InsertRegional(RegionalCadastroDTO Regional)
        {
            Retorno retorno = new Retorno();

            try
            {

                // Only Sucesso from the process result is used; its message is dropped.
                Retorno retornoProcesso = new ProcessoCadastroRegional(Regional).Processar();


                if (retornoProcesso.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Regional salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir regional";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir regional";

            }

            return retorno;

        }


        /// <summary>
        /// Unlike the Canal, Diretoria, Filial and Marca updates, Regional updates go through their
        /// own process, ProcessoAlteracaoRegional, rather than straight to the business class, so
        /// anything that process does before saving applies only here.
        /// </summary>
        public Retorno AlterarRegional(RegionalCadastroDTO RegionalDTO)
        {
            Retorno retorno = new Retorno();

            try
            {

                // The process is built from the DTO and run in one step, so constructor and
                // Processar failures both fall to the catch.
                Retorno retornoProcesso = new ProcessoAlteracaoRegional(RegionalDTO).Processar();


                if (retornoProcesso.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Regional alterado com sucesso";
                }
                else
                {
                    // A rejected update returns fixed text; the process's reason is not passed on.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir regional";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir regional";

            }

            return retorno;

        }


        /// <summary>
        /// Reads one Regional as a RegionalCadastroDTO, the same type AlterarRegional takes.
        /// </summary>
        public Retorno<RegionalCadastroDTO> SelectRegionalUpdate(int IdRegional)
        {
            Retorno<RegionalCadastroDTO> retorno = new Retorno<RegionalCadastroDTO>();
            try
            {
                Retorno<RegionalCadastroDTO> retornoQuery = new RegionalBusiness().SelectRegional(IdRegional);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    // The flag is forced to false and the RegionalBusiness message is kept.
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar regional";

            }
            return retorno;
        }
        #endregion

        #region[Filial]

        /// <summary>
        /// Filtered Filial search, forwarding the filters to FilialBusiness and passing its failure
        /// details through.
        /// </summary>
        public Retorno<DataSet> SelectCadastroFilial(int IdEmpresa, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // IdEmpresa, Status and CampoBusca reach FilialBusiness exactly as received.
                Retorno<DataSet> retornoQuery = new FilialBusiness().SelectCadastroFilial(IdEmpresa, Status, CampoBusca);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar filial";

            }
            return retorno;
        }

        /// <summary>
        /// Toggles one Filial by id through FilialBusiness, relaying Data on success and the
        /// business message on failure.
        /// </summary>
        public Retorno AtivarDesativarFilial(int idFilial)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoQuery = new FilialBusiness().AtivarDesativarFilial(idFilial);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";


            }
            return retorno;

        }

        /// <summary>
        /// Creates a Filial through ProcessoCadastroFilial and maps the outcome to fixed messages.
        /// </summary>
        public Retorno InsertFilial(FilialCadastroDTO Filial)
        {
            Retorno retorno = new Retorno();

            try
            {

                // Only the success flag of the process result decides which message is returned.
                Retorno retornoProcesso = new ProcessoCadastroFilial(Filial).Processar();


                if (retornoProcesso.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Filial salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir filial";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir filial";

            }

            return retorno;

        }


        /// <summary>
        /// Updates a Filial by calling FilialBusiness directly, the same route as the Canal and
        /// Diretoria updates.
        /// </summary>
        public Retorno AlterarFilial(FilialCadastroDTO FilialDTO)
        {
            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoQuery = new FilialBusiness().AlterarFilial(FilialDTO);


                if (retornoQuery.Sucesso == true)
                {
                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = "Filial alterado com sucesso";
                }
                else
                {
                    // The FilialBusiness reason is replaced by fixed text on failure.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir filial";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir filial";

            }

            return retorno;

        }


        /// <summary>
        /// Reads one Filial as a FilialCadastroDTO so its Data can be sent back to AlterarFilial.
        /// </summary>
        public Retorno<FilialCadastroDTO> SelectFilialUpdate(int IdFilial)
        {
            Retorno<FilialCadastroDTO> retorno = new Retorno<FilialCadastroDTO>();
            try
            {
                Retorno<FilialCadastroDTO> retornoQuery = new FilialBusiness().SelectFilial(IdFilial);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    // The flag is forced to false while the business message is kept.
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar filial";

            }
            return retorno;
        }
        #endregion

        #region[Marca]

        /// <summary>
        /// Filtered Marca search, forwarding the filters to MarcaBusiness and passing its failure
        /// details through.
        /// </summary>
        public Retorno<DataSet> SelectCadastroMarca(int IdEmpresa, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // The filters are forwarded unchanged; success returns only the DataSet in Data.
                Retorno<DataSet> retornoQuery = new MarcaBusiness().SelectCadastroMarca(IdEmpresa, Status, CampoBusca);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar marca";

            }
            return retorno;
        }

        /// <summary>
        /// Toggles one Marca by id through MarcaBusiness, relaying Data on success and the business
        /// message on failure.
        /// </summary>
        public Retorno AtivarDesativarMarca(int idMarca)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoQuery = new MarcaBusiness().AtivarDesativarMarca(idMarca);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";


            }
            return retorno;

        }

        /// <summary>
        /// Creates a Marca through ProcessoCadastroMarca and maps the outcome to fixed messages.
        /// </summary>
        public Retorno InsertMarca(MarcaCadastroDTO marca)
        {
            Retorno retorno = new Retorno();

            try
            {

                // The DTO reaches the process unchanged, and the process result's message is not
                // used.
                Retorno retornoProcesso = new ProcessoCadastroMarca(marca).Processar();


                if (retornoProcesso.Sucesso == true)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Marca salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir marca";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir marca";

            }

            return retorno;

        }


        /// <summary>
        /// Updates a Marca by calling MarcaBusiness directly rather than through a process.
        /// </summary>
        public Retorno AlterarMarca(MarcaCadastroDTO marcaDTO)
        {
            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoQuery = new MarcaBusiness().AlterarMarca(marcaDTO);


                if (retornoQuery.Sucesso == true)
                {
                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = "Marca alterado com sucesso";
                }
                else
                {
                    // The MarcaBusiness reason is replaced by fixed text on failure.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir marca";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir marca";

            }

            return retorno;

        }


        /// <summary>
        /// Reads one Marca as a MarcaCadastroDTO so its Data can be sent back to AlterarMarca.
        /// </summary>
        public Retorno<MarcaCadastroDTO> SelectMarcaUpdate(int IdMarca)
        {
            Retorno<MarcaCadastroDTO> retorno = new Retorno<MarcaCadastroDTO>();
            try
            {
                Retorno<MarcaCadastroDTO> retornoQuery = new MarcaBusiness().SelectMarca(IdMarca);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    // The flag is forced to false and the business message is kept.
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar marca";

            }
            return retorno;
        }



        #endregion

        #region[Categoria]

        /// <summary>
        /// Filtered Categoria search, forwarding the filters to CategoriaBusiness and passing its
        /// failure details through.
        /// </summary>
        public Retorno<DataSet> SelectCadastroCategoria(int IdEmpresa, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // IdEmpresa, Status and CampoBusca reach CategoriaBusiness as received; only Data
                // is taken on success.
                Retorno<DataSet> retornoQuery = new CategoriaBusiness().SelectCadastroCategoria(IdEmpresa, Status, CampoBusca);

                if (retornoQuery.Sucesso == true)
                {
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar categoria";

            }
            return retorno;
        }

        /// <summary>
        /// Toggles one Categoria by id through CategoriaBusiness, relaying Data on success and the
        /// business message on failure.
        /// </summary>
        public Retorno AtivarDesativarCategoria(int idCategoria)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoQuery = new CategoriaBusiness().AtivarDesativarCategoria(idCategoria);

                if (retornoQuery.Sucesso == true)
                {
                    // Sucesso is left unassigned on success, as in the other toggles.
                    retorno.Data = retornoQuery.Data;
                }
                else
                {

                    retorno.Sucesso = retornoQuery.Sucesso;
                    retorno.Mensagem = retornoQuery.Mensagem;

                }
            }
            catch (Exception ex)
            {
                // Only an escaped exception gets this fixed text; ordinary failures keep
                // CategoriaBusiness's message.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";


            }
            return retorno;

        }

        #endregion




    }
}
