/*
 * Exposes service operations for external requests, time tracking, leave types, IS contacts,
 * user-client portfolios, clients, forms and evaluations. Each call is handed to a newly built
 * business or process object, and its result is rewrapped in a new Retorno. Queries pass the
 * business Data through on success and copy Sucesso and Mensagem on failure. The InsertStatus,
 * Update and InsertUpdate operations replace the business message with fixed Portuguese text.
 * Every method catches any exception and returns a failed Retorno with a fixed message. No fields
 * are used, so methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MibeTec.ServicosFacilities;
using MibeTec.GestaoPontos;
using QualeMex.ServicosFacilities;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using MibeTec.Usuarios;
using QualeMex.Global;
using MibeTec.Global;
using QualeMex.Clientes;
using MibeTec.Clientes;
using QualeMex.Formularios;
using MibeTec.Formularios;
using QualeMex.GestaoPontos;
using QualeMex.Avaliacoes;
using MibeTec.Avaliacoes;

namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal : IServiceWebGlobal
    {
        #region Solicitacao Externa

        /// <summary>
        /// Returns the external-request rows for the PDF report, filtered by company, logged user,
        /// status ids and the DataInicio–DataTermino range. All of these are forwarded unchanged to
        /// SolicitacaoExternaBusiness, so a null or empty IdStatus is interpreted there, not here.
        /// On success only Data is copied. The business Mensagem is dropped, and Sucesso is left as
        /// the new wrapper's constructor set it.
        /// </summary>
        public Retorno<List<RetornoSolicitacaoExternaDTO>> SelectSolicitacaoExternaPDF(int IdEmpresa, int IdUsuarioLogado, int[] IdStatus, DateTime DataInicio, DateTime DataTermino)
        {
            // A fresh wrapper is returned instead of returnRetorno itself, so only the fields
            // chosen below reach the caller.
            Retorno<List<RetornoSolicitacaoExternaDTO>> retorno = new Retorno<List<RetornoSolicitacaoExternaDTO>>();
            try
            {
                Retorno<List<RetornoSolicitacaoExternaDTO>> returnRetorno = new SolicitacaoExternaBusiness().SelectSolicitacaoExternaPDF(IdEmpresa, IdUsuarioLogado, IdStatus, DataInicio, DataTermino);

                // This success/failure split is repeated by every query in this class. Callers
                // should test Sucesso before reading Data, because on failure Data is never
                // assigned.
                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    // Copies the business failure verbatim, so the caller sees the business
                    // layer's own message rather than a text fixed here.
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // The exception object is not kept. The caller gets only this fixed message, and
                // nothing in this method records the original error.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Saves a status for an external request. The int returned by the business call is not
        /// passed back: the caller receives only Sucesso and a fixed message. The business Mensagem
        /// is replaced even on failure, so a business failure and a thrown exception look the same
        /// to the caller, since both yield "Erro ao salvar".
        /// </summary>
        public Retorno InsertStatusSolicitacaoExterna(SolicitacaoExternaDTO respostaEditavel)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno<int> returnRetorno = new SolicitacaoExternaBusiness().InsertStatusSolicitacaoExterna(respostaEditavel);
                if (returnRetorno.Sucesso)
                {
                    // Inside this branch Sucesso is known to be true, so copying it is equivalent
                    // to setting true.
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = "salvo com sucesso";
                }
                else
                {
                    // The business Mensagem is deliberately not copied; any detail it carried is
                    // lost at this boundary.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar";
            }

            return retorno;
        }
        #endregion

        #region Gestão Ponto

        /// <summary>
        /// Returns a DataSet of time entries for a company, filtered by the logged user, lists of
        /// user ids and approver ids, and a date range. The same six-parameter shape is shared by
        /// the next three DataSet methods and the two list methods further down. They differ only
        /// in which GestaoPontoBusiness method is called and in the result type. Null or empty id
        /// arrays are forwarded unchanged.
        /// </summary>
        public Retorno<DataSet> SelectGestaoPonto(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> returnRetorno = new GestaoPontoBusiness().SelectGestaoPonto(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // The same generic data-error message is used by every time-tracking query, so the
                // caller cannot tell from the text which query failed.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }

            return retorno;
        }

        /// <summary>
        /// Same filters as SelectGestaoPonto, but routed to the business method named for
        /// extraction. The shape of the returned DataSet is defined by that business method.
        /// </summary>
        public Retorno<DataSet> SelectGestaoPontoExtracao(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> returnRetorno = new GestaoPontoBusiness().SelectGestaoPontoExtracao(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }

            return retorno;
        }

        /// <summary>
        /// DataSet variant of the espelho/abono query. A typed-list counterpart for PDF output is
        /// SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF, so a change to filters usually needs
        /// to be made in both.
        /// </summary>
        public Retorno<DataSet> SelectGestaoPontoApontamentosEspelhoPontoAbono(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> returnRetorno = new GestaoPontoBusiness().SelectGestaoPontoApontamentosEspelhoPontoAbono(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }

            return retorno;
        }

        /// <summary>
        /// DataSet query for the extraction of apontamentos, with the same six filters passed
        /// straight through.
        /// </summary>
        public Retorno<DataSet> SelectGestaoPontoApontamentosExtracao(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> returnRetorno = new GestaoPontoBusiness().SelectGestaoPontoApontamentosExtracao(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }

            return retorno;
        }

        /// <summary>
        /// Unlike the other time queries, this takes no company, logged-user or approver id. Only
        /// the single user id and the date range reach the business call.
        /// </summary>
        public Retorno<List<RetornoGestaoPontoDTO>> SelectGestaoPontoPorIdUsuarioReferencia(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RetornoGestaoPontoDTO>> retorno = new Retorno<List<RetornoGestaoPontoDTO>>();
            try
            {
                Retorno<List<RetornoGestaoPontoDTO>> returnRetorno = new GestaoPontoBusiness().SelectGestaoPontoPorIdUsuarioReferencia(IdUsuario, DataInicio, DataTermino);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns typed GestaoPontoEspelhoPontoDTO rows instead of a DataSet, for the same filter
        /// set as the DataSet queries above.
        /// </summary>
        public Retorno<List<GestaoPontoEspelhoPontoDTO>> SelectGestaoPontoApontamentosEspelhoPonto(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GestaoPontoEspelhoPontoDTO>> retorno = new Retorno<List<GestaoPontoEspelhoPontoDTO>>();
            try
            {
                Retorno<List<GestaoPontoEspelhoPontoDTO>> returnRetorno = new GestaoPontoBusiness().SelectGestaoPontoApontamentosEspelhoPonto(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }

            return retorno;
        }

        /// <summary>
        /// Typed-list twin of SelectGestaoPontoApontamentosEspelhoPontoAbono. Both take identical
        /// arguments, so callers choose between them by the result type they need.
        /// </summary>
        public Retorno<List<GestaoPontoEspelhoPontoAbonoDTO>> SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GestaoPontoEspelhoPontoAbonoDTO>> retorno = new Retorno<List<GestaoPontoEspelhoPontoAbonoDTO>>();
            try
            {
                Retorno<List<GestaoPontoEspelhoPontoAbonoDTO>> returnRetorno = new GestaoPontoBusiness().SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }

            return retorno;
        }

        /// <summary>
        /// Sends a list of edited time entries to the business layer in a single call. The list is
        /// not iterated or checked here, so a null or empty list reaches GestaoPontoBusiness
        /// unchanged. The int result is discarded, and the caller gets only Sucesso and a fixed
        /// message.
        /// </summary>
        public Retorno UpdateGestaoPonto(List<RetornoGestaoPontoDTO> retornoGestaoPonto)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno<int> returnRetorno = new GestaoPontoBusiness().UpdateGestaoPonto(retornoGestaoPonto);
                if (returnRetorno.Sucesso)
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = "Apontamento alterado com sucesso";
                }
                else
                {
                    // The same text is used for a business failure and for an exception below, so
                    // the two cases cannot be told apart by the caller.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao alterar apontamento";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar apontamento";
            }

            return retorno;
        }
        #endregion

        #region Usuario Afastamento

        #region Tipo Usuario Afastamento
        /// <summary>
        /// Lists the leave types configured for one company. Results and failures pass through with
        /// the shared query pattern.
        /// </summary>
        public Retorno<List<TipoUsuarioAfastamentoDTO>> SelectTipoUsuarioAfastamentoPorEmpresa(int IdEmpresa)
        {
            Retorno<List<TipoUsuarioAfastamentoDTO>> retorno = new Retorno<List<TipoUsuarioAfastamentoDTO>>();
            try
            {
                Retorno<List<TipoUsuarioAfastamentoDTO>> returnRetorno = new UsuarioAfastamentoBusiness().SelectTipoUsuarioAfastamentoPorEmpresa(IdEmpresa);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // Fixed message for an exception; a business failure instead returns the business
                // Mensagem, copied above.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Tipo Usuario Afastamento!";
            }
            return retorno;
        }
        #endregion
        #endregion

        #region Contato IS
        /// <summary>
        /// Loads one IS contact by its Id. What happens for an unknown Id, whether it is a failure
        /// or a success with empty Data, is decided by ContatoISBusiness and passed on unchanged.
        /// </summary>
        public Retorno<ContatoISDTO> SelectContatoISPorId(int Id)
        {
            Retorno<ContatoISDTO> retorno = new Retorno<ContatoISDTO>();
            try
            {
                Retorno<ContatoISDTO> returnRetorno = new ContatoISBusiness().SelectContatoISPorId(Id);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o contato";
            }
            return retorno;
        }
        /// <summary>
        /// Lists IS contacts for a company and user, filtered by the Status flag and the free-text
        /// CampoBusca. A null or empty CampoBusca is forwarded as is.
        /// </summary>
        public Retorno<DataSet> SelectContatoIS(int IdEmpresa,int IdUsuario, bool Status,string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> returnRetorno = new ContatoISBusiness().SelectContatoIS(IdEmpresa, IdUsuario, Status, CampoBusca);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o contato";
            }
            return retorno;
        }

        /// <summary>
        /// Export variant of SelectContatoIS with the same four arguments. Its exception message
        /// refers to a document rather than a contact.
        /// </summary>
        public Retorno<DataSet> SelectContatoISExtrair(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> returnRetorno = new ContatoISBusiness().SelectContatoISExtrair(IdEmpresa, IdUsuario, Status, CampoBusca);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o documento";
            }
            return retorno;
        }

        /// <summary>
        /// Only the contact Id reaches ContatoISBusiness.AtivarDesativar, with no target state. The
        /// state the contact ends in is decided by the business layer. On success the non-generic
        /// Retorno's Data is copied, unlike the insert/update methods, which copy no data.
        /// </summary>
        public Retorno AtivarDesativarContatoIS(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno returnRetorno = new ContatoISBusiness().AtivarDesativar(Id);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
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
        /// A single business call handles both insert and update of an IS contact. The caller
        /// cannot learn which one happened: the int result is discarded, and the messages are
        /// fixed. Success reports "alterado", a business failure reports "incluir", and an
        /// exception reports "inserir", whatever the actual operation was.
        /// </summary>
        public Retorno InsertUpdateContatoIS(ContatoISDTO contatoIS)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno<int> returnRetorno = new ContatoISBusiness().InsertUpdateContatoIS(contatoIS);
                if (returnRetorno.Sucesso)
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = "Contato alterado com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir contato";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir contato";
            }

            return retorno;
        }

        /// <summary>
        /// Lists the IS job-title types of a company, using the same pass-through query pattern.
        /// </summary>
        public Retorno<List<TipoCargoISDTO>> SelectTipoCargoIS(int IdEmpresa)
        {
            Retorno<List<TipoCargoISDTO>> retorno = new Retorno<List<TipoCargoISDTO>>();
            try
            {
                Retorno<List<TipoCargoISDTO>> returnRetorno = new ContatoISBusiness().SelectTipoCargoIS(IdEmpresa);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o cargos";
            }
            return retorno;
        }
        #endregion

        #region Usuario Cliente
        /// <summary>
        /// Loads one user-client portfolio record by Id. Its messages refer to the "carteira
        /// cliente", which is the term used by every method in this region.
        /// </summary>
        public Retorno<UsuarioClienteCadastroDTO> SelectUsuarioClientePorId(int Id)
        {
            Retorno<UsuarioClienteCadastroDTO> retorno = new Retorno<UsuarioClienteCadastroDTO>();
            try
            {
                Retorno<UsuarioClienteCadastroDTO> returnRetorno = new UsuarioClienteBusiness().SelectUsuarioClientePorId(Id);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a carteira cliente";
            }
            return retorno;
        }

        /// <summary>
        /// Lists user-client links for a company, filtered by arrays of user ids and client ids and
        /// by the Status flag. Null or empty arrays are forwarded to UsuarioClienteBusiness without
        /// checks.
        /// </summary>
        public Retorno<DataSet> SelectUsuarioClienteCadastro(int IdEmpresa, int[] IdUsuarios, int[] IdCliente, bool Status)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> returnRetorno = new UsuarioClienteBusiness().SelectUsuarioClienteCadastro(IdEmpresa, IdUsuarios, IdCliente, Status);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a carteira cliente";
            }
            return retorno;
        }

        /// <summary>
        /// Export twin of SelectUsuarioClienteCadastro, taking the same four arguments, so filter
        /// changes usually apply to both.
        /// </summary>
        public Retorno<DataSet> SelectUsuarioClienteExtrair(int IdEmpresa, int[] IdUsuarios, int[] IdCliente, bool Status)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> returnRetorno = new UsuarioClienteBusiness().SelectUsuarioClienteExtrair(IdEmpresa, IdUsuarios, IdCliente, Status);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a carteira cliente";
            }
            return retorno;
        }

        /// <summary>
        /// Mirrors AtivarDesativarContatoIS for user-client records: only the Id is sent, and the
        /// business layer decides the resulting state. On success, Data from the non-generic
        /// Retorno is copied.
        /// </summary>
        public Retorno AtivarDesativarUsuarioCliente(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno returnRetorno = new UsuarioClienteBusiness().AtivarDesativar(Id);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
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
        /// Insert-or-update for a user-client record in one business call. As with
        /// InsertUpdateContatoIS, the returned int is dropped, and all three outcomes use fixed
        /// messages that do not reveal whether an insert or an update occurred.
        /// </summary>
        public Retorno InsertUpdateUsuarioCliente(UsuarioClienteCadastroDTO usuarioCliente)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno<int> returnRetorno = new UsuarioClienteBusiness().InsertUpdateUsuarioCliente(usuarioCliente);
                if (returnRetorno.Sucesso)
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = "Carteira cliente alterada com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir carteira cliente";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir carteira cliente";
            }

            return retorno;
        }
        #endregion

        #region Servico Cliente

        /// <summary>
        /// Looks up a client within a company by its string code. The code is passed unchanged, so
        /// trimming, case or a null value are handled, or not, by ClienteBusiness.
        /// </summary>
        public Retorno<ClienteDTO> SelectClientePorCodigoIS(int IdEmpresa, string Codigo)
        {
            Retorno<ClienteDTO> retorno = new Retorno<ClienteDTO>();
            try
            {
                Retorno<ClienteDTO> returnRetorno = new ClienteBusiness().SelectClientePorCodigoIS(IdEmpresa, Codigo);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o cliente!";
            }

            return retorno;
        }

        /// <summary>
        /// Looks up a client within a company by numeric Id. It shares the error text with
        /// SelectClientePorCodigoIS, so the caller cannot tell the two lookups apart from a failure
        /// message.
        /// </summary>
        public Retorno<ClienteDTO> SelectClientePorCodigoId(int IdEmpresa, int Id)
        {
            Retorno<ClienteDTO> retorno = new Retorno<ClienteDTO>();
            try
            {
                Retorno<ClienteDTO> returnRetorno = new ClienteBusiness().SelectClientePorCodigoId(IdEmpresa, Id);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o cliente!";
            }

            return retorno;
        }

        #endregion

        #region Formulario

        /// <summary>
        /// Lists the forms available for a user. All five form queries use one identical exception
        /// message, whatever the lookup.
        /// </summary>
        public Retorno<List<FormularioDTO>> SelectFormulario(int IdUsuario)
        {
            Retorno<List<FormularioDTO>> retorno = new Retorno<List<FormularioDTO>>();
            try
            {
                Retorno<List<FormularioDTO>> returnRetorno = new FormularioBusiness().SelectFormulario(IdUsuario);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return retorno;
        }

        /// <summary>
        /// Lists the questionnaires of one form, scoped to the given user as well as the form.
        /// </summary>
        public Retorno<List<QuestionarioDTO>> SelectQuestionarioPorFormulario(int IdUsuario, int IdFormulario)
        {
            Retorno<List<QuestionarioDTO>> retorno = new Retorno<List<QuestionarioDTO>>();
            try
            {
                Retorno<List<QuestionarioDTO>> returnRetorno = new FormularioBusiness().SelectQuestionarioPorFormulario(IdUsuario, IdFormulario);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return retorno;
        }

        /// <summary>
        /// Returns the questionnaire hierarchy for a whole form. Its sibling below does the same
        /// starting from a single questionnaire.
        /// </summary>
        public Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquiaPorFormulario(int IdUsuario, int IdFormulario)
        {
            Retorno<List<QuestionarioHierarquiaDTO>> retorno = new Retorno<List<QuestionarioHierarquiaDTO>>();
            try
            {
                Retorno<List<QuestionarioHierarquiaDTO>> returnRetorno = new FormularioBusiness().SelectQuestionarioHierarquiaPorFormulario(IdUsuario, IdFormulario);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return retorno;
        }

        /// <summary>
        /// Same result type as the form-level hierarchy query, but keyed by questionnaire id
        /// instead of form id.
        /// </summary>
        public Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquiaPorQuestionario(int IdUsuario, int IdQuestionario)
        {
            Retorno<List<QuestionarioHierarquiaDTO>> retorno = new Retorno<List<QuestionarioHierarquiaDTO>>();
            try
            {
                Retorno<List<QuestionarioHierarquiaDTO>> returnRetorno = new FormularioBusiness().SelectQuestionarioHierarquiaPorQuestionario(IdUsuario, IdQuestionario);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return retorno;
        }

        /// <summary>
        /// Loads one questionnaire by id. Unlike the other form queries, no user id is passed, so
        /// no user scope is applied here.
        /// </summary>
        public Retorno<QuestionarioDTO> SelectQuestionarioPorId(int IdQuestionario)
        {
            Retorno<QuestionarioDTO> retorno = new Retorno<QuestionarioDTO>();
            try
            {
                Retorno<QuestionarioDTO> returnRetorno = new FormularioBusiness().SelectQuestionarioPorId(IdQuestionario);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return retorno;
        }
        #endregion

        #region Contato

        /// <summary>
        /// Parameter order here is IdUsuario, IdEmpresa, IdCliente, unlike most methods in this
        /// class, which take IdEmpresa first. The values are passed in this same order to
        /// ContatoBusiness, which returns ContatoISDTO items.
        /// </summary>
        public Retorno<List<ContatoISDTO>> SelectContatoEscolaPorCliente(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            Retorno<List<ContatoISDTO>> retorno = new Retorno<List<ContatoISDTO>>();
            try
            {
                Retorno<List<ContatoISDTO>> returnRetorno = new ContatoBusiness().SelectContatoEscolaPorCliente(IdUsuario, IdEmpresa, IdCliente);

                if (returnRetorno.Sucesso)
                {
                    retorno.Data = returnRetorno.Data;
                }
                else
                {
                    retorno.Sucesso = returnRetorno.Sucesso;
                    retorno.Mensagem = returnRetorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os contatos!";
            }
            return retorno;
        }

        #endregion

        #region Avaliacao
        /// <summary>
        /// Saving an evaluation is delegated to a ProcessoAvaliacaoWeb built from the DTO, and not
        /// to a business class. Processar performs the save and yields the result examined below.
        /// </summary>
        public Retorno InsertAvaliacao(AvaliacaoWebDTO avaliacao)
        {
            Retorno retorno = new Retorno();
            try
            {
                var process = new ProcessoAvaliacaoWeb(avaliacao);

                Retorno returnSave = process.Processar();

                // Both conditions must hold for Data to be copied. If Processar returns Sucesso
                // true with Data null, the else branch copies Sucesso, which is true, and the
                // process Mensagem. The caller then sees success with no Data. If Sucesso is
                // false, the failure and its message pass through unchanged.
                if (returnSave.Sucesso && returnSave.Data != null)
                {
                    retorno.Data  = returnSave.Data;
                }
                else
                {
                    retorno.Sucesso = returnSave.Sucesso;
                    retorno.Mensagem = returnSave.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the process or from Processar ends here. The error
                // is replaced by this fixed message, and the caught exception is not used.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }
            return retorno;
        }
        #endregion
    }
}
