/*
 * Declares the WCF contract for the dashboard reports. Each method marked OperationContract
 * becomes a remotely callable operation, and each result comes back wrapped in Retorno, holding
 * either a typed DTO list or an untyped DataSet. Most operations share one filter shape: the
 * caller's user and company ids, int arrays of hierarchy ids (IdDiretoria, IdRegional, IdFilial,
 * IdUsuarioRel, IdCargo), and either one date or a start/end pair. SelectPainelEquipeDetalhe
 * stands apart by taking its date as a string. The operations are independent of each other and
 * need no call order.
 */
using QualeMex.Painel;
using QualeMex.PainelEfetividade;
using QualeMex.PainelEquipe;
using QualeMex.PainelVenda;
using QualeMex.Relatorios;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace BririRex.Web.Relatorio
{
    /// <summary>
    /// Interface para Painel Gerêncial
    /// </summary>
    [ServiceContract()]
    public interface IServiceWebPainel
    {
        /// <summary>
        /// Retorna o painel gerencial
        /// </summary>
        [OperationContract()]
        Retorno<PainelDTO> SelectPainel(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        #region RELATÓRIO PAINEL EQUIPE
        /// <summary>
        /// Retorna os painéis de Equipe
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelEquipeDTO>> SelectPainelEquipe(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        /// <summary>
        /// Takes the same filters as SelectPainelEquipe plus two integer bounds, RegistroInicio and
        /// RegistroFim. WCF names message elements after parameters, so renaming any parameter here
        /// breaks existing clients.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelEquipeDTO>> SelectPainelEquipeDemanda(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data, int RegistroInicio, int RegistroFim);

        /// <summary>
        /// Returns PainelEquipeTotaisDTO instead of PainelEquipeDTO. It has the same filters as
        /// SelectPainelEquipe and no row bounds.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelEquipeTotaisDTO>> SelectPainelEquipeTotais(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        /// <summary>
        /// Starts a run of ten operations with one shared signature, which adds IdTipoCargo ahead
        /// of the arrays. A DataSet carries its schema with the data, so clients read columns by
        /// name, and a column change is not visible in this contract.
        /// </summary>
        [OperationContract()]
        Retorno<DataSet> SelectPainelEquipeUsuarios(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        /// <summary>
        /// Spells its ids IdUsuario and IdEmpresa, while SelectPainelEquipe uses idUsuario and
        /// idEmpresa. XML element names are case-sensitive, so each client must match each
        /// operation's exact spelling.
        /// </summary>
        [OperationContract()]
        Retorno<DataSet> SelectPainelEquipeUsuariosAfastados(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        [OperationContract()]
        Retorno<DataSet> SelectPainelEquipeUsuariosEmRota(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        [OperationContract()]
        Retorno<DataSet> SelectPainelEquipeCheckInPendente(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        [OperationContract()]
        Retorno<DataSet> SelectPainelEquipeCheckInRealizado(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        [OperationContract()]
        Retorno<DataSet> SelectPainelEquipeVisitasRealizadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        [OperationContract()]
        Retorno<DataSet> SelectPainelEquipeVisitasAgendadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        [OperationContract()]
        Retorno<DataSet> SelectPainelEquipeVisitasCanceladas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        [OperationContract()]
        Retorno<DataSet> SelectPainelEquipeVisitasJustificadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        /// <summary>
        /// This is the last of the ten DataSet operations; only the name distinguishes it from the
        /// others. A new report of this kind must copy this parameter list exactly to stay
        /// consistent.
        /// </summary>
        [OperationContract()]
        Retorno<DataSet> SelectPainelEquipeForaRota(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        #region Painel Equipe BRAND 
        /// <summary>
        /// Retorna os totais dos painéis de Equipe para selsara
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelEquipeDTO>> SelectPainelEquipeTotaisSelsara(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        /// <summary>
        /// Retorna os detalhes de equipe, parâmetro exclusivo BRAND
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelEquipeDTO>> SelectPainelEquipeDetalhe(int idUsuario, int idEmpresa, string Data);

        #endregion

        #endregion

        #region Relatorio Painel Ponto
        /// <summary>
        /// The Ponto operations filter only by IdUsuarios and IdCargo arrays on a single date. They
        /// take none of the hierarchy arrays.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelPontoDTO>> SelectPainelPonto(int IdUsuario, int IdEmpresa, int[] IdUsuarios, int[] IdCargo, DateTime Data);

        [OperationContract()]
        Retorno<List<PainelPontoMapaDTO>> SelectPainelPontoMapa(int IdUsuario, int IdEmpresa, int[] IdUsuarios, int[] IdCargo, DateTime Data);

        /// <summary>
        /// Returns PainelEquipeUsuariosDemandaDTO and takes no filter arrays. Its two integer
        /// bounds are named RowsInicio and RowsFinal, not RegistroInicio and RegistroFim, so those
        /// are the names that appear on the wire.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelEquipeUsuariosDemandaDTO>> SelectPainelEquipeUsuarioDemanda(int idUsuario, int idEmpresa, DateTime Data, int RowsInicio, int RowsFinal);

        /// <summary>
        /// Here IdUsuario is an array rather than the caller's single id, and there is no separate
        /// caller id. The date parameter is DataReferencia instead of Data.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelPontoSetorDTO>> SelectPainelPontoSetor(int IdEmpresa, int[] IdUsuario, int[] IdCliente, DateTime DataReferencia);
        #endregion

        #region Painel de Efetividade
        /// <summary>
        /// Takes a DataInicio/DataTermino range rather than a single date and returns an untyped
        /// DataSet.
        /// </summary>
        [OperationContract()]
        Retorno<DataSet> SelectPainelEfetividade(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes two single user ids, idUsuarioLogado and idUsuario, and a date range instead of
        /// filter arrays.
        /// </summary>
        [OperationContract()]
        Retorno<List<RetornoLinhaTempoUsuario>> SelectLinhaTempoUsuario(int idUsuarioLogado, int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino);




        /// <summary>
        /// Same parameters and return type as SelectPainelEfetividade; only the operation name
        /// differs.
        /// </summary>
        [OperationContract()]
        Retorno<DataSet> SelectPainelEfetividadePedido(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same parameters and return type as SelectLinhaTempoUsuario; only the operation name
        /// differs.
        /// </summary>
        [OperationContract()]
        Retorno<List<RetornoLinhaTempoUsuario>> SelectLinhaTempoUsuarioPedido(int idUsuarioLogado, int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino);


        #endregion

        #region Painel Equipe - Cronograma Principal 
        /// <summary>
        /// Same filters and PainelEquipeTotaisDTO return type as SelectPainelEquipeTotais, under
        /// its own operation name.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelEquipeTotaisDTO>> SelectPainelEquipeCronogramaPrincipalTotais(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data);

        /// <summary>
        /// Same parameters as SelectPainelEquipeDemanda, including RegistroInicio and RegistroFim,
        /// but returns PainelEquipeCronogramaDTO.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelEquipeCronogramaDTO>> SelectPainelEquipeCronogramaPrincipalDemanda(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data, int RegistroInicio, int RegistroFim);

        #endregion

        #region RELATÓRIO PAINEL DE VENDAS


        #region RELATORIO POR HIERARQUIA

        /// <summary>
        /// The three Hierarquia operations (Vendedor, Cliente, Produto) take the full filter arrays
        /// and a date range. Each is paired with an operation that takes one IdSuperior and the
        /// same range, and all six return PainelVendaHierarquiaDTO lists.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelVendaHierarquiaDTO>> SelectHierarquiaVendedor(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional,
                                                                         int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Replaces the filter arrays with a single IdSuperior, keeping the caller ids and the date
        /// range.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelVendaHierarquiaDTO>> SelectPainelVendedorPorSupervisor(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino);

        [OperationContract()]
        Retorno<List<PainelVendaHierarquiaDTO>> SelectHierarquiaCliente(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional,
                                                                         int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same shape as SelectPainelVendedorPorSupervisor: one IdSuperior plus a date range.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelVendaHierarquiaDTO>> SelectPainelClientePorVendedor(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino);

        [OperationContract()]
        Retorno<List<PainelVendaHierarquiaDTO>> SelectHierarquiaProduto(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional,
                                                                 int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same shape as the other IdSuperior operations and the same PainelVendaHierarquiaDTO
        /// return type.
        /// </summary>
        [OperationContract()]
        Retorno<List<PainelVendaHierarquiaDTO>> SelectPainelProdutoPorSubCategoria(int idUsuario, int idEmpresa, int IdSuperior, DateTime DataInicio, DateTime DataTermino);
        #endregion






        #endregion

    }
}
