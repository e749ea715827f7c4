/*
 * Exposes sales, stock, product-category and attendance ("Chamada") operations as methods that
 * return a Retorno or Retorno<T>, each a thin wrapper over a business or process object created
 * fresh for that call. Every method forwards its parameters unchanged, copies the inner result
 * into a new Retorno it owns, and catches any exception, turning it into a failed result whose
 * message is the "txtOcorreuErro" term translated by DicionarioRepositorio for the caller's user
 * and company. None of the shown methods reads or writes fields of this partial class, so calls
 * need no particular order. Only VerificaValorProdutos and InsertUpdateEstoqueSports open a
 * SydeRo.Context, and they pass it into the business call.
 */
using MibeTec.Base;
using MibeTec.Sports;
using QualeMex;
using QualeMex.Pedidos;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BririRex.IntegracaoSports.BS2;
using System;
using System.Collections.Generic;
using System.Data;

namespace BririRex.Web.Sports
{
    public partial class ServiceWebSports
    {
        #region Categoria Produto Sports

        /// <summary>
        /// Saves a product category through CategoriaProdutoSportsBusiness and passes its Data,
        /// Sucesso and Mensagem back to the caller. Whether the record is inserted or updated is
        /// decided by the business method, not by this wrapper.
        /// </summary>
        public Retorno InsertUpdateCategoriaProdutoSports(CategoriaProdutoSportsDTO categoriaProdutoSports)
        {
            Retorno retorno = new Retorno();

            try
            {
                // A new business instance is built on every call, so no state carries over between
                // requests.
                Retorno respSalvar = new CategoriaProdutoSportsBusiness().InsertUpdateCategoriaProdutoSports(categoriaProdutoSports);

                // On success all three of Data, Sucesso and Mensagem are copied. On failure only
                // Sucesso and Mensagem are copied, and Data stays as the new Retorno holds it.
                if (respSalvar.Sucesso)
                {
                    // Retorna os dados alterados (InformacoesAlteradas)
                    retorno.Data = respSalvar.Data;
                    retorno.Sucesso = respSalvar.Sucesso;
                    retorno.Mensagem = respSalvar.Mensagem;
                }
                else
                {
                    retorno.Sucesso = respSalvar.Sucesso;
                    retorno.Mensagem = respSalvar.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Unlike the other methods here, this lookup passes 0 as the user id and takes the
                // company id from the DTO, because the method receives no separate user parameter.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, categoriaProdutoSports.IdEmpresa, "txtOcorreuErro");
            }

            // The caller always gets a Retorno back, because every exception raised inside the try
            // is absorbed by the catch above.
            return retorno;
        }

        #endregion

        #region Venda Sports

        /// <summary>
        /// Lists sales filtered by client, date range, Ativo flag, student, sale-product and
        /// product-category ids. This layer checks none of the arrays or dates and passes them on
        /// to VendaSportsBusiness exactly as received.
        /// </summary>
        public Retorno<List<VendaSportsDTO>> SelectVendaSports(int IdUsuario, int IdEmpresa,
                                                                int[] IdCliente,
                                                                DateTime DataInicio, DateTime DataTermino,
                                                                int Ativo,
                                                                int[] IdAluno,
                                                                int[] IdVendaProdutoSports,
                                                                int[] IdCategoriaProduto)
        {
            Retorno<List<VendaSportsDTO>> retorno = new Retorno<List<VendaSportsDTO>>();

            try
            {
                // Argument order matches the business method one for one. A parameter added here
                // must be threaded through in the same position.
                Retorno<List<VendaSportsDTO>> respSelect = new VendaSportsBusiness().SelectVendaSports(IdUsuario, IdEmpresa,
                                                                                                    IdCliente,
                                                                                                    DataInicio, DataTermino,
                                                                                                    Ativo,
                                                                                                    IdAluno,
                                                                                                    IdVendaProdutoSports,
                                                                                                    IdCategoriaProduto);

                // On success only Data is copied. Sucesso and Mensagem keep whatever value a
                // freshly constructed Retorno<T> holds, and this pattern repeats in every Select
                // method below.
                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    // On failure the business flag and message are passed through untouched, so
                    // the caller sees the business layer's own wording rather than the generic
                    // error text.
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                // Any exception, including one thrown while building the business object, ends
                // here and replaces the result with a failure plus the translated generic message.
                // The exception itself is discarded.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Returns a DataSet for extraction. Unlike SelectVendaSports, it takes a free-text
        /// CampoBusca and a single IdCliente instead of an array, and it has no Ativo, student or
        /// sale-product filter.
        /// </summary>
        public Retorno<DataSet> SelectVendaSportsExtrair(int IdUsuario, int IdEmpresa,
                                                                string CampoBusca,
                                                                int IdCliente,
                                                                DateTime DataInicio, DateTime DataTermino,
                                                                int[] IdCategoriaProduto)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // The DataSet is handed back as the business layer built it; no tables or columns
                // are added or reshaped here.
                Retorno<DataSet> respSelect = new VendaSportsBusiness().SelectVendaSportsExtrair(IdUsuario, IdEmpresa,
                                                                                                    CampoBusca,
                                                                                                    IdCliente,
                                                                                                    DataInicio, DataTermino,
                                                                                                    IdCategoriaProduto);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Fetches one sale by Id for the given user and company. Id comes first here, while most
        /// other methods start with the user or company id.
        /// </summary>
        public Retorno<VendaSportsDTO> SelectVendaSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<VendaSportsDTO> retorno = new Retorno<VendaSportsDTO>();

            try
            {
                // Whatever the business layer returns for an id it cannot find is passed through
                // as it stands, because this wrapper checks only Sucesso.
                Retorno<VendaSportsDTO> respSelect = new VendaSportsBusiness().SelectVendaSportsPorId(Id, IdUsuario, IdEmpresa);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Returns the print-layout DTO (ImpressaoVendaSportsDTO) for one sale, using the same copy
        /// pattern as SelectVendaSportsPorId.
        /// </summary>
        public Retorno<ImpressaoVendaSportsDTO> SelectVendaSportsImpressaoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ImpressaoVendaSportsDTO> retorno = new Retorno<ImpressaoVendaSportsDTO>();

            try
            {
                // The ImpressaoVendaSportsDTO is assigned to Data by reference as returned, with
                // no reformatting in this layer.
                Retorno<ImpressaoVendaSportsDTO> respSelect = new VendaSportsBusiness().SelectVendaSportsImpressaoPorId(Id, IdUsuario, IdEmpresa);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Returns the receipt DTO for the sale identified by Id. The name says the lookup is keyed
        /// by sale id, and the id is forwarded unchanged.
        /// </summary>
        public Retorno<ReciboVendaSportsDTO> SelectVendaSportsReciboPorIdVenda(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ReciboVendaSportsDTO> retorno = new Retorno<ReciboVendaSportsDTO>();

            try
            {
                // Same wrapper shape as the print method: only Data on success, flag and message
                // on failure.
                Retorno<ReciboVendaSportsDTO> respSelect = new VendaSportsBusiness().SelectVendaSportsReciboPorIdVenda(Id, IdUsuario, IdEmpresa);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Saves a sale by running ProcessoInsertUpdateVendaSports instead of calling a business
        /// class directly. On success it copies Data, Sucesso and Mensagem, then queries
        /// VendaComBoleto for the sale's payment form.
        /// </summary>
        public Retorno InsertUpdateVendaSports(VendaSportsDTO vendaSports)
        {
            Retorno retorno = new Retorno();

            // This construction sits outside the try, so an exception thrown by the
            // ServiceIntegracaoSports constructor propagates to the caller instead of becoming a
            // failed Retorno.
            ServiceIntegracaoSports servSports = new ServiceIntegracaoSports();

            try
            {
                // The process object receives the whole DTO in its constructor and does its work
                // in Processar. Each call builds a new instance, so one sale's processing shares
                // nothing with another's.
                Retorno resp = new ProcessoInsertUpdateVendaSports(vendaSports).Processar();

                if (resp.Sucesso)
                {
                    retorno.Data = resp.Data;
                    retorno.Sucesso = resp.Sucesso;
                    retorno.Mensagem = resp.Mensagem;

                    // This query runs only after a successful save. If it throws, the catch below
                    // overwrites Sucesso with false and Mensagem with the generic error, even
                    // though Processar has already reported success and retorno.Data still holds
                    // the saved data.
                    bool vendaBoleto = new VendaSportsBusiness().VendaComBoleto(vendaSports.IdFormaPagamento);

                }
                else
                {
                    retorno.Sucesso = resp.Sucesso;
                    retorno.Mensagem = resp.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // User and company ids come from the DTO itself, since the method receives no
                // separate id parameters.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(vendaSports.IdUsuario, vendaSports.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Changes a sale's status through ProcessoUpdateStatusVendaSports, passing the target
        /// status id, sale id, user, company and a free-text Motivo in that order.
        /// </summary>
        public Retorno UpdateStatusVendaSports(int IdStatus, int IdVenda, int IdUsuario, int IdEmpresa, string Motivo)
        {
            Retorno retorno = new Retorno();

            try
            {
                // Processar holds the status-change logic. This wrapper only maps its result and
                // exceptions into the Retorno it returns.
                Retorno respSalvar = new ProcessoUpdateStatusVendaSports(IdStatus, IdVenda, IdUsuario, IdEmpresa, Motivo).Processar();

                if (respSalvar.Sucesso)
                {
                    // Retorna os dados alterados (InformacoesAlteradas)
                    retorno.Data = respSalvar.Data;
                    retorno.Sucesso = respSalvar.Sucesso;
                    retorno.Mensagem = respSalvar.Mensagem;
                }
                else
                {
                    retorno.Sucesso = respSalvar.Sucesso;
                    retorno.Mensagem = respSalvar.Mensagem;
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
        /// Changes the status of a cash-flow entry. It calls FluxoCaixaBusiness directly, with no
        /// process object, even though its signature mirrors UpdateStatusVendaSports.
        /// </summary>
        public Retorno UpdateStatusFluxoCaixaSports(int IdStatus, int IdFluxoCaixa, int IdUsuario, int IdEmpresa, string Motivo)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The argument order (status, cash-flow id, user, company, Motivo) must match
                // FluxoCaixaBusiness.UpdateStatusFluxoCaixaSports, because all three ids are plain
                // ints and a swap would still compile.
                Retorno respSalvar = new FluxoCaixaBusiness().UpdateStatusFluxoCaixaSports(IdStatus, IdFluxoCaixa, IdUsuario, IdEmpresa, Motivo);

                if (respSalvar.Sucesso)
                {
                    // Retorna os dados alterados (InformacoesAlteradas)
                    retorno.Data = respSalvar.Data;
                    retorno.Sucesso = respSalvar.Sucesso;
                    retorno.Mensagem = respSalvar.Mensagem;
                }
                else
                {
                    retorno.Sucesso = respSalvar.Sucesso;
                    retorno.Mensagem = respSalvar.Mensagem;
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
        /// Sends a sale DTO to VendaSportsBusiness.VerificaValorProdutos and returns the DTO that
        /// comes back on success. The DTO handed back is whatever the business layer returns, not
        /// necessarily the object passed in.
        /// </summary>
        public Retorno<VendaSportsDTO> VerificaValorProdutos(VendaSportsDTO VendaSports)
        {
            Retorno<VendaSportsDTO> retorno = new Retorno<VendaSportsDTO>();

            // The context is created before the try and disposed when the using block ends, after
            // the catch has run. Anything the business call keeps from it is therefore only usable
            // inside this method.
            using (SydeRo.Context context = new SydeRo.Context())
            {
                try
                {
                    // The same context instance is passed in, so the business method works within
                    // this request's context instead of opening its own.
                    Retorno<VendaSportsDTO> respSelect = new VendaSportsBusiness().VerificaValorProdutos(context, VendaSports);

                    if (respSelect.Sucesso)
                    {
                        retorno.Data = respSelect.Data;
                    }
                    else
                    {
                        retorno.Sucesso = respSelect.Sucesso;
                        retorno.Mensagem = respSelect.Mensagem;
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    // The error text is looked up after the business call has thrown but while the
                    // context is still open; the lookup itself does not use the context.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(VendaSports.IdUsuario, VendaSports.IdEmpresa, "txtOcorreuErro");
                }
            }

            return retorno;
        }

        /// <summary>
        /// Lists the payment conditions available for the user and company, with no further filter.
        /// </summary>
        public Retorno<List<CondicaoPagamentoDTO>> SelectCondicaoPagamentoSports(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<CondicaoPagamentoDTO>> retorno = new Retorno<List<CondicaoPagamentoDTO>>();

            try
            {
                // Returned list items are CondicaoPagamentoDTO from the QualeMex namespaces,
                // shared with the rest of the ordering code rather than specific to this class.
                Retorno<List<CondicaoPagamentoDTO>> respSelect = new VendaSportsBusiness().SelectCondicaoPagamentoSports(IdUsuario, IdEmpresa);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Checks the responsible party for a student. The answer travels only in Sucesso and
        /// Mensagem; no Data is set.
        /// </summary>
        public Retorno VerificaResponsavelAluno(int IdAluno, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            // Like the one in InsertUpdateVendaSports, this object is constructed outside the try,
            // so a failure in its constructor reaches the caller as an exception.
            ServiceIntegracaoSports servSports = new ServiceIntegracaoSports();

            try
            {
                Retorno respSelect = new VendaSportsBusiness().VerificaResponsavelAluno(IdAluno, IdUsuario, IdEmpresa);

                // Unlike the other wrappers, flag and message are copied whatever the outcome, so
                // a negative check reaches the caller with the business layer's own message.
                retorno.Sucesso = respSelect.Sucesso;
                retorno.Mensagem = respSelect.Mensagem;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Lists every sale linked to one student, using the standard copy pattern.
        /// </summary>
        public Retorno<List<VendaSportsDTO>> SelectVendaSportsPorIdAluno(int IdAluno, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<VendaSportsDTO>> retorno = new Retorno<List<VendaSportsDTO>>();

            try
            {
                Retorno<List<VendaSportsDTO>> respSelect = new VendaSportsBusiness().SelectVendaSportsPorIdAluno(IdAluno, IdUsuario, IdEmpresa);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Returns payment statements for one student in a given year. Ano is passed as an int with
        /// no range check here.
        /// </summary>
        public Retorno<List<DemonstrativoPagSportDTO>> SelectBoletoSportsPorIdAluno(int IdAluno, int Ano, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<DemonstrativoPagSportDTO>> retorno = new Retorno<List<DemonstrativoPagSportDTO>>();

            try
            {
                // Ano sits between IdAluno and IdUsuario, so all four ints must stay in this order
                // to match SelectBoletoSportsPorIdAluno.
                Retorno<List<DemonstrativoPagSportDTO>> respSelect = new VendaSportsBusiness().SelectBoletoSportsPorIdAluno(IdAluno, Ano, IdUsuario, IdEmpresa);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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

        #region Estoque Sports

        /// <summary>
        /// Lists stock records for a single client id through EstoqueSportsBusiness.
        /// </summary>
        public Retorno<List<EstoqueSportsDTO>> SelectEstoqueSports(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            Retorno<List<EstoqueSportsDTO>> retorno = new Retorno<List<EstoqueSportsDTO>>();

            try
            {
                // Whatever the business layer does with a client id of 0 applies unchanged,
                // because this method forwards the id as received.
                Retorno<List<EstoqueSportsDTO>> respSelect = new EstoqueSportsBusiness().SelectEstoqueSports(IdUsuario, IdEmpresa, IdCliente);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Fetches one stock record by Id, with the same wrapper shape as the other by-id selects.
        /// </summary>
        public Retorno<EstoqueSportsDTO> SelectEstoqueSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<EstoqueSportsDTO> retorno = new Retorno<EstoqueSportsDTO>();

            try
            {
                Retorno<EstoqueSportsDTO> respSelect = new EstoqueSportsBusiness().SelectEstoqueSportsPorId(Id, IdUsuario, IdEmpresa);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Toggles a stock record through EstoqueSportsBusiness.AtivarDesativar. The method name
        /// suggests the business call decides the direction.
        /// </summary>
        public Retorno AtivarDesativarEstoqueSports(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno respAtivar = new EstoqueSportsBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                // On success Data and Mensagem are copied but Sucesso is not, so the returned flag
                // is the one a new Retorno starts with. On failure the flag is copied as false.
                if (respAtivar.Sucesso)
                {
                    retorno.Data = respAtivar.Data;
                    retorno.Mensagem = respAtivar.Mensagem;
                }
                else
                {
                    retorno.Sucesso = respAtivar.Sucesso;
                    retorno.Mensagem = respAtivar.Mensagem;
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
        /// Saves a stock record inside a SydeRo.Context, copying Data, Sucesso and Mensagem on
        /// success.
        /// </summary>
        public Retorno InsertUpdateEstoqueSports(EstoqueSportsDTO EstoqueSports)
        {
            Retorno retorno = new Retorno();

            // The context lives only for this call and is disposed after the try/catch finishes,
            // on both the success and the failure path.
            using (SydeRo.Context context = new SydeRo.Context())
            {

                try
                {
                    // The business method receives the context first and the DTO second, matching
                    // the VerificaValorProdutos pattern.
                    Retorno respSalvar = new EstoqueSportsBusiness().InsertUpdateEstoqueSports(context, EstoqueSports);

                    if (respSalvar.Sucesso)
                    {
                        // Retorna os dados alterados (InformacoesAlteradas)
                        retorno.Data = respSalvar.Data;
                        retorno.Sucesso = respSalvar.Sucesso;
                        retorno.Mensagem = respSalvar.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = respSalvar.Sucesso;
                        retorno.Mensagem = respSalvar.Mensagem;
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    // As in InsertUpdateVendaSports, the error language is resolved from ids
                    // carried inside the DTO.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(EstoqueSports.IdUsuario, EstoqueSports.IdEmpresa, "txtOcorreuErro");
                }

            }

            return retorno;
        }

        /// <summary>
        /// Returns consolidated stock per client, product and category as of one Data date.
        /// IdEmpresa comes before IdUsuario here, the reverse of most methods in this class.
        /// </summary>
        public Retorno<List<EstoqueSportsConsolidadoDTO>> SelectEstoqueSportsConsolidado(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data)
        {
            Retorno<List<EstoqueSportsConsolidadoDTO>> retorno = new Retorno<List<EstoqueSportsConsolidadoDTO>>();

            try
            {
                // The swapped IdEmpresa/IdUsuario order is kept through to the business call, so
                // callers must follow the signature, not the habit of the other methods.
                Retorno<List<EstoqueSportsConsolidadoDTO>> respSelect = new EstoqueSportsBusiness().SelectEstoqueSportsConsolidado(IdEmpresa, IdUsuario,
                                                                                                                                   IdCliente,
                                                                                                                                   IdProdutoSports, IdCategoriaSports,
                                                                                                                                   Data);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Lists stock records for one product within one client. Like SelectEstoqueSports, it
        /// takes scalar ids, not arrays.
        /// </summary>
        public Retorno<List<EstoqueSportsDTO>> SelectEstoqueSportsPorIdProduto(int IdUsuario, int IdEmpresa, int IdCliente, int IdProdutoSports)
        {
            Retorno<List<EstoqueSportsDTO>> retorno = new Retorno<List<EstoqueSportsDTO>>();

            try
            {
                Retorno<List<EstoqueSportsDTO>> respSelect = new EstoqueSportsBusiness().SelectEstoqueSportsPorIdProduto(IdUsuario, IdEmpresa, IdCliente, IdProdutoSports);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Export variant of the consolidated stock query, returning a DataSet with the same
        /// filters and the same company-first order.
        /// </summary>
        public Retorno<DataSet> SelectEstoqueSportsConsolidadoExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> respSelect = new EstoqueSportsBusiness().SelectEstoqueSportsConsolidadoExportar(IdEmpresa, IdUsuario,
                                                                                                                                   IdCliente,
                                                                                                                                   IdProdutoSports, IdCategoriaSports,
                                                                                                                                   Data);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Product-level export of consolidated stock, with the same parameters as
        /// SelectEstoqueSportsConsolidadoExportar but backed by a separate business method.
        /// </summary>
        public Retorno<DataSet> SelectEstoqueProdutoSportsConsolidadoExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> respSelect = new EstoqueSportsBusiness().SelectEstoqueProdutoSportsConsolidadoExportar(IdEmpresa, IdUsuario,
                                                                                                                        IdCliente,
                                                                                                                        IdProdutoSports, IdCategoriaSports,
                                                                                                                        Data);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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

        #region Chamada

        /// <summary>
        /// Loads one attendance record by IdChamada as a DataSet. The order is company, user, then
        /// record id.
        /// </summary>
        public Retorno<DataSet> SelectChamadaPorId(int IdEmpresa, int IdUsuario, int IdChamada)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> respSelect = new ChamadaBusiness().SelectChamadaPorId(IdEmpresa, IdUsuario, IdChamada);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Attendance report filtered by school, employee, class, Quadra ids and a date range,
        /// returned as a DataSet.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioChamada(int IdEmpresa, int IdUsuario, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // All four arrays and both dates are forwarded as they are. An empty or null
                // filter gets only the treatment the business layer gives it.
                Retorno<DataSet> respSelect = new ChamadaBusiness().SelectRelatorioChamada(IdEmpresa, IdUsuario, IdEscola, IdFuncionario, IdTurma, IdQuadra, DataInicio, DataTermino);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Per-student attendance detail for a single IdChamada, returned as a DataSet.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioChamadaAluno(int IdEmpresa, int IdUsuario, int IdChamada)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> respSelect = new ChamadaBusiness().SelectRelatorioChamadaAluno(IdEmpresa, IdUsuario, IdChamada);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Export form of SelectRelatorioChamada with an identical parameter list, served by a
        /// separate business method.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioChamadaExportar(int IdEmpresa, int IdUsuario, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> respSelect = new ChamadaBusiness().SelectRelatorioChamadaExportar(IdEmpresa, IdUsuario, IdEscola, IdFuncionario, IdTurma, IdQuadra, DataInicio, DataTermino);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
        /// Per-student export taking the same range filters as the report exports, not a single
        /// IdChamada like SelectRelatorioChamadaAluno.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioChamadaAlunoExportar(int IdEmpresa, int IdUsuario, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // The argument order is company, user, then the four arrays and the two dates,
                // matching the other report exports.
                Retorno<DataSet> respSelect = new ChamadaBusiness().SelectRelatorioChamadaAlunoExportar(IdEmpresa, IdUsuario, IdEscola, IdFuncionario, IdTurma, IdQuadra, DataInicio, DataTermino);

                if (respSelect.Sucesso)
                {
                    retorno.Data = respSelect.Data;
                }
                else
                {
                    retorno.Sucesso = respSelect.Sucesso;
                    retorno.Mensagem = respSelect.Mensagem;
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
    }
}
