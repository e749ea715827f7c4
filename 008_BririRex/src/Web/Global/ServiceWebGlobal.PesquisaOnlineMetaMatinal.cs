/*
 * Forwards evaluation, online survey (PesquisaOnline), MetaMatinal, facilities location and order
 * report requests to business or process objects, and wraps each outcome in a Retorno or
 * Retorno<T>. Every method builds a fresh business object per call, so no state is shared between
 * calls in this code. The methods follow one shape: on success they copy the business Data, on
 * failure they copy its Sucesso and Mensagem, and any exception becomes Sucesso = false with a
 * fixed message. A few methods depart from that shape by replacing or dropping the business
 * message, or by not forwarding Data.
 */
using MibeTec.Avaliacoes;
using MibeTec.Base;
using MibeTec.Metas;
using MibeTec.PesquisaOnline;
using MibeTec.ServicosFacilities;
using MibeTec.Relatorios;
using MibeTec;
using QualeMex.Avaliacoes;
using QualeMex.Metas;
using QualeMex.Pedidos;
using QualeMex.ServicosFacilities;
using QualeMex;
using ZenraVel.Enums;
using ZenraVel.Retornos;
using ZenraVel;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;

namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal : IServiceWebGlobal
    {
        /// <summary>
        /// Saves a web evaluation through the process layer rather than a business class, and it is
        /// the only method here that converts the returned Data before handing it on.
        /// </summary>
        public Retorno UpdateAvaliacao(AvaliacaoWebDTO avaliacao)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The concrete ProcessoAvaliacaoWebAtualizar is held as ProcessoBase, so only
                // Processar is used; the DTO is passed in through the constructor, not as an
                // argument to Processar.
                ProcessoBase processo = new ProcessoAvaliacaoWebAtualizar(avaliacao);
                Retorno ret = processo.Processar();

                // Both conditions are needed to take this path. A successful call with null Data
                // falls to the else branch, which reports success with a fixed message instead of
                // returning empty Data.
                if (ret.Sucesso && ret.Data != null)
                {
                    // ConverterDTO.ToDtoApp<object> reshapes the process result before it reaches
                    // the caller; Sucesso and Mensagem are not touched here, so they stay as the
                    // new Retorno holds them.
                    retorno.Data = ConverterDTO.ToDtoApp<object>(ret.Data);
                }
                else
                {
                    // This branch is reached both on failure and on a success without data, and it
                    // copies the process's Sucesso flag and picks the message from it.
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Sucesso ? "Salvo com sucesso!" : ret.Mensagem;
                }

            }
            catch (Exception)
            {
                // The caught exception is not kept, so the caller sees only this fixed message
                // whatever the process threw.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the online survey listing as a DataSet, filtered by company, logged-in user,
        /// user, client, status and form arrays, a date range and a search string for the
        /// evaluation id.
        /// </summary>
        public Retorno<DataSet> SelectPesquisaOnline(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdCliente, int[] IdStatus, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, string IdAvaliacaoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                PesquisaOnlineBusiness business = new PesquisaOnlineBusiness();
                // All filters reach the business layer unchanged: this method does no checks for
                // null or empty arrays, or for DataTermino earlier than DataInicio.
                Retorno<DataSet> r = business.SelectPesquisaOnline(IdEmpresa, IdUsuarioLogado, IdUsuario, IdCliente, IdStatus, IdFormulario, DataInicio, DataTermino, IdAvaliacaoBusca);
                if (r.Sucesso)
                {
                    // Only Data is copied on success. Sucesso and Mensagem keep the values the new
                    // Retorno<DataSet> was built with, not the values in r.
                    retorno.Data = r.Data;
                }
                else
                {
                    // The failure path forwards the business layer's own message, so the caller
                    // sees its wording rather than a text set here.
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                // This message is used only when the business call throws; failures that the
                // business layer reports through r take the other branch.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Fetches the survey entries for one evaluation id as a list of
        /// AvaliacaoPesquisaOnlineDTO, following the same copy-Data-or-copy-error shape as the
        /// listing above.
        /// </summary>
        public Retorno<List<AvaliacaoPesquisaOnlineDTO>> SelectAvaliacaoPesquisaOnline(int IdAvaliacao)
        {
            Retorno<List<AvaliacaoPesquisaOnlineDTO>> retorno = new Retorno<List<AvaliacaoPesquisaOnlineDTO>>();
            try
            {
                PesquisaOnlineBusiness business = new PesquisaOnlineBusiness();
                Retorno<List<AvaliacaoPesquisaOnlineDTO>> r = business.SelectAvaliacaoPesquisaOnline(IdAvaliacao);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                // This fixed text is shared with the listing and PDF methods, so the message alone
                // does not tell the caller which of the three calls threw.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }
            return retorno;
        }
        /// <summary>
        /// Same flow as SelectAvaliacaoPesquisaOnline for the same evaluation id, but it returns
        /// AvaliacaoPesquisaOnlinePDFDTO items from the business layer's separate PDF query.
        /// </summary>
        public Retorno<List<AvaliacaoPesquisaOnlinePDFDTO>> SelectAvaliacaoPesquisaOnlinePDF(int IdAvaliacao)
        {
            Retorno<List<AvaliacaoPesquisaOnlinePDFDTO>> retorno = new Retorno<List<AvaliacaoPesquisaOnlinePDFDTO>>();
            try
            {
                PesquisaOnlineBusiness business = new PesquisaOnlineBusiness();
                Retorno<List<AvaliacaoPesquisaOnlinePDFDTO>> r = business.SelectAvaliacaoPesquisaOnlinePDF(IdAvaliacao);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Applies mass approval to a list of AvaliacaoAprovacaoMassaDTO on behalf of IdUsuario.
        /// The whole list goes to the business layer in one call, so this method sees a single
        /// outcome for the batch.
        /// </summary>
        public Retorno UpdatePesquisaOnlineAprovacaoMassa(List<AvaliacaoAprovacaoMassaDTO> listaRelatorios, int IdUsuario)
        {
            Retorno retorno = new Retorno();
            try
            {
                PesquisaOnlineBusiness business = new PesquisaOnlineBusiness();
                Retorno r = business.UpdatePesquisaOnlineAprovacaoMassa(listaRelatorios, IdUsuario);
                if (r.Sucesso)
                {
                    // Unlike the select methods, the success branch sets Sucesso explicitly and
                    // replaces the business message with a fixed text.
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = "salvo com sucesso";
                }
                else
                {
                    // The business message is dropped here. A reported failure and a thrown
                    // exception return the same text, so the caller cannot tell them apart.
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

        /// <summary>
        /// Looks up one MetaMatinal record by Id and returns it as a MetaMatinalDTO; on success
        /// only Data is copied.
        /// </summary>
        public Retorno<MetaMatinalDTO> SelectMetaMatinalPorId(int Id)
        {
            Retorno<MetaMatinalDTO> retorno = new Retorno<MetaMatinalDTO>();
            try
            {
                MetaMatinalBusiness business = new MetaMatinalBusiness();
                Retorno<MetaMatinalDTO> r = business.SelectMetaMatinalPorId(Id);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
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
        /// Returns MetaMatinal records as a DataSet, filtered by company, user, user and product
        /// arrays and a Status flag.
        /// </summary>
        public Retorno<DataSet> SelectMetaMatinalCadastro(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdProduto, Boolean Status)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                MetaMatinalBusiness business = new MetaMatinalBusiness();
                Retorno<DataSet> r = business.SelectMetaMatinalCadastro(IdEmpresa, IdUsuario, IdUsuarios, IdProduto, Status);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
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
        /// Takes the same arguments as SelectMetaMatinalCadastro and differs only in calling the
        /// business layer's Extrair query, so the two must be changed together if the filter set
        /// changes.
        /// </summary>
        public Retorno<DataSet> SelectMetaMatinalExtrair(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdProduto, Boolean Status)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                MetaMatinalBusiness business = new MetaMatinalBusiness();
                Retorno<DataSet> r = business.SelectMetaMatinalExtrair(IdEmpresa, IdUsuario, IdUsuarios, IdProduto, Status);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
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
        /// Passes a single Id to the business AtivarDesativar call. The new state is chosen there,
        /// since no target value is passed from here.
        /// </summary>
        public Retorno AtivarDesativarMetaMatinal(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                MetaMatinalBusiness business = new MetaMatinalBusiness();
                Retorno r = business.AtivarDesativar(Id);
                if (r.Sucesso)
                {
                    // Whatever Data the business layer puts on its plain Retorno is forwarded; on
                    // failure its Sucesso and Mensagem are forwarded instead.
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";
            }
            return retorno;
        }
        /// <summary>
        /// Inserts or updates a MetaMatinal, leaving the choice between the two to the business
        /// layer, and returns a plain Retorno.
        /// </summary>
        public Retorno InsertUpdateMetaMatinal(MetaMatinalDTO metaMatinal)
        {
            Retorno retorno = new Retorno();
            try
            {
                MetaMatinalBusiness business = new MetaMatinalBusiness();
                // The business call returns Retorno<Int32>, but this method never copies r.Data,
                // so the integer it carries does not reach the caller.
                Retorno<Int32> r = business.InsertUpdateMetaMatinal(metaMatinal);
                if (r.Sucesso)
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = "Meta alterada com sucesso";
                }
                else
                {
                    // A reported failure and a thrown exception get different fixed texts, which
                    // is the only way the caller can tell these two paths apart.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir meta";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir meta";
            }
            return retorno;
        }

        /// <summary>
        /// Returns form schedule chart data for a company and user. TipoCronograma is passed
        /// straight through to the business query, which applies it.
        /// </summary>
        public Retorno<List<GraficoCronogramaFormularioDTO>> SelectGraficoFormularioCronograma(int IdEmpresa, int IdUsuario, Int32 TipoCronograma)
        {
            Retorno<List<GraficoCronogramaFormularioDTO>> retorno = new Retorno<List<GraficoCronogramaFormularioDTO>>();
            try
            {
                GraficoCronogramaFormularioBusiness business = new GraficoCronogramaFormularioBusiness();
                Retorno<List<GraficoCronogramaFormularioDTO>> r = business.SelectGraficoFormularioCronograma(IdEmpresa, IdUsuario, TipoCronograma);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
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
        /// Lists LocalizacaoFacilitiesDTO entries for a company and user; only the exception path
        /// has a message set here.
        /// </summary>
        public Retorno<List<LocalizacaoFacilitiesDTO>> SelectLocalizacaoFacilities(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<LocalizacaoFacilitiesDTO>> retorno = new Retorno<List<LocalizacaoFacilitiesDTO>>();
            try
            {
                LocalizacaoFacilitiesBusiness business = new LocalizacaoFacilitiesBusiness();
                Retorno<List<LocalizacaoFacilitiesDTO>> r = business.SelectLocalizacaoFacilities(IdEmpresa, IdUsuario);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar Lista de Prédio";
            }
            return retorno;
        }

        /// <summary>
        /// Lists the AmbienteLocalizacaoFacilitiesDTO entries under one IdLocalizacaoFacilities,
        /// scoped by company and user like the location list.
        /// </summary>
        public Retorno<List<AmbienteLocalizacaoFacilitiesDTO>> SelectAmbienteLocalizacaoFacilities(int IdEmpresa, int IdUsuario, int IdLocalizacaoFacilities)
        {
            Retorno<List<AmbienteLocalizacaoFacilitiesDTO>> retorno = new Retorno<List<AmbienteLocalizacaoFacilitiesDTO>>();
            try
            {
                AmbienteLocalizacaoFacilitiesBusiness business = new AmbienteLocalizacaoFacilitiesBusiness();
                Retorno<List<AmbienteLocalizacaoFacilitiesDTO>> r = business.SelectAmbienteLocalizacaoFacilities(IdEmpresa, IdUsuario, IdLocalizacaoFacilities);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a Listagem";
            }
            return retorno;
        }

        /// <summary>
        /// Saves a LocalizacaoFacilitiesDTO for idEmpresa. The DTO is passed separately from the
        /// company id, so the business layer receives both.
        /// </summary>
        public Retorno SalvarLocalizacaoFacilities(int idEmpresa, LocalizacaoFacilitiesDTO localizacaoFacilities)
        {
            Retorno retorno = new Retorno();
            try
            {
                LocalizacaoFacilitiesBusiness process = new LocalizacaoFacilitiesBusiness();
                Retorno r = process.SalvarLocalizacaoFacilities(idEmpresa, localizacaoFacilities);
                if (r.Sucesso)
                {
                    // Unlike the select methods, success copies Data, Sucesso and Mensagem, so the
                    // business layer's own success message reaches the caller.
                    retorno.Data = r.Data;
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir Predio";
            }
            return retorno;
        }
        /// <summary>
        /// Saves an AmbienteLocalizacaoFacilitiesDTO with the same pass-through of Data, Sucesso
        /// and Mensagem as SalvarLocalizacaoFacilities.
        /// </summary>
        public Retorno SalvarAmbienteLocalizacaoFacilities(int idEmpresa, AmbienteLocalizacaoFacilitiesDTO ambienteLocalizacaoFacilities)
        {
            Retorno retorno = new Retorno();
            try
            {
                AmbienteLocalizacaoFacilitiesBusiness process = new AmbienteLocalizacaoFacilitiesBusiness();
                Retorno r = process.SalvarAmbienteLocalizacaoFacilities(idEmpresa, ambienteLocalizacaoFacilities);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // This catch text is the same as in SalvarLocalizacaoFacilities, so the message
                // alone does not show which of the two saves threw.
                retorno.Mensagem = "Erro ao inserir Predio";
            }
            return retorno;
        }


        /// <summary>
        /// Daily order tracking, filtered by regional, branch, role and user arrays, a date range
        /// and an order status. Everything goes unchanged to RelatorioBusiness.
        /// </summary>
        public Retorno<List<AcompanhamentoDiarioDTO>> SelectAcompanhamentoDiarioPedido(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus)
        {
            Retorno<List<AcompanhamentoDiarioDTO>> retorno = new Retorno<List<AcompanhamentoDiarioDTO>>();
            try
            {
                RelatorioBusiness business = new RelatorioBusiness();
                Retorno<List<AcompanhamentoDiarioDTO>> r = business.SelectAcompanhamentoDiarioPedido(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino, enumTipoStatus);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar de relatório!";
            }
            return retorno;
        }
        /// <summary>
        /// Accumulated variant of the daily tracking. It takes the same filters except the order
        /// status, which is not passed to the business call.
        /// </summary>
        public Retorno<List<AcompanhamentoDiarioDTO>> SelectAcompanhamentoDiarioPedidoAcumulado(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<AcompanhamentoDiarioDTO>> retorno = new Retorno<List<AcompanhamentoDiarioDTO>>();
            try
            {
                RelatorioBusiness business = new RelatorioBusiness();
                Retorno<List<AcompanhamentoDiarioDTO>> r = business.SelectAcompanhamentoDiarioPedidoAcumulado(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar de relatório!";
            }
            return retorno;
        }
        /// <summary>
        /// Chart form of the daily tracking, returning AcompanhamentoDiarioGraficoDTO items. Like
        /// the accumulated variant, it passes no status filter.
        /// </summary>
        public Retorno<List<AcompanhamentoDiarioGraficoDTO>> SelectAcompanhamentoDiarioPedidoGrafico(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<AcompanhamentoDiarioGraficoDTO>> retorno = new Retorno<List<AcompanhamentoDiarioGraficoDTO>>();
            try
            {
                RelatorioBusiness business = new RelatorioBusiness();
                Retorno<List<AcompanhamentoDiarioGraficoDTO>> r = business.SelectAcompanhamentoDiarioPedidoGrafico(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar de relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Coverage data for the dashboard, using the same regional, branch, role, user and date
        /// filters as the daily tracking queries.
        /// </summary>
        public Retorno<List<CoberturaDTO>> SelectCoberturaDashboard(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<CoberturaDTO>> retorno = new Retorno<List<CoberturaDTO>>();
            try
            {
                RelatorioBusiness business = new RelatorioBusiness();
                Retorno<List<CoberturaDTO>> r = business.SelectCoberturaDashboard(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar de relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Sales report returned as a DataSet rather than a typed list. Like
        /// SelectAcompanhamentoDiarioPedido, it also takes the enumTipoStatus filter.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioVendas(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                RelatorioBusiness business = new RelatorioBusiness();
                Retorno<DataSet> r = business.SelectRelatorioVendas(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino, enumTipoStatus);
                if (r.Sucesso)
                {
                    retorno.Data = r.Data;
                }
                else
                {
                    retorno.Sucesso = r.Sucesso;
                    retorno.Mensagem = r.Mensagem;
                }
            }
            catch (Exception)
            {
                // This text is shared with the other RelatorioBusiness wrappers above, so the
                // caller cannot tell from the message which report threw.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar de relatório!";
            }
            return retorno;
        }
    }
}
