using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using MibeTec.Areas;
using MibeTec.Clientes;
using MibeTec.Formularios;
using MibeTec.Global;
using MibeTec.Pedidos;
using MibeTec.Treinamento;
using MibeTec.Usuarios;
using ZenraVel.Enums;
using ZenraVel.Retornos;


using QualeMex.Areas;
using QualeMex.Global;
using QualeMex.Treinamento;
using QualeMex.Clientes;
using QualeMex.Usuarios;
using MibeTec;
using QualeMex.Cargos;
using MibeTec.Usuarios;
using QualeMex.Formularios;
using QualeMex.Relatorios;
using QualeMex.Leads;
using MibeTec.Leads;
using QualeMex.Areas;
using MibeTec.Tabelas;
using QualeMex.Sports;
using ZenraVel.Enums.FileEnums;
using QualeMex.Feed;
using QualeMex.Game;
using QualeMex.RelogioPontos;
using MibeTec.RelogioPontos;
using QualeMex.SolicitacaoMaterials;
using MibeTec.SolicitacaoMaterials;
using QualeMex.PontoEletronico;
using MibeTec.PontoEletronico;
using System.Web;
using System.Data.Services.Client;
using QualeMex.ServicosFacilities;
using QualeMex.Alertas;
using MibeTec.Alertas;
using MibeTec.ServicosFacilities;
using QualeMex.Midias;
using QualeMex.EPIs;
using QualeMex.Roteiro;
using MibeTec.Roteiro;
using QualeMex.DocumentoAssinaturas;
using QualeMex.Metas;
using MibeTec.Metas;
using QualeMex.FormularioEditavel;
using QualeMex.GestaoPontos;
using QualeMex.Avaliacoes;


using ZenraVel.Helpers;
using QualeMex.Pedidos;


namespace BririRex.Web.Global
{
    [ServiceContract]
    public interface IServiceWebGlobal
    {
        #region "Areas"

        [OperationContract]
        Retorno<List<FuncionalidadeDTO>> SelectFuncionalidade(int IdUsuario, int IdTipoArea);

        [OperationContract]
        Retorno<List<FiltroDTO>> SelectFiltro(int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<EmpresaDTO>> SelectEmpresaCompanhia(int idCompanhia, int idUsuario);

        [OperationContract]
        Retorno<List<AreaFuncionalidadeDTO>> SelectAreaFuncionalidade(int idUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<AreaFuncionalidadeDTO>> SelectAreaFuncionalidadeWeb(int idUsuario, int IdEmpresa);

        #endregion

        #region "Global"

        [OperationContract]
        Retorno<List<ValorDTO>> SelectValorDominio(int? IdUsuario, int IdDominio);

        [OperationContract]
        Retorno<List<ValorDTO>> SelectTipoStatusAvaliacao(int IdEmpresa);

        [OperationContract]
        Retorno<List<EstadoDTO>> SelectEstado(int IdUsuario);

        [OperationContract]
        Retorno<String> UpdateStatusLocalIntermediario(int IdLocalIntermediario, int IdStatatusLocalIntermediario);

        [OperationContract]
        Retorno<List<TipoIndicadorDTO>> SelectIndicadorFotoEmpresa(int IdEmpresa);

        [OperationContract]
        Retorno<List<DiasMesDTO>> SelectDiaMesAgenda(DateTime Data, int valorRadio);

        [OperationContract]
        Retorno<List<DiasSemanaDTO>> SelectDiaSemanaRoteiro(DateTime Data, int IdUsuario);

        [OperationContract]
        Retorno<List<AgendaCarteiraClienteDTO>> SelectAgendaCarteiraCliente(int IdUsuario, DateTime DataReferencia);

        [OperationContract]
        Retorno DuplicaAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno RemoveAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno DuplicaAgendaSemanaCronograma(int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno CopiarAgendaSemanaCronograma(int IdUsuario, int[] IdUsuariosCopia, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectMetaPortal(int IdEmpresa, int? IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<MetaDTO> SelectMetaPortalPorId(int IdUsuario, int IdMeta);

        [OperationContract]
        Retorno InsertUpdateMeta(int IdEmpresa, int? IdUsuario, MetaDTO meta, bool desativar);

        [OperationContract]
        Retorno InsertCargaMeta(int IdEmpresa, int? IdUsuario, String arquivo, String extensao, DateTime Datareferencia, int IdTipoMeta);

        #endregion

        #region "Produtos"

        [OperationContract]
        Retorno<DataSet> SelectProdutoEmpresa(int idEmpresa);

        [OperationContract]
        Retorno<DataSet> SelectCadastroProduto(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarProduto(int idProduto);

        [OperationContract]
        Retorno InsertProduto(ProdutoCadastroDTO produto);

        [OperationContract]
        Retorno AlterarProduto(ProdutoCadastroDTO produtoDTO);

        [OperationContract]
        Retorno<ProdutoCadastroDTO> SelectProdutoUpdate(Int32 IdProduto);

        #endregion

        #region "Treinamentos"

        [OperationContract]
        Retorno<DataSet> SelectCadastroTreinamento(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarTreinamento(int idMidia);

        [OperationContract]
        Retorno InsertTreinamento(TreinamentoCadastroDTO treinamento);

        [OperationContract]
        Retorno AlterarTreinamento(TreinamentoCadastroDTO treinamentoDTO);

        [OperationContract]
        Retorno<TreinamentoCadastroDTO> SelectTreinamentoUpdate(Int32 IdTreinamento);

        [OperationContract]
        Retorno<List<TipoTabMidiaDTO>> SelectTipoTabMidia(int IdUsuario, int IdEmpresa);

        #endregion

        #region "Clientes"

        [OperationContract]
        Retorno<DataSet> SelectExtrairClientes(int IdEmpresa);

        [OperationContract]
        Retorno<DataSet> SelectCadastroCliente(Int32 IdEmpresa, bool Status, string CampoBusca, int[] IdTipoCliente);

        [OperationContract]
        Retorno<DataSet> SelectCadastroClienteGeral(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarCliente(int idCliente);

        [OperationContract]
        Retorno<string> SelectClienteEmpresaAutoComplete(Int32 IdEmpresa);

        [OperationContract]
        Retorno<string> SelectCarteiraClienteEmpresaAutoComplete(Int32 IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno<string> SelectUsuarioEmpresaAutoComplete(Int32 IdEmpresa);

        [OperationContract]
        Retorno<DataSet> SelectClienteAtivo(Int32 IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<DataSet> SelectClienteAgenda(Int32 IdEmpresa, Int32 IdUsuario, DateTime DataReferencia);

        [OperationContract]
        Retorno<DataSet> SelectAgendaRoteiro(Int32 IdEmpresa, Int32 IdUsuario, DateTime DataReferencia);

        [OperationContract]
        Retorno InsertCliente(ClienteCadastroDTO cliente);

        [OperationContract]
        Retorno<ClienteCadastroDTO> SelectClienteUpdate(Int32 IdCliente);

        [OperationContract]
        Retorno<List<ClienteDTO>> SelectClientePorUsuario(Int32 IdUsuario, Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<ClienteDTO>> SelectClientePorEmpresa(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<ClienteDTO>> SelectCarteiraCliente(Int32 IdEmpresa, Int32 IdUsuario);

        [OperationContract]
        Retorno AlterarCliente(ClienteCadastroDTO clienteDTO);

        #endregion

        #region "Tabelas"
        //SegmentoDTO
        [OperationContract]
        Retorno<List<SegmentoDTO>> SelectComboSegmento(int IdEmpresa);

        //BandeiraDTO
        [OperationContract]
        Retorno<List<BandeiraDTO>> SelectComboBandeira(int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateBandeira(int idEmpresa, BandeiraDTO bandeira);

        //RedeDTO
        [OperationContract]
        Retorno<List<RedeDTO>> SelectComboRede(int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateRede(int idEmpresa, RedeDTO rede);

        //MarcaDTO
        [OperationContract]
        Retorno<List<MarcaDTO>> SelectComboMarca(int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateMarca(int idEmpresa, MarcaDTO marca);

        //SubCategoriaDTO
        [OperationContract]
        Retorno<List<SubCategoriaDTO>> SelectComboSubCategoria(int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateSubCategoria(int IdCategoria, SubCategoriaDTO subCategoria);

        //CategoriaDTO
        [OperationContract]
        Retorno<List<CategoriaDTO>> SelectComboCategoria(int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateCategoria(int IdEmpresa, CategoriaDTO categoria);
        #endregion

        #region "Alertas"

        [OperationContract]
        Retorno<DataSet> SelectCadastroAlerta(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarAlerta(int idAlerta);

        [OperationContract]
        Retorno InsertAlerta(AlertaCadastroDTO Alerta);

        [OperationContract]
        Retorno AlterarAlerta(AlertaCadastroDTO AlertaDTO);

        [OperationContract]
        Retorno<AlertaCadastroDTO> SelectAlertaUpdate(Int32 IdAlerta);

        [OperationContract]
        Retorno<List<DiretoriaDTO>> SelectAlertaDiretoriaUpdate(Int32 IdAlerta);

        [OperationContract]
        Retorno<List<RegionalDTO>> SelectAlertaRegionalUpdate(Int32 IdAlerta);

        [OperationContract]
        Retorno<List<FilialDTO>> SelectAlertaFilialUpdate(Int32 IdAlerta);

        [OperationContract]
        Retorno<List<CargoDTO>> SelectAlertaCargoUpdate(Int32 IdAlerta);

        [OperationContract]
        Retorno<List<DiretoriaDTO>> SelectComboDiretoria(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<RegionalDTO>> SelectComboRegional(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<FilialDTO>> SelectComboFilial(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<CargoDTO>> SelectComboCargo(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<RegraDTO>> SelectRegra(Int32 IdEmpresa);

        #endregion

        #region "Relagorios Automaticos Email"

        [OperationContract]
        Retorno<DataSet> SelectCadastroRelatoriosAutomaticosEmail(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarRelatoriosAutomaticosEmail(int idRelatoriosAutomaticosEmail);

        [OperationContract]
        Retorno InsertRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail);

        [OperationContract]
        Retorno AlterarRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmailDTO);

        [OperationContract]
        Retorno<RelatoriosAutomaticosEmailCadastroDTO> SelectRelatoriosAutomaticosEmailUpdate(Int32 IdRelatoriosAutomaticosEmail);

        [OperationContract]
        Retorno<List<ValorDTO>> SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(Int32 IdRelatoriosAutomaticosEmail);

        [OperationContract]
        Retorno<List<ValorDTO>> SelectComboTipoRelatoriosAutomaticos();

        #endregion

        #region "Usuarios"

        [OperationContract]
        Retorno<DataSet> SelectExtrairUsuarios(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno<DataSet> SelectCadastroUsuario(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarUsuario(int idUsuario);

        [OperationContract]
        Retorno InsertUsuario(UsuarioCadastroDTO usuario);

        [OperationContract]
        Retorno AlterarUsuario(UsuarioCadastroDTO usuarioDTO);

        [OperationContract]
        Retorno SelecionaIdioma(int IdUsuario, int IdIdioma);

        [OperationContract]
        Retorno<UsuarioCadastroDTO> SelectUsuarioUpdate(Int32 IdUsuario);

        [OperationContract]
        Retorno<List<UsuarioDTO>> SelectComboSuperior(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<UsuarioDTO>> SelectComboSuperiorPorIdCliente(Int32 IdEmpresa, Int32[] IdCliente);

        [OperationContract]
        Retorno<List<CanalDTO>> SelectComboCanal(Int32 IdEmpresa);

        #endregion

        #region "Formulários"

        [OperationContract]
        Retorno<DataSet> SelectCadastroFormularioCoaching(Int32 IdEmpresa, bool Status,Int32 IdTipoFuncionalidade, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarFormulario(int idFormulario);

        [OperationContract]
        Retorno<FormularioCadastroDTO> SelectFormularioPorId(FormularioCadastroDTO formulario);

        [OperationContract]
        Retorno<List<FormularioDTO>> SelectFormularioPorIdTipo(Int32 IdEmpresa, Int32 IdTipo);

        [OperationContract]
        Retorno<List<ValorDTO>> SelectComboTipoRelatoriosCoaching();

        [OperationContract]
        Retorno<List<PassoQuestionarioDTO>> SelectCadastroQuestionario(bool Status, Int32 IdFormulario);

        [OperationContract]
        Retorno InsertFormularioCadastro(FormularioCadastroDTO formulario);

        [OperationContract]
        Retorno<FormularioCadastroDTO> SelectFormularioUpdate(Int32 IdFormulario);

        [OperationContract]
        Retorno AlterarFormulario(FormularioCadastroDTO formularioDTO);

        [OperationContract]
        Retorno AtivarDesativarQuestionario(int idQuestionario);

        [OperationContract]
        Retorno InsertQuestionarioCadastro(QuestionarioCadastroDTO questionario);

        [OperationContract]
        Retorno AlterarQuestionario(QuestionarioCadastroDTO questionarioDTO);

        [OperationContract]
        Retorno<List<TipoQuestionarioDTO>> SelectTipoQuestionario();

        #endregion

        #region "Cargo"

        [OperationContract]
        Retorno<List<CargoDTO>> SelectCargoEmpresa(int IdEmpresa);

        [OperationContract]
        Retorno<List<CargoDTO>> SelectCargo(int IdUsuario, Int32 IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<CargoDTO> SelectCargoPorId(Int32 Id, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarCargo(int Id);

        [OperationContract]
        Retorno InsertUpdateCargo(CargoDTO Cargo);

        #endregion

        #region "Justificativa Aprovação"

        [OperationContract]
        Retorno<List<AgendaJustificativaDTO>> SelectJustificativaAprovacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente,  int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectJustificativaAprovacaoExportacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> RelatorioAgendaJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<AgendaJustificativaDTO> SelectJustificativaAprovacaoPorId(int IdEmpresa, int IdUsuario, int IdAgendaJustificativa);

        [OperationContract]
        Retorno AprovarReprovarAgendaJustificativa(int IdEmpresa, int IdUsuarioLogado, AgendaJustificativaDTO AgendaJustificativa);

        [OperationContract]
        Retorno SalvarAgendaJustificativa(int IdUsuarioClienteAgenda, int IdEmpresa, int IdUsuarioLogado, AgendaJustificativaDTO AgendaJustificativa);

        [OperationContract]
        Retorno<List<TipoAgendaJustificativaDTO>> SelectTipoAgendaJustificativa(int IdEmpresa);

        //FACILITIES

        [OperationContract]
        Retorno SalvarAgendaCronogramaJustificativa(int IdFacilitiesCronogramaTarefasAgenda, int IdEmpresa, int IdUsuarioLogado, AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaJustificativa);

        [OperationContract]
        Retorno AprovarReprovarAgendaCronogramaJustificativa(int IdEmpresa, int IdUsuarioLogado, AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaJustificativa);
        

        [OperationContract]
        Retorno<DataSet> RelatorioAgendaCronogramaJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, string[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<FacilitiesCronogramaDTO>> SelectComboCronograma(Int32 IdEmpresa);

        [OperationContract]
        Retorno EditarAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa, string justifiicativa, int idTipoJustificativa);

        [OperationContract]
        Retorno ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa);

        #endregion

        #region "Catalogo de afastamento do colaborador"

        [OperationContract]
        Retorno<DataSet> SelectCadastroUsuarioAfastamento(Int32 IdEmpresa, Int32 IdUsuarioLogado, Int32[] IdUsuario, Int32[] Ativo, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectCadastroUsuarioAfastamentoExportacao(Int32 IdEmpresa, Int32 IdUsuarioLogado, Int32[] IdUsuario, Int32[] Ativo, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno AtivarDesativarUsuarioAfastamento(int idUsuarioAfastamento);

        [OperationContract]
        Retorno InsertUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamento);

        [OperationContract]
        Retorno AlterarUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamentoDTO);

        [OperationContract]
        Retorno<UsuarioAfastamentoDTO> SelectUsuarioAfastamentoUpdate(Int32 IdUsuarioAfastamento);

        #endregion

        #region "Carga"

        [OperationContract]
        Retorno ImportarCargaUsuario(List<CargaUsuarioDTO> ListaUsuario);

        [OperationContract]
        Retorno ImportarCargaCliente(List<CargaClienteDTO> ListaCliente);

        [OperationContract]
        Retorno ImportarCargaAgenda(List<CargaAgendaDTO> ListaAgenda);

        [OperationContract]
        Retorno ImportarCargaUsuarioEPI(List<CargaUsuarioEPIDTO> Lista);

        [OperationContract]
        Retorno ImportarCargaMaterial(List<CargaMaterialDTO> Lista);

        [OperationContract]
        Retorno ImportarCargaCanal(List<CargaCanalDTO> ListaCanal);

        [OperationContract]
        Retorno ImportarCargaDiretoria(List<CargaDiretoriaDTO> ListaDiretoria);

        [OperationContract]
        Retorno ImportarCargaRegional(List<CargaRegionalDTO> ListaRegional);

        [OperationContract]
        Retorno ImportarCargaFilial(List<CargaFilialDTO> ListaFilial);

        [OperationContract]
        Retorno ImportarCargaProduto(List<CargaProdutoDTO> ListaProduto);

        [OperationContract]
        Retorno ImportarCargaMarca(List<CargaMarcaDTO> ListaMarca);

        [OperationContract]
        Retorno ImportarCargaCategoria(List<CargaCategoriaDTO> ListaCategoria);

        [OperationContract]
        Retorno ImportarCargaSubCategoria(List<CargaSubCategoriaDTO> ListaSubCategoria);

        [OperationContract]
        Retorno ImportarCargaFamilia(List<CargaFamiliaDTO> ListaFamilia);

        [OperationContract]
        Retorno ImportarCargaCronograma(List<CargaCronogramaDTO> ListaCronograma);

        #endregion

        #region"Canal"

        [OperationContract]
        Retorno<DataSet> SelectCadastroCanal(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarCanal(int idCanal);

        [OperationContract]
        Retorno InsertCanal(CanalCadastroDTO canal);

        [OperationContract]
        Retorno AlterarCanal(CanalCadastroDTO canalDTO);

        [OperationContract]
        Retorno<CanalCadastroDTO> SelectCanalUpdate(Int32 IdCanal);

        #endregion

        #region"Diretoria"

        [OperationContract]
        Retorno<DataSet> SelectCadastroDiretoria(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarDiretoria(int idDiretoria);

        [OperationContract]
        Retorno InsertDiretoria(DiretoriaCadastroDTO Diretoria);

        [OperationContract]
        Retorno AlterarDiretoria(DiretoriaCadastroDTO DiretoriaDTO);

        [OperationContract]
        Retorno<DiretoriaCadastroDTO> SelectDiretoriaUpdate(Int32 IdDiretoria);

        #endregion

        #region"Regional"

        [OperationContract]
        Retorno<DataSet> SelectCadastroRegional(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarRegional(int idRegional);

        [OperationContract]
        Retorno InsertRegional(RegionalCadastroDTO Regional);

        [OperationContract]
        Retorno AlterarRegional(RegionalCadastroDTO RegionalDTO);

        [OperationContract]
        Retorno<RegionalCadastroDTO> SelectRegionalUpdate(Int32 IdRegional);

        #endregion

        #region"Filial"

        [OperationContract]
        Retorno<DataSet> SelectCadastroFilial(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarFilial(int idFilial);

        [OperationContract]
        Retorno InsertFilial(FilialCadastroDTO Filial);

        [OperationContract]
        Retorno AlterarFilial(FilialCadastroDTO FilialDTO);

        [OperationContract]
        Retorno<FilialCadastroDTO> SelectFilialUpdate(Int32 IdFilial);

        #endregion

        #region"Marca"

        [OperationContract]
        Retorno<DataSet> SelectCadastroMarca(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarMarca(int idMarca);

        [OperationContract]
        Retorno InsertMarca(MarcaCadastroDTO marca);

        [OperationContract]
        Retorno AlterarMarca(MarcaCadastroDTO marcaDTO);

        [OperationContract]
        Retorno<MarcaCadastroDTO> SelectMarcaUpdate(Int32 IdMarca);

        #endregion

        #region"Categoria"

        [OperationContract]
        Retorno<DataSet> SelectCadastroCategoria(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarCategoria(int idCategoria);

        [OperationContract]
        Retorno InsertCategoria(CategoriaCadastroDTO categoria);

        [OperationContract]
        Retorno AlterarCategoria(CategoriaCadastroDTO categoriaDTO);

        [OperationContract]
        Retorno<CategoriaCadastroDTO> SelectCategoriaUpdate(Int32 IdCategoria);

        #endregion

        #region"SubCategoria"

        [OperationContract]
        Retorno<DataSet> SelectCadastroSubCategoria(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarSubCategoria(int idSubCategoria);

        [OperationContract]
        Retorno InsertSubCategoria(SubCategoriaCadastroDTO subCategoria);

        [OperationContract]
        Retorno AlterarSubCategoria(SubCategoriaCadastroDTO subCategoriaDTO);

        [OperationContract]
        Retorno<SubCategoriaCadastroDTO> SelectSubCategoriaUpdate(Int32 IdSubCategoria);

        #endregion

        #region"Familia"

        [OperationContract]
        Retorno<DataSet> SelectCadastroFamilia(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarFamilia(int idFamilia);

        [OperationContract]
        Retorno InsertFamilia(FamiliaCadastroDTO familia);

        [OperationContract]
        Retorno AlterarFamilia(FamiliaCadastroDTO familiaDTO);

        [OperationContract]
        Retorno<FamiliaCadastroDTO> SelectFamiliaUpdate(Int32 IdFamilia);

        #endregion

        #region"Noticia Mural"

        [OperationContract]
        Retorno<DataSet> SelectCadastroNoticia(Int32 IdEmpresa, bool Status, string CampoBusca);

        [OperationContract]
        Retorno<List<NoticiaDTO>> SelectNoticiaWeb(Int32 IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarNoticia(int idNoticia);

        [OperationContract]
        Retorno InsertNoticia(NoticiaCadastroDTO Noticia);

        [OperationContract]
        Retorno AlterarNoticia(NoticiaCadastroDTO NoticiaDTO);

        [OperationContract]
        Retorno<NoticiaCadastroDTO> SelectNoticiaUpdate(Int32 IdNoticia);

        [OperationContract]
        Retorno DesativarNoticiaMidia(Int32 IdNoticia, int IdMidia);

        #endregion

        #region "Leads"

        [OperationContract]
        Retorno<List<LeadDTO>> SelectLead(Int32 IdEmpresa, Int32 IdUsuario, int IdTipoCargo, string CampoBusca, Int32[] IdTipoFaseLead, Int32[] IdTipoOrigemLead, Int32[] IdResponsavel, Int32[] IdTipoOpcaoLead, Int32[] IdTipoProdutoLead, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<HistoricoLeadDTO>> SelectHistoricoLead(Int32 IdLead);

        [OperationContract]
        Retorno<List<MapaHistoricoLeadDTO>> SelectMapaHistoricoLead(Int32 IdLead);

        [OperationContract]
        Retorno<List<LeadProdutoInteresseDTO>> SelectLeadProdutoInteresse(Int32 IdLead);

        [OperationContract]
        Retorno<DataSet> SelectProdutoInteresseLead(Int32 IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<LeadDTO> SelectLeadPorId(Int32 IdLead);

        [OperationContract]
        Retorno<List<ResponsavelLeadDTO>> SelectResponsavelLead(Int32 IdLead);

        [OperationContract]
        Retorno<List<TipoAtividadeLeadDTO>> SelectTipoAtividadeLead(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<TipoFaseLeadDTO>> SelectTipoFaseLead(Int32 IdEmpresa);

        [OperationContract]
        Retorno<List<TipoOrigemLeadDTO>> SelectTipoOrigemLead(Int32 IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateLead(LeadDTO lead);

        [OperationContract]
        Retorno UpdateFaseLead(LeadDTO lead);

        [OperationContract]
        Retorno InsertResponsavelLead(ResponsavelLeadDTO responsavelLead);

        [OperationContract]
        Retorno InsertLeadProdutoInteresse(InsertLeadProdutoInteresseDTO leadProdutoInteresse);

        [OperationContract]
        Retorno RemoveLeadProdutoInteresse(int IdLeadProdutoInteresse, int IdUsuario);

        [OperationContract]
        Retorno UpdateStatusResponsavelLead(int Id, int IdUsuario);

        [OperationContract]
        Retorno InsertHistoricoLead(HistoricoLeadDTO historicoLead);

        [OperationContract]
        Retorno UpdateHistoricoLead(int IdHistoricoLead, int IdUsuario, string Observacao, double Latitude, double Longitude, bool GPS);

        #endregion "Leads"

        #region "Areas"

        [OperationContract]
        Retorno<List<FuncionalidadeDTO>> SelectFuncionalidadeSemCargo(int Id, int IdUsuario, int IdCargoLogado);

        [OperationContract]
        Retorno<List<FuncionalidadeCargoDTO>> SelectFuncionalidadePorCargo(int Id, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarFuncionalidadeCargo(int Id);

        [OperationContract]
        Retorno InsertFuncionalidadeCargo(FuncionalidadeCargoDTO FuncionalidadeCargo);

        [OperationContract]
        Retorno InsertFuncionalidadeCargos(int IdCargo, int[] IdFuncionalidade);

        [OperationContract]
        Retorno<List<SubFuncionalidadeDTO>> SelectSubFuncionalidadeSemCargo(int Id, int IdUsuario);

        [OperationContract]
        Retorno<List<SubFuncionalidadeCargoDTO>> SelectSubFuncionalidadePorCargo(int Id, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarSubFuncionalidadeCargo(int Id);

        [OperationContract]
        Retorno InsertSubFuncionalidadeCargo(SubFuncionalidadeCargoDTO SubFuncionalidadeCargo);

        [OperationContract]
        Retorno InsertSubFuncionalidadeCargos(int IdCargo, int[] IdSubFuncionalidade);

        #endregion "Areas"

        #region "Feed"

        [OperationContract]
        Retorno<List<string>> SelectHoraDia(int IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno<List<FeedDTO>> SelectFeed(Int32 IdUsuario, Int32 IdEmpresa, string CampoBusca, int[] IdCliente);

        [OperationContract]
        Retorno<FeedDTO> SelectFeedPorId(Int32 Id, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarFeed(int Id);

        [OperationContract]
        Retorno InsertUpdateFeed(FeedDTO Feed);

        [OperationContract]
        Retorno<List<FeedMidiaDTO>> SelectFeedMidiaPorIdFeed(Int32 IdFeed, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarFeedMidia(int Id);

        [OperationContract]
        Retorno AtivarDesativarFeedComentario(int Id);

        #endregion "Feed"

        #region "Metodologia"

        [OperationContract]
        Retorno<List<MetodologiaDTO>> SelectMetodologia(int IdUsuario, Int32 IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<MetodologiaDTO> SelectMetodologiaPorId(Int32 Id, int IdUsuario, Int32 IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarMetodologia(int Id, int IdUsuario, Int32 IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateMetodologia(MetodologiaDTO Metodologia);

        [OperationContract]
        Retorno<List<MetodologiaImagemDTO>> SelectMetodologiaMidiaPorIdMetodologia(int IdMetodologia, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarMetodologiaMidia(int Id, int IdUsuario, int IdEmpresa);

        #endregion "Metodologia"

        #region "Perfil"

        [OperationContract]
        Retorno InsertUpdateImagemPerfil(int IdUsuario, string nomeImagem);

        #endregion

        #region "Game"
        
        [OperationContract]
        Retorno<RankingUsuarioDTO> SelectRanking(int IdEmpresa, int IdUsuario, int IdTipoRanking);

        #endregion "Game"

        #region "Idioma"

        [OperationContract]
        Retorno<List<IdiomaDTO>> SelectIdioma(int IdUsuario);

        [OperationContract]
        Retorno<List<DicionarioDTO>> SelectDicionario(int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<DicionarioDTO>> SelectDicionarioIdiomaPadrao();

        #endregion

        #region "Servicos FACi"

        #region "PONTO"

        [OperationContract]
        Retorno InsertDeslocamentoPlataforma(DeslocamentoDTO ponto);

        [OperationContract]
        Retorno InsertUpdateLocalIntermediario(LocalIntermediarioDTO localIntermediario);

        [OperationContract]
        Retorno<LocalIntermediarioDTO> SelectRelatorioEspelhoEdicao(int IdDeslocamento, int IdTipoLocalIntermediario, int IdTipoApontamento);

        [OperationContract]
        Retorno<RelogioPontoDTO> SelectRelatorioEspelhoEdicaoRelogioPonto(int idRelogioPonto);

        [OperationContract]
        Retorno<List<RelogioPontoDTO>> SelectRelogioPontoPorUsuarioDia(string guid, string data, int idUsuario);

        [OperationContract]
        Retorno InsertUpdateRelogioPonto(RelogioPontoDTO relogioPonto);

        #endregion

        #region "Solicitação Material"

        [OperationContract]
        Retorno<List<CadastroMaterialDTO>> SelectMaterial(int IdUsuario, Int32 IdEmpresa, string CampoBusca, bool Status);

        [OperationContract]
        Retorno<CadastroMaterialDTO> SelectMaterialPorId(Int32 Id, int IdUsuario);

        [OperationContract]
        Retorno<List<MaterialDTO>> SelectMaterialPorIdEmpresa(int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarMaterial(int Id);

        [OperationContract]
        Retorno AtivarDesativarMaterialImagem(int Id);

        [OperationContract]
        Retorno AtivarDesativarMaterialArquivo(int IdMidia);

        [OperationContract]
        Retorno InsertUpdateMaterial(CadastroMaterialDTO Material);

        [OperationContract]
        Retorno AprovarReprovarSolicitacaoMaterial(int idSolicitacaoMaterial, bool aprovar, string motivo);

        [OperationContract]
        Retorno<List<CategoriaMaterialDTO>> SelectCategoriaMaterial(int IdEmpresa);

        #endregion

        #region "Cronograma"
        
        [OperationContract]
        Retorno<List<FacilitiesCronogramaDTO>> SelectFacilitiesCronograma(int IdUsuario, Int32 IdEmpresa, string CampoBusca, bool Status);

        [OperationContract]
        Retorno<DataSet> SelectFacilitiesCronogramaCadastroExtrair(int IdUsuario, Int32 IdEmpresa, string CampoBusca, bool Status);

        [OperationContract]
        Retorno<FacilitiesCronogramaDTO> SelectFacilitiesCronogramaPorId(Int32 Id);

        [OperationContract]
        Retorno AtivarDesativarFacilitiesCronograma(int Id);

        [OperationContract]
        Retorno AtualizaJustificativa(int Id, string Justificativa);

        [OperationContract]
        Retorno InsertUpdateFacilitiesCronograma(FacilitiesCronogramaDTO facilitiesCronograma);

        [OperationContract]
        Retorno<List<AgendaCronogramaDTO>> SelectAgendaCronograma(int IdUsuario, DateTime DataReferencia);

        [OperationContract]
        Retorno<DataSet> SelectAgendaRoteiroCronograma(Int32 IdEmpresa, Int32 IdUsuario, DateTime DataReferencia);

        [OperationContract]
        Retorno<DataSet> SelectTarefasAtivas(Int32 IdEmpresa, Int32 IdUsuario, string CampoBusca, int idCronograma);

        [OperationContract]
        Retorno SalvarAgendaCronograma(int IdUsuario, int IdFacilitiesCronogramaTarefas, DateTime DataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro, string HorarioInicio, string HorarioTermino, bool Desvio);

        [OperationContract]
        Retorno DesativarTarefaAgenda(int IdFacilitiesCronogramaTarefaAgenda);

        [OperationContract]
        Retorno EditarTarefaAgendaCronograma(int idFacilitiesCronogramaTarefas, string HorarioInicio, string HorarioTermino);

        [OperationContract]
        Retorno CopiarCronogramaAgenda(int IdUsuario, int[] IdUsuarioCopia, string DataCopiar, string ListaDataCopia);

        [OperationContract]
        Retorno DeletarCronogramaAgendaDia(int IdUsuario, string DataDeletar);

        [OperationContract]
        Retorno DeletarCronogramaAgendaSemana(int IdUsuario, string DataDeletar);

        [OperationContract]
        Retorno DeletarCronogramaAgendaMes(int IdUsuario, string DataDeletar);

        #endregion

        #region "Cronograma Tarefas"
                
        [OperationContract]
        Retorno<FacilitiesCronogramaTarefasDTO> SelectFacilitiesCronogramaTarefasPorId(Int32 Id);

        [OperationContract]
        Retorno AtivarDesativarFacilitiesCronogramaTarefas(int Id);

        [OperationContract]
        Retorno InsertUpdateFacilitiesCronogramaTarefas(FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas);

        [OperationContract]
        Retorno TransferirFacilitiesCronogramaTarefas(FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas);

        #endregion

        [OperationContract]
        Retorno<List<EstoqueEPIDTO>> SelectUsuarioEPI(int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativarEstoqueEPI(int Id);

        [OperationContract]
        Retorno InsertEPI(EstoqueEPIDTO estoqueEPIDTO);

        [OperationContract]
        Retorno InsertRoteiro(RoteiroDTO roteiro);

        [OperationContract]
        Retorno AtivarDesativarRoteiro(int idRoteiro);

        [OperationContract]
        Retorno<DataSet> SelectRoteiro(int IdUsuario);

        [OperationContract]
        Retorno<DataSet> BuscaClienteDiaSemana(int[] IdCliente, int[] IdDiaSemana, bool Ativo);

        [OperationContract]
        Retorno<FormularioExternoDTO> SelectFormularioExterno(int IdEmpresa, string Tag, int TipoCronograma);

        [OperationContract]
        Retorno InsertFacilitiesCronograma(RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefas);

        #region "Documento Assinatura"
        
        [OperationContract]
        Retorno<DocumentoAssinaturaDTO> SelectDocumentoAssinaturaPorId(Int32 Id);

        [OperationContract]
        Retorno<DataSet> SelectDocumentoAssinatura(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno<DataSet> SelectDocumentoAssinaturaExtrair(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarDocumentoAssinatura(int Id);

        [OperationContract]
        Retorno InsertUpdateDocumentoAssinatura(DocumentoAssinaturaDTO documentoAssinatura);

        #endregion

        #endregion

        [OperationContract]
        Retorno<List<MesesAnoDTO>> SelectMesesAno();

        #region "Funcionalidade Indicadores"

        [OperationContract]
        Retorno InsertImagemFuncionalidadeIndicador(ImagemFuncionalidadeIndicadorDTO funcionalidadeIndicadorImagem);

        [OperationContract]
        Retorno InsertFormualrioEditavel(FormularioEditavelDTO formularioEditavel);

        [OperationContract]
        Retorno<DataSet> SelectRetornoFormularioEditavelCadastro(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdCliente, Int32[] IdStatus, Int32[] IdFormulario, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<RetornoFormularioEditavelDTO>> SelectRetornoFormularioEditavelPorId(int IdFormularioEditavel, bool Interno);

        [OperationContract]
        Retorno<FormularioEditavelDTO> SelectFormularioEditavelPorId(int IdFormularioEditavel);

        [OperationContract]
        Retorno UpdateRespostaEditavel(List<RespostaEditavelDTO> respostaEditavel, FormularioEditavelDTO formularioEditavel, int IdTipoCargoUsuarioLogado, List<string> arquivo);

        [OperationContract]
        Retorno UpdateRespostaEditavelMassa(List<FormularioEditavelMassaDTO> listaRelatorios, int IdUsuario);

        [OperationContract]
        Retorno AlteraStatusRelatorio(FormularioEditavelDTO formularioEditavel, List<string> arquivo, int IdUsuario);
        
        [OperationContract]
        Retorno<List<ClienteEmailDTO>> SelectClienteEmail(Int32 IdCliente);
        
        [OperationContract]
        Retorno<DataSet> SelectRelatorioFinal(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdCliente, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<RelatorioFinalDTO> SelectRelatorioFinalPorId(Int32 Id);

        [OperationContract]
        Retorno AtivarDesativarRelatorioFinal(int Id);

        [OperationContract]
        Retorno InsertUpdateRelatorioFinal(RelatorioFinalDTO relatorioFinal, int IdTipoCargoUsuarioLogado, List<string> arquivo);

        [OperationContract]
        Retorno<DataSet> SelectSolicitacaoExterna(int IdEmpresa, int IdUsuarioLogado, Int32[] IdStatus, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<RetornoSolicitacaoExternaDTO> SelectSolicitacaoExternaPorId(Int32 Id);

        [OperationContract]
        Retorno<List<RetornoSolicitacaoExternaDTO>> SelectSolicitacaoExternaPDF(int IdEmpresa, int IdUsuarioLogado, Int32[] IdStatus, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno InsertStatusSolicitacaoExterna(SolicitacaoExternaDTO solicitacaoExternaDTO);

        [OperationContract]
        Retorno<DataSet> SelectGestaoPonto(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectGestaoPontoExtracao(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectGestaoPontoApontamentosEspelhoPontoAbono(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectGestaoPontoApontamentosExtracao(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<RetornoGestaoPontoDTO>> SelectGestaoPontoPorIdUsuarioReferencia(int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<GestaoPontoEspelhoPontoDTO>> SelectGestaoPontoApontamentosEspelhoPonto(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<GestaoPontoEspelhoPontoAbonoDTO>> SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno UpdateGestaoPonto(List<RetornoGestaoPontoDTO> retornoGestaoPonto);

        [OperationContract]
        Retorno<List<TipoUsuarioAfastamentoDTO>> SelectTipoUsuarioAfastamentoPorEmpresa(int IdEmpresa);

        [OperationContract]
        Retorno<ContatoISDTO> SelectContatoISPorId(Int32 Id);

        [OperationContract]
        Retorno<DataSet> SelectContatoIS(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno<DataSet> SelectContatoISExtrair(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca);

        [OperationContract]
        Retorno AtivarDesativarContatoIS(int Id);

        [OperationContract]
        Retorno InsertUpdateContatoIS(ContatoISDTO contatoIS);
        
        [OperationContract]
        Retorno<List<TipoCargoISDTO>> SelectTipoCargoIS(Int32 IdEmpresa);

        [OperationContract]
        Retorno<UsuarioClienteCadastroDTO> SelectUsuarioClientePorId(Int32 Id);

        [OperationContract]
        Retorno<DataSet> SelectUsuarioClienteCadastro(Int32 IdEmpresa, Int32[] IdUsuarios, Int32[] IdCliente, bool Status);

        [OperationContract]
        Retorno<DataSet> SelectUsuarioClienteExtrair(Int32 IdEmpresa, Int32[] IdUsuarios, Int32[] IdCliente, bool Status);

        [OperationContract]
        Retorno AtivarDesativarUsuarioCliente(int Id);

        [OperationContract]
        Retorno InsertUpdateUsuarioCliente(UsuarioClienteCadastroDTO usuarioCliente);

        [OperationContract]
        Retorno<ClienteDTO> SelectClientePorCodigoIS(int IdEmpresa, string Codigo);

        [OperationContract]
        Retorno<ClienteDTO> SelectClientePorCodigoId(int IdEmpresa, int Id);

        [OperationContract]
        Retorno<List<FormularioDTO>> SelectFormulario(int IdUsuario);

        [OperationContract]
        Retorno<List<QuestionarioDTO>> SelectQuestionarioPorFormulario(int IdUsuario, int IdFormulario);



        [OperationContract]
        Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquiaPorFormulario(int IdUsuario, int IdFormulario);

        [OperationContract]
        Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquiaPorQuestionario(int IdUsuario, int IdQuestionario);

        [OperationContract]
        Retorno<QuestionarioDTO> SelectQuestionarioPorId(int IdQuestionario);

        [OperationContract]
        Retorno<List<ContatoISDTO>> SelectContatoEscolaPorCliente(int IdUsuario, int IdEmpresa, int IdCliente);

        #endregion

        #region "Produto Foco"

        [OperationContract]
        Retorno InsertAvaliacao(AvaliacaoWebDTO avaliacao);

        [OperationContract]
        Retorno UpdateAvaliacao(AvaliacaoWebDTO avaliacao);


        #endregion

        #region "Pesquisa Online"

        [OperationContract]
        Retorno<DataSet> SelectPesquisaOnline(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdCliente, Int32[] IdStatus, Int32[] IdFormulario, DateTime DataInicio, DateTime DataTermino, string IdAvaliacaoBusca);

        [OperationContract]
        Retorno<List<AvaliacaoPesquisaOnlineDTO>> SelectAvaliacaoPesquisaOnline(int IdAvaliacao);

        [OperationContract]
        Retorno<List<AvaliacaoPesquisaOnlinePDFDTO>> SelectAvaliacaoPesquisaOnlinePDF(int IdAvaliacao);
        
        [OperationContract]
        Retorno UpdatePesquisaOnlineAprovacaoMassa(List<AvaliacaoAprovacaoMassaDTO> listaRelatorios, int IdUsuario);

        #endregion

        #region "Meta Matinal"

        [OperationContract]
        Retorno<MetaMatinalDTO> SelectMetaMatinalPorId(Int32 Id);

        [OperationContract]
        Retorno<DataSet> SelectMetaMatinalCadastro(Int32 IdEmpresa, Int32 IdUsuario, Int32[] IdUsuarios, Int32[] IdProduto, bool Status);

        [OperationContract]
        Retorno<DataSet> SelectMetaMatinalExtrair(Int32 IdEmpresa, Int32 IdUsuario, Int32[] IdUsuarios, Int32[] IdProduto, bool Status);

        [OperationContract]
        Retorno AtivarDesativarMetaMatinal(int Id);

        [OperationContract]
        Retorno InsertUpdateMetaMatinal(MetaMatinalDTO metaMatinal);

        #endregion



        [OperationContract]
        Retorno<List<GraficoCronogramaFormularioDTO>> SelectGraficoFormularioCronograma(int IdEmpresa, int IdUsuario, int TipoCronograma);

        [OperationContract]
        Retorno<List<LocalizacaoFacilitiesDTO>> SelectLocalizacaoFacilities(int IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno<List<AmbienteLocalizacaoFacilitiesDTO>> SelectAmbienteLocalizacaoFacilities(int IdEmpresa, int IdUsuario, int IdLocalizacaoFacilities);

        [OperationContract]
        Retorno SalvarLocalizacaoFacilities(int idEmpresa, LocalizacaoFacilitiesDTO localizacaoFacilities);
        
        [OperationContract]
        Retorno SalvarAmbienteLocalizacaoFacilities(int idEmpresa, AmbienteLocalizacaoFacilitiesDTO ambienteLocalizacaoFacilities);

        #region "Acompanhamento Diário de Pedidos"

        [OperationContract]
        Retorno<List<AcompanhamentoDiarioDTO>> SelectAcompanhamentoDiarioPedido(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus);

        [OperationContract]
        Retorno<List<AcompanhamentoDiarioDTO>> SelectAcompanhamentoDiarioPedidoAcumulado(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<AcompanhamentoDiarioGraficoDTO>> SelectAcompanhamentoDiarioPedidoGrafico(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);


        [OperationContract]
        Retorno<List<CoberturaDTO>> SelectCoberturaDashboard(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);


        [OperationContract]
        Retorno<DataSet> SelectRelatorioVendas(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus);

        #endregion

        #region "Metas"



        #endregion
    }


    [ErrorBehavior(typeof(OperationErrorHandlerBehavior))]
    [JSONPBehavior(callbackParameter = "jsoncallback")]
    [AllowedDomains(domains = new string[] { "*" }, allowAllHeaders = true)]
    [ServiceBehavior(MaxItemsInObjectGraph = int.MaxValue)]
    public class ServiceWebGlobal : IServiceWebGlobal
    {
        #region "Areas"

        public Retorno<List<FuncionalidadeDTO>> SelectFuncionalidade(int IdUsuario, int IdTipoArea)
        {
            return new AreasBusiness().SelectFuncionalidade(IdUsuario, IdTipoArea);
        }

        public Retorno<List<FiltroDTO>> SelectFiltro(int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            return new GlobalBusiness().SelectFiltro(idEmpresa, idUsuario, DataInicio, DataTermino);
        }

        public Retorno<List<EmpresaDTO>> SelectEmpresaCompanhia(int idCompanhia, int idUsuario)
        {
            return new GlobalBusiness().SelectEmpresaCompanhia(idCompanhia, idUsuario);
        }

        public Retorno<List<AreaFuncionalidadeDTO>> SelectAreaFuncionalidade(int idUsuario, int IdEmpresa)
        {
            return new AreasBusiness().SelectAreaFuncionalidade(idUsuario, IdEmpresa);
        }

        public Retorno<List<AreaFuncionalidadeDTO>> SelectAreaFuncionalidadeWeb(int idUsuario, int IdEmpresa)
        {
            return new AreasBusiness().SelectAreaFuncionalidadeWeb(idUsuario, IdEmpresa);
        }

        #endregion

        #region "Global"

        public Retorno<List<ValorDTO>> SelectValorDominio(int? IdUsuario, int IdDominio)
        {
            return new GlobalBusiness().SelectValorDominio(IdUsuario, IdDominio);
        }

        public Retorno<List<ValorDTO>> SelectTipoStatusAvaliacao(int IdEmpresa)
        {
            return new GlobalBusiness().SelectTipoStatusAvaliacao(IdEmpresa);
        }

        public Retorno<List<EstadoDTO>> SelectEstado(int IdUsuario)
        {
            return new GlobalBusiness().SelectEstado(IdUsuario);
        }

        public Retorno<String> UpdateStatusLocalIntermediario(int IdLocalIntermediario, int IdStatatusLocalIntermediario)
        {
            return new GlobalBusiness().UpdateStatusLocalIntermediario(IdLocalIntermediario, IdStatatusLocalIntermediario);
        }

        public Retorno<List<TipoIndicadorDTO>> SelectIndicadorFotoEmpresa(int IdUsuario)
        {
            return new GlobalBusiness().SelectIndicadorFotoEmpresa(IdUsuario);
        }

        public Retorno<Boolean> AfastarUsuario(int IdUsuario, DateTime? DataInicio, DateTime? DataTermino, int IdTipoStatus)
        {
            return new GlobalBusiness().AfastarUsuario(IdUsuario, DataInicio, DataTermino, IdTipoStatus);
        }

        public Retorno<List<DiasMesDTO>> SelectDiaMesAgenda(DateTime Data, int valorRadio)
        {
            return new GlobalBusiness().SelectDiaMesAgenda(Data, valorRadio);
        }

        public Retorno<List<DiasSemanaDTO>> SelectDiaSemanaRoteiro(DateTime Data, int IdUsuario)
        {
            return new GlobalBusiness().SelectDiaSemanaRoteiro(Data, IdUsuario);
        }

        public Retorno<List<AgendaCarteiraClienteDTO>> SelectAgendaCarteiraCliente(int IdUsuario, DateTime DataReferencia)
        {
            return new GlobalBusiness().SelectAgendaCarteiraCliente(IdUsuario, DataReferencia);
        }

        public Retorno DuplicaAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            return new GlobalBusiness().DuplicaAgendaSemana(IdUsuario, DataInicio, DataTermino);
        }

        public Retorno RemoveAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            return new GlobalBusiness().RemoveAgendaSemana(IdUsuario, DataInicio, DataTermino);
        }

        public Retorno DuplicaAgendaSemanaCronograma(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            return new GlobalBusiness().DuplicaAgendaSemanaCronograma(IdUsuario, DataInicio, DataTermino);
        }

        public Retorno CopiarAgendaSemanaCronograma(int IdUsuario, int[] IdUsuariosCopia, DateTime DataInicio, DateTime DataTermino)
        {
            return new GlobalBusiness().CopiarAgendaSemanaCronograma(IdUsuario, IdUsuariosCopia, DataInicio, DataTermino);
        }

        public Retorno<DataSet> SelectMetaPortal(int IdEmpresa, int? IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            return new GlobalBusiness().SelectMetaPortal(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
        }

        public Retorno<MetaDTO> SelectMetaPortalPorId(int IdUsuario, int IdMeta)
        {
            return new GlobalBusiness().SelectMetaPortalPorId(IdUsuario, IdMeta);
        }

        public Retorno InsertUpdateMeta(int IdEmpresa, int? IdUsuario, MetaDTO meta, bool desativar)
        {
            return new GlobalBusiness().InsertUpdateMeta(IdEmpresa, IdUsuario, meta, desativar);
        }

        public Retorno InsertCargaMeta(int IdEmpresa, int? IdUsuario, String arquivo, String extensao, DateTime Datareferencia, int IdTipoMeta)
        {
            return new GlobalBusiness().InsertCargaMeta(IdEmpresa, IdUsuario, arquivo, extensao, Datareferencia, IdTipoMeta);
        }
        #endregion

        #region "Produtos"

        public Retorno<DataSet> SelectProdutoEmpresa(int idEmpresa)
        {
            return new GlobalBusiness().SelectProdutoEmpresa(idEmpresa);
        }

        public Retorno<DataSet> SelectCadastroProduto(int IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroProduto(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarProduto(int idProduto)
        {
            return new GlobalBusiness().AtivarDesativarProduto(idProduto);
        }

        public Retorno InsertProduto(ProdutoCadastroDTO produto)
        {
            return new GlobalBusiness().InsertProduto(produto);
        }

        public Retorno AlterarProduto(ProdutoCadastroDTO produtoDTO)
        {
            return new GlobalBusiness().AlterarProduto(produtoDTO);
        }

        public Retorno<ProdutoCadastroDTO> SelectProdutoUpdate(int IdProduto)
        {
            return new GlobalBusiness().SelectProdutoUpdate(IdProduto);
        }

        #endregion

        #region "Treinamentos"

        public Retorno<DataSet> SelectCadastroTreinamento(int IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroTreinamento(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarTreinamento(int idMidia)
        {
            return new GlobalBusiness().AtivarDesativarTreinamento(idMidia);
        }

        public Retorno InsertTreinamento(TreinamentoCadastroDTO treinamento)
        {
            return new GlobalBusiness().InsertTreinamento(treinamento);
        }

        public Retorno AlterarTreinamento(TreinamentoCadastroDTO treinamentoDTO)
        {
            return new GlobalBusiness().AlterarTreinamento(treinamentoDTO);
        }

        public Retorno<TreinamentoCadastroDTO> SelectTreinamentoUpdate(int IdTreinamento)
        {
            return new GlobalBusiness().SelectTreinamentoUpdate(IdTreinamento);
        }

        public Retorno<List<TipoTabMidiaDTO>> SelectTipoTabMidia(int IdUsuario, int IdEmpresa)
        {
            return new GlobalBusiness().SelectTipoTabMidia(IdUsuario, IdEmpresa);
        }

        #endregion

        #region "Clientes"

        public Retorno<DataSet> SelectExtrairClientes(int IdEmpresa)
        {
            return new ClienteBusiness().SelectExtrairClientes(IdEmpresa);
        }

        public Retorno<DataSet> SelectCadastroCliente(int IdEmpresa, bool Status, string CampoBusca, int[] IdTipoCliente)
        {
            return new ClienteBusiness().SelectCadastroCliente(IdEmpresa, Status, CampoBusca, IdTipoCliente);
        }

        public Retorno<DataSet> SelectCadastroClienteGeral(int IdEmpresa, bool Status, string CampoBusca)
        {
            return new ClienteBusiness().SelectCadastroClienteGeral(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarCliente(int idCliente)
        {
            return new ClienteBusiness().AtivarDesativarCliente(idCliente);
        }

        public Retorno<String> SelectClienteEmpresaAutoComplete(int IdEmpresa)
        {
            return new ClienteBusiness().SelectClienteEmpresaAutoComplete(IdEmpresa);
        }

        public Retorno<string> SelectCarteiraClienteEmpresaAutoComplete(Int32 IdEmpresa, int IdUsuario)
        {
            return new ClienteBusiness().SelectCarteiraClienteEmpresaAutoComplete(IdEmpresa, IdUsuario);
        }

        public Retorno<string> SelectUsuarioEmpresaAutoComplete(Int32 IdEmpresa)
        {
            return new ClienteBusiness().SelectUsuarioEmpresaAutoComplete(IdEmpresa);
        }

        public Retorno<DataSet> SelectClienteAtivo(Int32 IdEmpresa, string CampoBusca)
        {
            return new ClienteBusiness().SelectClienteAtivo(IdEmpresa, CampoBusca);
        }

        public Retorno<DataSet> SelectClienteAgenda(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            return new ClienteBusiness().SelectClienteAgenda(IdEmpresa, IdUsuario, DataReferencia);
        }

        public Retorno<DataSet> SelectAgendaRoteiro(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            return new ClienteBusiness().SelectAgendaRoteiro(IdEmpresa, IdUsuario, DataReferencia);
        }

        public Retorno InsertCliente(ClienteCadastroDTO cliente)
        {
            return new ClienteBusiness().InsertCliente(cliente);
        }

        public Retorno<ClienteCadastroDTO> SelectClienteUpdate(int IdCliente)
        {
            return new ClienteBusiness().SelectClienteUpdate(IdCliente);
        }

        public Retorno<List<ClienteDTO>> SelectClientePorUsuario(int IdUsuario, int IdEmpresa)
        {
            return new ClienteBusiness().SelectClientePorUsuario(IdUsuario, IdEmpresa);
        }

        public Retorno<List<ClienteDTO>> SelectClientePorEmpresa(int IdEmpresa)
        {
            return new ClienteBusiness().SelectClientePorEmpresa(IdEmpresa);
        }

        public Retorno<List<ClienteDTO>> SelectCarteiraCliente(int IdEmpresa, int IdUsuario)
        {
            return new ClienteBusiness().SelectCarteiraCliente(IdEmpresa, IdUsuario);
        }

        public Retorno AlterarCliente(ClienteCadastroDTO clienteDTO)
        {
            return new ClienteBusiness().AlterarCliente(clienteDTO);
        }

        #endregion

        #region "Tabelas"

        //Segmento
        public Retorno<List<SegmentoDTO>> SelectComboSegmento(int IdEmpresa)
        {
            return new TabelasBusiness().SelectComboSegmento(IdEmpresa);
        }

        //Bandeira
        public Retorno<List<BandeiraDTO>> SelectComboBandeira(int IdEmpresa)
        {
            return new TabelasBusiness().SelectComboBandeira(IdEmpresa);            
        }

        public Retorno InsertUpdateBandeira(int idEmpresa, BandeiraDTO bandeira)
        {
            return new TabelasBusiness().InsertUpdateBandeira(idEmpresa, bandeira);
        }


        //Rede
        public Retorno<List<RedeDTO>> SelectComboRede(int IdEmpresa)
        {
            return new TabelasBusiness().SelectComboRede(IdEmpresa);
        }

        public Retorno InsertUpdateRede(int idEmpresa, RedeDTO rede)
        {
            return new TabelasBusiness().InsertUpdateRede(idEmpresa, rede);
        }


        //Marca
        public Retorno<List<MarcaDTO>> SelectComboMarca(int IdEmpresa)
        {
            return new TabelasBusiness().SelectComboMarca(IdEmpresa);
        }

        public Retorno InsertUpdateMarca(int idEmpresa, MarcaDTO marca)
        {
            return new TabelasBusiness().InsertUpdateMarca(idEmpresa, marca);
        }


        //SubCategoria
        public Retorno<List<SubCategoriaDTO>> SelectComboSubCategoria(int IdEmpresa)
        {
            return new TabelasBusiness().SelectComboSubCategoria(IdEmpresa);
        }

        public Retorno InsertUpdateSubCategoria(int IdCategoria, SubCategoriaDTO subCategoria)
        {
            return new TabelasBusiness().InsertUpdateSubCategoria(IdCategoria, subCategoria);
        }


        //Categoria
        public Retorno<List<CategoriaDTO>> SelectComboCategoria(int IdEmpresa)
        {
            return new TabelasBusiness().SelectComboCategoria(IdEmpresa);
        }

        public Retorno InsertUpdateCategoria(int IdEmpresa, CategoriaDTO categoria)
        {
            return new TabelasBusiness().InsertUpdateCategoria(IdEmpresa, categoria);
        }
        #endregion

        #region "Alertas"

        public Retorno<DataSet> SelectCadastroAlerta(int IdEmpresa, bool Status, string CampoBusca)
        {
            return new AlertaBusiness().SelectCadastroAlerta(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarAlerta(int idAlerta)
        {
            return new AlertaBusiness().AtivarDesativarAlerta(idAlerta);
        }

        public Retorno InsertAlerta(AlertaCadastroDTO Alerta)
        {
            return new AlertaBusiness().InsertAlerta(Alerta);
        }

        public Retorno AlterarAlerta(AlertaCadastroDTO AlertaDTO)
        {
            return new AlertaBusiness().AlterarAlerta(AlertaDTO);
        }

        public Retorno<AlertaCadastroDTO> SelectAlertaUpdate(int IdAlerta)
        {
            return new AlertaBusiness().SelectAlertaUpdate(IdAlerta);
        }

        public Retorno<List<DiretoriaDTO>> SelectAlertaDiretoriaUpdate(int IdAlerta){
            return new AlertaBusiness().SelectAlertaDiretoriaUpdate(IdAlerta);
        }

        public Retorno<List<RegionalDTO>> SelectAlertaRegionalUpdate(int IdAlerta){
            return new AlertaBusiness().SelectAlertaRegionalUpdate(IdAlerta);
        }

        public Retorno<List<FilialDTO>> SelectAlertaFilialUpdate(int IdAlerta)
        {
            return new AlertaBusiness().SelectAlertaFilialUpdate(IdAlerta);
        }

        public Retorno<List<CargoDTO>> SelectAlertaCargoUpdate(int IdAlerta)
        {
            return new AlertaBusiness().SelectAlertaCargoUpdate(IdAlerta);
        }

        public Retorno<List<DiretoriaDTO>> SelectComboDiretoria(int IdEmpresa)
        {
            return new AlertaBusiness().SelectComboDiretoria(IdEmpresa);
        }

        public Retorno<List<RegionalDTO>> SelectComboRegional(int IdEmpresa)
        {
            return new AlertaBusiness().SelectComboRegional(IdEmpresa);
        }

        public Retorno<List<FilialDTO>> SelectComboFilial(int IdEmpresa)
        {
            return new AlertaBusiness().SelectComboFilial(IdEmpresa);
        }

        public Retorno<List<CargoDTO>> SelectComboCargo(int IdEmpresa)
        {

            return new AlertaBusiness().SelectComboCargo(IdEmpresa);
        }

        public Retorno<List<RegraDTO>> SelectRegra(int IdEmpresa)
        {
            return new AlertaBusiness().SelectRegra(IdEmpresa);
        }

        #endregion

        #region "Relagorios Automaticos Email"

        public Retorno<DataSet> SelectCadastroRelatoriosAutomaticosEmail(int IdEmpresa, bool Status, string CampoBusca)
        {
            return new RelatoriosAutomaticosEmailBusiness().SelectCadastroRelatoriosAutomaticosEmail(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarRelatoriosAutomaticosEmail(int idRelatoriosAutomaticosEmail)
        {
            return new RelatoriosAutomaticosEmailBusiness().AtivarDesativarRelatoriosAutomaticosEmail(idRelatoriosAutomaticosEmail);
        }

        public Retorno InsertRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail)
        {
            return new RelatoriosAutomaticosEmailBusiness().InsertRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmail);
        }

        public Retorno AlterarRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmailDTO)
        {
            return new RelatoriosAutomaticosEmailBusiness().AlterarRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailDTO);
        }

        public Retorno<RelatoriosAutomaticosEmailCadastroDTO> SelectRelatoriosAutomaticosEmailUpdate(int IdRelatoriosAutomaticosEmail)
        {
            return new RelatoriosAutomaticosEmailBusiness().SelectRelatoriosAutomaticosEmailUpdate(IdRelatoriosAutomaticosEmail);
        }

        public Retorno<List<ValorDTO>> SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(int IdRelatoriosAutomaticosEmail)
        {
            return new RelatoriosAutomaticosEmailBusiness().SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(IdRelatoriosAutomaticosEmail);
        }

        public Retorno<List<ValorDTO>> SelectComboTipoRelatoriosAutomaticos()
        {
            return new RelatoriosAutomaticosEmailBusiness().SelectComboTipoRelatoriosAutomaticos();
        }

        #endregion

        #region "Usuarios"

        public Retorno<DataSet> SelectExtrairUsuarios(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            return new UsuarioBusiness().SelectExtrairUsuarios(IdEmpresa, IdUsuario, Status, CampoBusca);
        }

        public Retorno<DataSet> SelectCadastroUsuario(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            return new UsuarioBusiness().SelectCadastroUsuario(IdEmpresa, IdUsuario, Status, CampoBusca);
        }

        public Retorno AtivarDesativarUsuario(int idUsuario)
        {
            return new UsuarioBusiness().AtivarDesativarUsuario(idUsuario);
        }

        public Retorno InsertUsuario(UsuarioCadastroDTO usuario)
        {
            return new UsuarioBusiness().InsertUsuario(usuario);
        }

        public Retorno AlterarUsuario(UsuarioCadastroDTO usuarioDTO)
        {
            return new UsuarioBusiness().AlterarUsuario(usuarioDTO);
        }

        public Retorno SelecionaIdioma(int IdUsuario, int IdIdioma)
        {
            return new UsuarioBusiness().SelecionaIdioma(IdUsuario, IdIdioma);
        }

        public Retorno<UsuarioCadastroDTO> SelectUsuarioUpdate(int IdUsuario)
        {
            return new UsuarioBusiness().SelectUsuarioUpdate(IdUsuario);
        }

        public Retorno<List<UsuarioDTO>> SelectComboSuperior(int IdEmpresa)
        {
            return new UsuarioBusiness().SelectComboSuperior(IdEmpresa);
        }

        public Retorno<List<UsuarioDTO>> SelectComboSuperiorPorIdCliente(int IdEmpresa, int[] IdCliente)
        {
            return new UsuarioBusiness().SelectComboSuperiorPorIdCliente(IdEmpresa, IdCliente);
        }

        public Retorno<List<CanalDTO>> SelectComboCanal(int IdEmpresa)
        {
            return new UsuarioBusiness().SelectComboCanal(IdEmpresa);
        }

        #endregion

        #region "Formulários"

        public Retorno<DataSet> SelectCadastroFormularioCoaching(int IdEmpresa, bool Status, int IdTipoFuncionalidade, string CampoBusca)
        {
            return new FormularioBusiness().SelectCadastroFormularioCoaching(IdEmpresa, Status, IdTipoFuncionalidade, CampoBusca);
        }

        public Retorno AtivarDesativarFormulario(int idFormulario)
        {
            return new FormularioBusiness().AtivarDesativarFormulario(idFormulario);
        }

        public Retorno<FormularioCadastroDTO> SelectFormularioPorId(FormularioCadastroDTO formulario)
        {
            return new FormularioBusiness().SelectFormularioPorId(formulario);
        }

        public Retorno<List<FormularioDTO>> SelectFormularioPorIdTipo(int IdEmpresa, int IdTipo)
        {
            return new FormularioBusiness().SelectFormularioPorIdTipo(IdEmpresa, IdTipo);
        }

        public Retorno<List<ValorDTO>> SelectComboTipoRelatoriosCoaching()
        {
            return new FormularioBusiness().SelectComboTipoRelatoriosCoaching();
        }

        public Retorno<List<PassoQuestionarioDTO>> SelectCadastroQuestionario(bool Status, int IdFormulario)
        {
            return new FormularioBusiness().SelectCadastroQuestionario(Status, IdFormulario);
        }

        public Retorno InsertFormularioCadastro(FormularioCadastroDTO formulario)
        {
            return new FormularioBusiness().InsertFormularioCadastro(formulario);
        }

        public Retorno<FormularioCadastroDTO> SelectFormularioUpdate(int IdFormulario)
        {
            return new FormularioBusiness().SelectFormularioUpdate(IdFormulario);
        }

        public Retorno AlterarFormulario(FormularioCadastroDTO formularioDTO)
        {
            return new FormularioBusiness().AlterarFormulario(formularioDTO);
        }

        public Retorno AtivarDesativarQuestionario(int idQuestionario)
        {
            return new FormularioBusiness().AtivarDesativarQuestionario(idQuestionario);
        }

        public Retorno InsertQuestionarioCadastro(QuestionarioCadastroDTO questionario)
        {
            return new FormularioBusiness().InsertQuestionarioCadastro(questionario);
        }

        public Retorno AlterarQuestionario(QuestionarioCadastroDTO questionarioDTO)
        {
            return new FormularioBusiness().AlterarQuestionario(questionarioDTO);
        }

        public Retorno<List<TipoQuestionarioDTO>> SelectTipoQuestionario()
        {
            return new FormularioBusiness().SelectTipoQuestionario();
        }

        #endregion

        #region "Cargo"

        public Retorno<List<CargoDTO>> SelectCargoEmpresa(int IdEmpresa)
        {
            return new CargoBusiness().SelectCargoEmpresa(IdEmpresa);
        }

        public Retorno<List<CargoDTO>> SelectCargo(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            return new CargoBusiness().SelectCargo(IdUsuario, IdEmpresa, CampoBusca);
        }

        public Retorno<CargoDTO> SelectCargoPorId(int Id, int IdUsuario)
        {
            return new CargoBusiness().SelectCargoPorId(Id, IdUsuario);
        }

        public Retorno AtivarDesativarCargo(int Id)
        {
            return new CargoBusiness().AtivarDesativarCargo(Id);
        }

        public Retorno InsertUpdateCargo(CargoDTO Cargo)
        {
            return new CargoBusiness().InsertUpdateCargo(Cargo);
        }

        #endregion

        #region "Producao pelos avanços"

        public Retorno<List<AgendaJustificativaDTO>> SelectJustificativaAprovacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            return new ClienteBusiness().SelectJustificativaAprovacao(IdEmpresa, IdUsuario, IdPromotor, IdCliente, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
        }

        public Retorno<DataSet> SelectJustificativaAprovacaoExportacao(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            return new ClienteBusiness().SelectJustificativaAprovacaoExportacao(IdEmpresa, IdUsuario, IdPromotor, IdCliente, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
        }

        public Retorno<DataSet> RelatorioAgendaJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            return new ClienteBusiness().RelatorioAgendaJustificativa(IdEmpresa, IdUsuario, IdPromotor, IdCliente, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
        }

        public Retorno<AgendaJustificativaDTO> SelectJustificativaAprovacaoPorId(int IdEmpresa, int IdUsuario, int IdAgendaJustificativa)
        {
            return new ClienteBusiness().SelectJustificativaAprovacaoPorId(IdEmpresa, IdUsuario, IdAgendaJustificativa);
        }

        public Retorno AprovarReprovarAgendaJustificativa(int IdEmpresa, int IdUsuarioLogado, AgendaJustificativaDTO AgendaJustificativa)
        {
            return new ClienteBusiness().AprovarReprovarAgendaJustificativa(IdEmpresa, IdUsuarioLogado, AgendaJustificativa);
        }

        public Retorno SalvarAgendaJustificativa(int IdUsuarioClienteAgenda, int IdEmpresa, int IdUsuarioLogado, AgendaJustificativaDTO AgendaJustificativa)
        {
            return new ClienteBusiness().SalvarAgendaJustificativa(IdUsuarioClienteAgenda, IdEmpresa, IdUsuarioLogado, AgendaJustificativa);
        }

        public Retorno<List<TipoAgendaJustificativaDTO>> SelectTipoAgendaJustificativa(int IdEmpresa)
        {
            return new GlobalBusiness().SelectTipoAgendaJustificativa(IdEmpresa);
        }

        //FACILITIES

        public Retorno SalvarAgendaCronogramaJustificativa(int IdFacilitiesCronogramaTarefasAgenda, int IdEmpresa, int IdUsuarioLogado, AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaJustificativa)
        {
            return new ClienteBusiness().SalvarAgendaCronogramaJustificativa(IdFacilitiesCronogramaTarefasAgenda,IdEmpresa, IdUsuarioLogado, AgendaJustificativa);
        }

        public Retorno AprovarReprovarAgendaCronogramaJustificativa(int IdEmpresa, int IdUsuarioLogado, AgendaFacilitiesCronogramaTarefasJustificativaDTO AgendaJustificativa)
        {
            return new ClienteBusiness().AprovarReprovarAgendaCronogramaJustificativa(IdEmpresa, IdUsuarioLogado, AgendaJustificativa);
        }

        public Retorno<DataSet> RelatorioAgendaCronogramaJustificativa(int IdEmpresa, int IdUsuario, int[] IdPromotor, string[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdStatusJustificativa, DateTime DataInicio, DateTime DataTermino)
        {
            return new ClienteBusiness().RelatorioAgendaCronogramaJustificativa(IdEmpresa, IdUsuario, IdPromotor, IdLocais, IdRegional, IdFilial, IdStatusJustificativa, DataInicio, DataTermino);
        }
        
        public Retorno<List<FacilitiesCronogramaDTO>> SelectComboCronograma(int IdEmpresa)
        {
            return new GlobalBusiness().SelectComboCronograma(IdEmpresa);
        }

        public Retorno EditarAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa, string justifiicativa, int idTipoJustificativa)
        {
            return new ClienteBusiness().EditarAgendaFacilitiesCronogramaTarefasJustificativa(idFacilitiesCronogramaTarefasJustificativa, justifiicativa, idTipoJustificativa);
        }

        public Retorno ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa)
        {
            return new ClienteBusiness().ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(idFacilitiesCronogramaTarefasJustificativa);
        }

        #endregion

        #region "Catalogo de afastamento do colaborador"

        public Retorno<DataSet> SelectCadastroUsuarioAfastamento(Int32 IdEmpresa, Int32 IdUsuarioLogado, Int32[] IdUsuario, Int32[] Ativo, DateTime DataInicio, DateTime DataTermino)
        {
            return new UsuarioBusiness().SelectCadastroUsuarioAfastamento(IdEmpresa, IdUsuarioLogado, IdUsuario, Ativo, DataInicio, DataTermino);
        }

        public Retorno<DataSet> SelectCadastroUsuarioAfastamentoExportacao(Int32 IdEmpresa, Int32 IdUsuarioLogado, Int32[] IdUsuario, Int32[] Ativo, DateTime DataInicio, DateTime DataTermino)
        {
            return new UsuarioBusiness().SelectCadastroUsuarioAfastamentoExportacao(IdEmpresa, IdUsuarioLogado, IdUsuario, Ativo, DataInicio, DataTermino);
        }

        public Retorno AtivarDesativarUsuarioAfastamento(int idUsuarioAfastamento)
        {
            return new UsuarioBusiness().AtivarDesativarUsuarioAfastamento(idUsuarioAfastamento);
        }

        public Retorno InsertUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamento)
        {
            return new UsuarioBusiness().InsertUsuarioAfastamento(UsuarioAfastamento);
        }

        public Retorno AlterarUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamentoDTO)
        {
            return new UsuarioBusiness().AlterarUsuarioAfastamento(UsuarioAfastamentoDTO);
        }

        public Retorno<UsuarioAfastamentoDTO> SelectUsuarioAfastamentoUpdate(int IdUsuarioAfastamento)
        {
            return new UsuarioBusiness().SelectUsuarioAfastamentoUpdate(IdUsuarioAfastamento);
        }

        #endregion

        #region "Carga"

        public Retorno ImportarCargaUsuario(List<CargaUsuarioDTO> ListaUsuario)
        {
            return new GlobalBusiness().ImportarCargaUsuario(ListaUsuario);
        }

        public Retorno ImportarCargaCliente(List<CargaClienteDTO> ListaCliente)
        {
            return new GlobalBusiness().ImportarCargaCliente(ListaCliente);
        }

        public Retorno ImportarCargaAgenda(List<CargaAgendaDTO> ListaAgenda)
        {
            return new GlobalBusiness().ImportarCargaAgenda(ListaAgenda);
        }

        public Retorno ImportarCargaUsuarioEPI(List<CargaUsuarioEPIDTO> Lista)
        {
            return new GlobalBusiness().ImportarCargaUsuarioEPI(Lista);
        }

        public Retorno ImportarCargaMaterial(List<CargaMaterialDTO> Lista)
        {
            return new GlobalBusiness().ImportarCargaMaterial(Lista);
        }

        public Retorno ImportarCargaCanal(List<CargaCanalDTO> ListaCanal)
        {
            return new GlobalBusiness().ImportarCargaCanal(ListaCanal);
        }

        public Retorno ImportarCargaDiretoria(List<CargaDiretoriaDTO> ListaDiretoria)
        {
            return new GlobalBusiness().ImportarCargaDiretoria(ListaDiretoria);
        }

        public Retorno ImportarCargaRegional(List<CargaRegionalDTO> ListaRegional)
        {
            return new GlobalBusiness().ImportarCargaRegional(ListaRegional);
        }

        public Retorno ImportarCargaFilial(List<CargaFilialDTO> ListaFilial)
        {
            return new GlobalBusiness().ImportarCargaFilial(ListaFilial);
        }

        public Retorno ImportarCargaProduto(List<CargaProdutoDTO> ListaProduto)
        {
            return new GlobalBusiness().ImportarCargaProduto(ListaProduto);
        }

        public Retorno ImportarCargaMarca(List<CargaMarcaDTO> ListaMarca)
        {
            return new GlobalBusiness().ImportarCargaMarca(ListaMarca);
        }

        public Retorno ImportarCargaCategoria(List<CargaCategoriaDTO> ListaCategoria)
        {
            return new GlobalBusiness().ImportarCargaCategoria(ListaCategoria);
        }

        public Retorno ImportarCargaSubCategoria(List<CargaSubCategoriaDTO> ListaSubCategoria)
        {
            return new GlobalBusiness().ImportarCargaSubCategoria(ListaSubCategoria);
        }

        public Retorno ImportarCargaFamilia(List<CargaFamiliaDTO> ListaFamilia)
        {
            return new GlobalBusiness().ImportarCargaFamilia(ListaFamilia);
        }

        public Retorno ImportarCargaCronograma(List<CargaCronogramaDTO> ListaCronograma)
        {
            return new GlobalBusiness().ImportarCargaCronograma(ListaCronograma);
        }


        #endregion

        #region "Canal"

        public Retorno<DataSet> SelectCadastroCanal(Int32 IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroCanal(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarCanal(int idCanal)
        {
            return new GlobalBusiness().AtivarDesativarCanal(idCanal);
        }

        public Retorno InsertCanal(CanalCadastroDTO canal)
        {
            return new GlobalBusiness().InsertCanal(canal);
        }

        public Retorno AlterarCanal(CanalCadastroDTO canalDTO)
        {
            return new GlobalBusiness().AlterarCanal(canalDTO);
        }

        public Retorno<CanalCadastroDTO> SelectCanalUpdate(int IdCanal)
        {
            return new GlobalBusiness().SelectCanalUpdate(IdCanal);
        }

        #endregion

        #region "Diretoria"

        public Retorno<DataSet> SelectCadastroDiretoria(Int32 IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroDiretoria(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarDiretoria(int idDiretoria)
        {
            return new GlobalBusiness().AtivarDesativarDiretoria(idDiretoria);
        }

        public Retorno InsertDiretoria(DiretoriaCadastroDTO Diretoria)
        {
            return new GlobalBusiness().InsertDiretoria(Diretoria);
        }

        public Retorno AlterarDiretoria(DiretoriaCadastroDTO DiretoriaDTO)
        {
            return new GlobalBusiness().AlterarDiretoria(DiretoriaDTO);
        }

        public Retorno<DiretoriaCadastroDTO> SelectDiretoriaUpdate(int IdDiretoria)
        {
            return new GlobalBusiness().SelectDiretoriaUpdate(IdDiretoria);
        }

        #endregion

        #region "Regional"

        public Retorno<DataSet> SelectCadastroRegional(Int32 IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroRegional(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarRegional(int idRegional)
        {
            return new GlobalBusiness().AtivarDesativarRegional(idRegional);
        }

        public Retorno InsertRegional(RegionalCadastroDTO Regional)
        {
            return new GlobalBusiness().InsertRegional(Regional);
        }

        public Retorno AlterarRegional(RegionalCadastroDTO RegionalDTO)
        {
            return new GlobalBusiness().AlterarRegional(RegionalDTO);
        }

        public Retorno<RegionalCadastroDTO> SelectRegionalUpdate(int IdRegional)
        {
            return new GlobalBusiness().SelectRegionalUpdate(IdRegional);
        }

        #endregion

        #region "Filial"

        public Retorno<DataSet> SelectCadastroFilial(Int32 IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroFilial(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarFilial(int idFilial)
        {
            return new GlobalBusiness().AtivarDesativarFilial(idFilial);
        }

        public Retorno InsertFilial(FilialCadastroDTO Filial)
        {
            return new GlobalBusiness().InsertFilial(Filial);
        }

        public Retorno AlterarFilial(FilialCadastroDTO FilialDTO)
        {
            return new GlobalBusiness().AlterarFilial(FilialDTO);
        }

        public Retorno<FilialCadastroDTO> SelectFilialUpdate(int IdFilial)
        {
            return new GlobalBusiness().SelectFilialUpdate(IdFilial);
        }

        #endregion

        #region "Marca"

        public Retorno<DataSet> SelectCadastroMarca(Int32 IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroMarca(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarMarca(int idMarca)
        {
            return new GlobalBusiness().AtivarDesativarMarca(idMarca);
        }

        public Retorno InsertMarca(MarcaCadastroDTO marca)
        {
            return new GlobalBusiness().InsertMarca(marca);
        }

        public Retorno AlterarMarca(MarcaCadastroDTO marcaDTO)
        {
            return new GlobalBusiness().AlterarMarca(marcaDTO);
        }

        public Retorno<MarcaCadastroDTO> SelectMarcaUpdate(int IdMarca)
        {
            return new GlobalBusiness().SelectMarcaUpdate(IdMarca);
        }

        #endregion

        #region "Categoria"

        public Retorno<DataSet> SelectCadastroCategoria(Int32 IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroCategoria(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarCategoria(int idCategoria)
        {
            return new GlobalBusiness().AtivarDesativarCategoria(idCategoria);
        }

        public Retorno InsertCategoria(CategoriaCadastroDTO categoria)
        {
            return new GlobalBusiness().InsertCategoria(categoria);
        }

        public Retorno AlterarCategoria(CategoriaCadastroDTO categoriaDTO)
        {
            return new GlobalBusiness().AlterarCategoria(categoriaDTO);
        }

        public Retorno<CategoriaCadastroDTO> SelectCategoriaUpdate(int IdCategoria)
        {
            return new GlobalBusiness().SelectCategoriaUpdate(IdCategoria);
        }

        #endregion

        #region "SubCategoria"

        public Retorno<DataSet> SelectCadastroSubCategoria(Int32 IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroSubCategoria(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarSubCategoria(int idSubCategoria)
        {
            return new GlobalBusiness().AtivarDesativarSubCategoria(idSubCategoria);
        }

        public Retorno InsertSubCategoria(SubCategoriaCadastroDTO subCategoria)
        {
            return new GlobalBusiness().InsertSubCategoria(subCategoria);
        }

        public Retorno AlterarSubCategoria(SubCategoriaCadastroDTO subCategoriaDTO)
        {
            return new GlobalBusiness().AlterarSubCategoria(subCategoriaDTO);
        }

        public Retorno<SubCategoriaCadastroDTO> SelectSubCategoriaUpdate(int IdSubCategoria)
        {
            return new GlobalBusiness().SelectSubCategoriaUpdate(IdSubCategoria);
        }

        #endregion

        #region "Familia"

        public Retorno<DataSet> SelectCadastroFamilia(Int32 IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroFamilia(IdEmpresa, Status, CampoBusca);
        }

        public Retorno AtivarDesativarFamilia(int idFamilia)
        {
            return new GlobalBusiness().AtivarDesativarFamilia(idFamilia);
        }

        public Retorno InsertFamilia(FamiliaCadastroDTO familia)
        {
            return new GlobalBusiness().InsertFamilia(familia);
        }

        public Retorno AlterarFamilia(FamiliaCadastroDTO familiaDTO)
        {
            return new GlobalBusiness().AlterarFamilia(familiaDTO);
        }

        public Retorno<FamiliaCadastroDTO> SelectFamiliaUpdate(int IdFamilia)
        {
            return new GlobalBusiness().SelectFamiliaUpdate(IdFamilia);
        }

        #endregion

        #region"Noticia Mural"

        public Retorno<DataSet> SelectCadastroNoticia(Int32 IdEmpresa, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectCadastroNoticia(IdEmpresa, Status, CampoBusca);
        }

        public Retorno<List<NoticiaDTO>> SelectNoticiaWeb(Int32 IdEmpresa, string CampoBusca)
        {
            return new GlobalBusiness().SelectNoticiaWeb(IdEmpresa, CampoBusca);
        }

        public Retorno AtivarDesativarNoticia(int idNoticia)
        {
            return new GlobalBusiness().AtivarDesativarNoticia(idNoticia);
        }

        public Retorno InsertNoticia(NoticiaCadastroDTO Noticia)
        {
            return new GlobalBusiness().InsertNoticia(Noticia);
        }

        public Retorno AlterarNoticia(NoticiaCadastroDTO NoticiaDTO)
        {
            return new GlobalBusiness().AlterarNoticia(NoticiaDTO);
        }

        public Retorno<NoticiaCadastroDTO> SelectNoticiaUpdate(int IdNoticia)
        {
            return new GlobalBusiness().SelectNoticiaUpdate(IdNoticia);
        }

        public Retorno DesativarNoticiaMidia(Int32 IdNoticia, int IdMidia)
        {
            return new GlobalBusiness().DesativarNoticiaMidia(IdNoticia, IdMidia);
        }

        #endregion

        #region "Leads"

        public Retorno<List<LeadDTO>> SelectLead(Int32 IdEmpresa, Int32 IdUsuario, int IdTipoCargo, string CampoBusca, Int32[] IdTipoFaseLead, Int32[] IdTipoOrigemLead, Int32[] IdResponsavel, Int32[] IdTipoOpcaoLead, Int32[] IdTipoProdutoLead, DateTime DataInicio, DateTime DataTermino)
        {
            return new LeadBusiness().SelectLead(IdEmpresa, IdUsuario, IdTipoCargo, CampoBusca, IdTipoFaseLead,IdTipoOrigemLead,IdResponsavel,IdTipoOpcaoLead,IdTipoProdutoLead, DataInicio, DataTermino);
        }

        public Retorno<List<HistoricoLeadDTO>> SelectHistoricoLead(Int32 IdLead)
        {
            return new LeadBusiness().SelectHistoricoLead(IdLead);
        }

        public Retorno<List<MapaHistoricoLeadDTO>> SelectMapaHistoricoLead(Int32 IdLead)
        {
            return new LeadBusiness().SelectMapaHistoricoLead(IdLead);
        }

        public Retorno<List<LeadProdutoInteresseDTO>> SelectLeadProdutoInteresse(Int32 IdLead)
        {
            return new LeadBusiness().SelectLeadProdutoInteresse(IdLead);
        }

        public Retorno<DataSet> SelectProdutoInteresseLead(Int32 IdEmpresa, string CampoBusca)
        {
            return new LeadBusiness().SelectProdutoInteresseLead(IdEmpresa, CampoBusca);
        }

        public Retorno<LeadDTO> SelectLeadPorId(Int32 IdLead)
        {
            return new LeadBusiness().SelectLeadPorId(IdLead);
        }

        public Retorno<List<ResponsavelLeadDTO>> SelectResponsavelLead(Int32 IdLead)
        {
            return new LeadBusiness().SelectResponsavelLead(IdLead);
        }

        public Retorno<List<TipoAtividadeLeadDTO>> SelectTipoAtividadeLead(int IdEmpresa)
        {
            return new LeadBusiness().SelectTipoAtividadeLead(IdEmpresa);
        }

        public Retorno<List<TipoFaseLeadDTO>> SelectTipoFaseLead(int IdEmpresa)
        {
            return new LeadBusiness().SelectTipoFaseLead(IdEmpresa);
        }

        public Retorno<List<TipoOrigemLeadDTO>> SelectTipoOrigemLead(int IdEmpresa)
        {
            return new LeadBusiness().SelectTipoOrigemLead(IdEmpresa);
        }

        public Retorno InsertUpdateLead(LeadDTO lead)
        {
            return new LeadBusiness().InsertUpdateLead(lead);
        }

        public Retorno UpdateFaseLead(LeadDTO lead)
        {
            return new LeadBusiness().UpdateFaseLead(lead);
        }

        public Retorno InsertResponsavelLead(ResponsavelLeadDTO responsavelLead)
        {
            return new LeadBusiness().InsertResponsavelLead(responsavelLead);
        }

        public Retorno InsertLeadProdutoInteresse(InsertLeadProdutoInteresseDTO leadProdutoInteresse)
        {
            return new LeadBusiness().InsertLeadProdutoInteresse(leadProdutoInteresse);
        }

        public Retorno RemoveLeadProdutoInteresse(int IdLeadProdutoInteresse, int IdUsuario)
        {
            return new LeadBusiness().RemoveLeadProdutoInteresse(IdLeadProdutoInteresse, IdUsuario);
        }

        public Retorno UpdateStatusResponsavelLead(int Id, int IdUsuario)
        {
            return new LeadBusiness().UpdateStatusResponsavelLead(Id, IdUsuario);
        }

        public Retorno InsertHistoricoLead(HistoricoLeadDTO historicoLead)
        {
            return new LeadBusiness().InsertHistoricoLead(historicoLead);
        }

        public Retorno UpdateHistoricoLead(int IdHistoricoLead, int IdUsuario, string Observacao, double Latitude, double Longitude, bool GPS)
        {
            return new LeadBusiness().UpdateHistoricoLead(IdHistoricoLead, IdUsuario, Observacao, Latitude, Longitude, GPS);
        }
        
        #endregion "Leads"

        #region "Areas"

        public Retorno<List<FuncionalidadeDTO>> SelectFuncionalidadeSemCargo(int Id, int IdUsuario, int IdCargoLogado)
        {
            return new AreasBusiness().SelectFuncionalidadeSemCargo(Id, IdUsuario, IdCargoLogado);
        }

        public Retorno<List<FuncionalidadeCargoDTO>> SelectFuncionalidadePorCargo(int Id, int IdUsuario)
        {
            return new AreasBusiness().SelectFuncionalidadePorCargo(Id, IdUsuario);
        }

        public Retorno AtivarDesativarFuncionalidadeCargo(int Id)
        {
            return new AreasBusiness().AtivarDesativarFuncionalidadeCargo(Id);
        }

        public Retorno InsertFuncionalidadeCargo(FuncionalidadeCargoDTO FuncionalidadeCargo)
        {
            return new AreasBusiness().InsertFuncionalidadeCargo(FuncionalidadeCargo);
        }

        public Retorno InsertFuncionalidadeCargos(int IdCargo, int[] IdFuncionalidade)
        {
            return new AreasBusiness().InsertFuncionalidadeCargos(IdCargo, IdFuncionalidade);
        }

        public Retorno<List<SubFuncionalidadeDTO>> SelectSubFuncionalidadeSemCargo(int Id, int IdUsuario)
        {
            return new AreasBusiness().SelectSubFuncionalidadeSemCargo(Id, IdUsuario);
        }

        public Retorno<List<SubFuncionalidadeCargoDTO>> SelectSubFuncionalidadePorCargo(int Id, int IdUsuario)
        {
            return new AreasBusiness().SelectSubFuncionalidadePorCargo(Id, IdUsuario);
        }

        public Retorno AtivarDesativarSubFuncionalidadeCargo(int Id)
        {
            return new AreasBusiness().AtivarDesativarSubFuncionalidadeCargo(Id);
        }

        public Retorno InsertSubFuncionalidadeCargo(SubFuncionalidadeCargoDTO SubFuncionalidadeCargo)
        {
            return new AreasBusiness().InsertSubFuncionalidadeCargo(SubFuncionalidadeCargo);
        }

        public Retorno InsertSubFuncionalidadeCargos(int IdCargo, int[] IdSubFuncionalidade)
        {
            return new AreasBusiness().InsertSubFuncionalidadeCargos(IdCargo, IdSubFuncionalidade);
        }

        #endregion "Areas"

        #region "Feed"

        public Retorno<List<string>> SelectHoraDia(int IdEmpresa, int IdUsuario)
        {
            return new SportsBusiness().SelectHoraDia(IdEmpresa, IdUsuario);
        }

        public Retorno<List<FeedDTO>> SelectFeed(Int32 IdUsuario, Int32 IdEmpresa, string CampoBusca, int[] IdCliente)
        {
            return new SportsBusiness().SelectFeed(IdUsuario, IdEmpresa, CampoBusca, IdCliente);
        }

        public Retorno<FeedDTO> SelectFeedPorId(Int32 Id, int IdUsuario)
        {
            return new SportsBusiness().SelectFeedPorId(Id, IdUsuario);
        }

        public Retorno AtivarDesativarFeed(int Id)
        {
            return new SportsBusiness().AtivarDesativarFeed(Id);
        }

        public Retorno InsertUpdateFeed(FeedDTO Feed)
        {
            return new SportsBusiness().InsertUpdateFeed(Feed);
        }

        public Retorno<List<FeedMidiaDTO>> SelectFeedMidiaPorIdFeed(Int32 IdFeed, int IdUsuario)
        {
            return new SportsBusiness().SelectFeedMidiaPorIdFeed(IdFeed, IdUsuario);
        }

        public Retorno AtivarDesativarFeedMidia(int Id)
        {
            return new SportsBusiness().AtivarDesativarFeedMidia(Id);
        }
        
        public Retorno AtivarDesativarFeedComentario(int Id)
        {
            return new SportsBusiness().AtivarDesativarFeedComentario(Id);
        }

        #endregion "Feed"


        #region "Metodologia"

        public Retorno<List<MetodologiaDTO>> SelectMetodologia(int IdUsuario, Int32 IdEmpresa, string CampoBusca)
        {
            return new SportsBusiness().SelectMetodologia(IdUsuario, IdEmpresa, CampoBusca);
        }

        public Retorno<MetodologiaDTO> SelectMetodologiaPorId(Int32 Id, int IdUsuario, Int32 IdEmpresa)
        {
            return new SportsBusiness().SelectMetodologiaPorId(Id, IdUsuario, IdEmpresa);
        }

        public Retorno AtivarDesativarMetodologia(int Id, int IdUsuario, Int32 IdEmpresa)
        {
            return new SportsBusiness().AtivarDesativarMetodologia(Id, IdUsuario, IdEmpresa);
        }

        public Retorno InsertUpdateMetodologia(MetodologiaDTO Metodologia)
        {
            return new SportsBusiness().InsertUpdateMetodologia(Metodologia);
        }

        public Retorno<List<MetodologiaImagemDTO>> SelectMetodologiaMidiaPorIdMetodologia(int IdMetodologia, int IdUsuario, int IdEmpresa)
        {
            return new SportsBusiness().SelectMetodologiaMidiaPorIdMetodologia(IdMetodologia, IdUsuario, IdEmpresa);
        }

        public Retorno AtivarDesativarMetodologiaMidia(int Id, int IdUsuario, int IdEmpresa)
        {
            return new SportsBusiness().AtivarDesativarMetodologiaMidia(Id, IdUsuario, IdEmpresa);
        }

        #endregion "Metodologia"

        #region "Perfil"

        public Retorno InsertUpdateImagemPerfil(int IdUsuario, string nomeImagem)
        {
            return new UsuarioBusiness().InsertUpdateImagemPerfil(IdUsuario, nomeImagem);
        }

        #endregion

        #region "Game"

        public Retorno<RankingUsuarioDTO> SelectRanking(int IdEmpresa, int IdUsuario, int IdTipoRanking)
        {
            return new GameBusiness().SelectRanking(IdEmpresa, IdUsuario, IdTipoRanking);
        }

        #endregion "Game"

        #region "Idioma"

        public Retorno<List<IdiomaDTO>> SelectIdioma(int IdUsuario)
        {
            return new GlobalBusiness().SelectIdioma(IdUsuario);
        }

        public Retorno<List<DicionarioDTO>> SelectDicionario(int IdUsuario, int IdEmpresa)
        {
            return new GlobalBusiness().SelectDicionario(IdUsuario, IdEmpresa);
        }

        public Retorno<List<DicionarioDTO>> SelectDicionarioIdiomaPadrao()
        {
            return new GlobalBusiness().SelectDicionarioIdiomaPadrao();
        }

        #endregion

        #region "Servicos FACi"

        #region "PONTO"

        public Retorno InsertDeslocamentoPlataforma(DeslocamentoDTO ponto)
        {
            return new PontoEletronicoBusiness().InsertDeslocamentoPlataforma(ponto);
        }

        public Retorno InsertUpdateLocalIntermediario(LocalIntermediarioDTO localIntermediario)
        {
            return new PontoEletronicoBusiness().InsertUpdateLocalIntermediario(localIntermediario);
        }

        public Retorno<LocalIntermediarioDTO> SelectRelatorioEspelhoEdicao(int IdDeslocamento, int IdTipoLocalIntermediario, int IdTipoApontamento)
        {
            return new PontoEletronicoBusiness().SelectRelatorioEspelhoEdicao(IdDeslocamento, IdTipoLocalIntermediario, IdTipoApontamento);
        }

        public Retorno<RelogioPontoDTO> SelectRelatorioEspelhoEdicaoRelogioPonto(int idRelogioPonto)
        {
            return new RelogioPontoBusiness().SelectRelatorioEspelhoEdicaoRelogioPonto(idRelogioPonto);
        }

        public Retorno<List<RelogioPontoDTO>> SelectRelogioPontoPorUsuarioDia(string guid, string data, int idUsuario)
        {
            return new RelogioPontoBusiness().SelectRelogioPontoPorUsuarioDia(guid, data, idUsuario);
        }

        public Retorno InsertUpdateRelogioPonto(RelogioPontoDTO relogioPonto)
        {
            return new RelogioPontoBusiness().InsertUpdateRelogioPonto(relogioPonto);
        }

        #endregion

        #region "Solicitação Material"

        public Retorno<List<CadastroMaterialDTO>> SelectMaterial(int IdUsuario, Int32 IdEmpresa, string CampoBusca, bool Status)
        {
            return new MaterialBusiness().SelectMaterial(IdUsuario, IdEmpresa, CampoBusca, Status);
        }

        public Retorno<CadastroMaterialDTO> SelectMaterialPorId(Int32 Id, int IdUsuario)
        {
            return new MaterialBusiness().SelectMaterialPorId(Id, IdUsuario);
        }

        public Retorno<List<MaterialDTO>> SelectMaterialPorIdEmpresa(int IdEmpresa)
        {
            return new MaterialBusiness().SelectMaterialPorIdEmpresa(IdEmpresa);
        }

        public Retorno AtivarDesativarMaterial(int Id)
        {
            return new MaterialBusiness().AtivarDesativarMaterial(Id);
        }

        public Retorno AtivarDesativarMaterialImagem(int Id)
        {
            return new MaterialBusiness().AtivarDesativarMaterialImagem(Id);
        }

        public Retorno AtivarDesativarMaterialArquivo(int IdMidia)
        {
            return new MaterialBusiness().AtivarDesativarMaterialArquivo(IdMidia);
        }

        public Retorno InsertUpdateMaterial(CadastroMaterialDTO Material)
        {
            return new MaterialBusiness().InsertUpdateMaterial(Material);
        }

        public Retorno AprovarReprovarSolicitacaoMaterial(int idSolicitacaoMaterial, bool aprovar, string motivo)
        {
            return new MaterialBusiness().AprovarReprovarSolicitacaoMaterial(idSolicitacaoMaterial, aprovar, motivo);
        }

        public Retorno<List<CategoriaMaterialDTO>> SelectCategoriaMaterial(int IdEmpresa)
        {
            return new MaterialBusiness().SelectCategoriaMaterial(IdEmpresa);
        }

        #endregion
        
        #region "Cronograma"

        public Retorno<List<FacilitiesCronogramaDTO>> SelectFacilitiesCronograma(int IdUsuario, Int32 IdEmpresa, string CampoBusca, bool Status)
        {
            return new FacilitiesCronogramaBusiness().SelectFacilitiesCronograma(IdUsuario, IdEmpresa, CampoBusca, Status);
        }

        public Retorno<DataSet> SelectFacilitiesCronogramaCadastroExtrair(int IdUsuario, Int32 IdEmpresa, string CampoBusca, bool Status)
        {
            return new FacilitiesCronogramaBusiness().SelectFacilitiesCronogramaCadastroExtrair(IdUsuario, IdEmpresa, CampoBusca, Status);
        }

        public Retorno<FacilitiesCronogramaDTO> SelectFacilitiesCronogramaPorId(Int32 Id)
        {
            return new FacilitiesCronogramaBusiness().SelectFacilitiesCronogramaPorId(Id);
        }

        public Retorno AtivarDesativarFacilitiesCronograma(int Id)
        {
            return new FacilitiesCronogramaBusiness().AtivarDesativarFacilitiesCronograma(Id);
        }

        public Retorno AtualizaJustificativa(int Id, string Justificativa)
        {
            return new FacilitiesCronogramaBusiness().AtualizaJustificativa(Id, Justificativa);
        }

        public Retorno InsertUpdateFacilitiesCronograma(FacilitiesCronogramaDTO facilitiesCronograma)
        {
            return new FacilitiesCronogramaBusiness().InsertUpdateFacilitiesCronograma(facilitiesCronograma);
        }

        public Retorno<List<AgendaCronogramaDTO>> SelectAgendaCronograma(int IdUsuario, DateTime DataReferencia)
        {
            return new FacilitiesCronogramaBusiness().SelectAgendaCronograma(IdUsuario, DataReferencia);
        }

        public Retorno<DataSet> SelectAgendaRoteiroCronograma(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            return new FacilitiesCronogramaBusiness().SelectAgendaRoteiroCronograma(IdEmpresa, IdUsuario, DataReferencia);
        }

        public Retorno<DataSet> SelectTarefasAtivas(int IdEmpresa, int IdUsuario, string CampoBusca, int idCronograma)
        {
            return new FacilitiesCronogramaBusiness().SelectTarefasAtivas(IdEmpresa, IdUsuario, CampoBusca, idCronograma);
        }

        public Retorno SalvarAgendaCronograma(int IdUsuario, int IdFacilitiesCronogramaTarefas, DateTime DataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro, string HorarioInicio, string HorarioTermino, bool Desvio)
        {
            return new FacilitiesCronogramaBusiness().SalvarAgendaCronograma(IdUsuario, IdFacilitiesCronogramaTarefas, DataReferencia, IdTipoFuncionalidade, Ordem, idTipoAgendaRoteiro, HorarioInicio, HorarioTermino, Desvio);
        }

        public Retorno DesativarTarefaAgenda(int IdFacilitiesCronogramaTarefaAgenda)
        {
            return new FacilitiesCronogramaBusiness().DesativarTarefaAgenda(IdFacilitiesCronogramaTarefaAgenda);
        }

        public Retorno EditarTarefaAgendaCronograma(int idFacilitiesCronogramaTarefas, string HorarioInicio, string HorarioTermino)
        {
            return new FacilitiesCronogramaBusiness().EditarTarefaAgendaCronograma(idFacilitiesCronogramaTarefas, HorarioInicio, HorarioTermino);
        }

        public Retorno CopiarCronogramaAgenda(int IdUsuario, int[] IdUsuarioCopia, string DataCopiar, string ListaDataCopia)
        {
            return new FacilitiesCronogramaBusiness().CopiarCronogramaAgenda(IdUsuario, IdUsuarioCopia, DataCopiar, ListaDataCopia);
        }

        public Retorno DeletarCronogramaAgendaDia(int IdUsuario, string DataDeletar)
        {
            return new FacilitiesCronogramaBusiness().DeletarCronogramaAgendaDia(IdUsuario, DataDeletar);
        }

        public Retorno DeletarCronogramaAgendaSemana(int IdUsuario, string DataDeletar)
        {
            return new FacilitiesCronogramaBusiness().DeletarCronogramaAgendaSemana(IdUsuario, DataDeletar);
        }

        public Retorno DeletarCronogramaAgendaMes(int IdUsuario, string DataDeletar)
        {
            return new FacilitiesCronogramaBusiness().DeletarCronogramaAgendaMes(IdUsuario, DataDeletar);
        }

        #endregion

        #region "Cronograma Tarefas"

        public Retorno<FacilitiesCronogramaTarefasDTO> SelectFacilitiesCronogramaTarefasPorId(Int32 Id)
        {
            return new FacilitiesCronogramaBusiness().SelectFacilitiesCronogramaTarefasPorId(Id);
        }

        public Retorno AtivarDesativarFacilitiesCronogramaTarefas(int Id)
        {
            return new FacilitiesCronogramaBusiness().AtivarDesativarFacilitiesCronogramaTarefas(Id);
        }

        public Retorno InsertUpdateFacilitiesCronogramaTarefas(FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas)
        {
            return new FacilitiesCronogramaBusiness().InsertUpdateFacilitiesCronogramaTarefas(FacilitiesCronogramaTarefas);
        }

        public Retorno TransferirFacilitiesCronogramaTarefas(FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas)
        {
            return new FacilitiesCronogramaBusiness().TransferirFacilitiesCronogramaTarefas(FacilitiesCronogramaTarefas);
        }

        #endregion

        public Retorno<List<EstoqueEPIDTO>> SelectUsuarioEPI(int IdUsuario)
        {
            return new FacilitiesCronogramaBusiness().SelectUsuarioEPI(IdUsuario);
        }

        public Retorno AtivarDesativarEstoqueEPI(int Id)
        {
            return new FacilitiesCronogramaBusiness().AtivarDesativarEstoqueEPI(Id);
        }

        public Retorno InsertEPI(EstoqueEPIDTO estoqueEPIDTO)
        {
            return new FacilitiesCronogramaBusiness().InsertEPI(estoqueEPIDTO);
        }

        public Retorno InsertRoteiro(RoteiroDTO roteiro)
        {
            return new RoteiroBusiness().InsertRoteiro(roteiro);
        }

        public Retorno AtivarDesativarRoteiro(int idRoteiro)
        {
            return new RoteiroBusiness().AtivarDesativarRoteiro(idRoteiro);
        }

        public Retorno<DataSet> SelectRoteiro(int IdUsuario)
        {
            return new GlobalBusiness().SelectRoteiro(IdUsuario);
        }

        public Retorno<DataSet> BuscaClienteDiaSemana(int[] IdCliente, int[] IdDiaSemana, bool Ativo)
        {
            return new GlobalBusiness().BuscaClienteDiaSemana(IdCliente, IdDiaSemana, Ativo);
        }

        public Retorno<FormularioExternoDTO> SelectFormularioExterno(int IdEmpresa, string Tag, int tipoCronograma)
        {
            return new FacilitiesCronogramaBusiness().SelectFormularioExterno(IdEmpresa, Tag, tipoCronograma);
        }

        public Retorno InsertFacilitiesCronograma(RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefas)
        {
            return new FacilitiesCronogramaBusiness().InsertFacilitiesCronograma(respostaFacilitiesCronogramaTarefas);
        }

        #region "Documento Assinatura"

        public Retorno<DocumentoAssinaturaDTO> SelectDocumentoAssinaturaPorId(Int32 Id)
        {
            return new DocumentoAssinaturaBusiness().SelectDocumentoAssinaturaPorId(Id);
        }


        public Retorno<DataSet> SelectDocumentoAssinatura(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca)
        {
            return new DocumentoAssinaturaBusiness().SelectDocumentoAssinatura(IdEmpresa, IdUsuario, Status, CampoBusca);
        }

        public Retorno<DataSet> SelectDocumentoAssinaturaExtrair(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca)
        {
            return new DocumentoAssinaturaBusiness().SelectDocumentoAssinaturaExtrair(IdEmpresa, IdUsuario, Status, CampoBusca);
        }

        public Retorno AtivarDesativarDocumentoAssinatura(int Id)
        {
            return new DocumentoAssinaturaBusiness().AtivarDesativarDocumentoAssinatura(Id);
        }

        public Retorno InsertUpdateDocumentoAssinatura(DocumentoAssinaturaDTO documentoAssinatura)
        {
            return new DocumentoAssinaturaBusiness().InsertUpdateDocumentoAssinatura(documentoAssinatura);
        }

        #endregion

        #endregion

        public Retorno<List<MesesAnoDTO>> SelectMesesAno()
        {
            return new GlobalBusiness().SelectMesesAno();
        }

        #region "Funcionalidade Indicadores"

        

        public Retorno InsertImagemFuncionalidadeIndicador(ImagemFuncionalidadeIndicadorDTO funcionalidadeIndicadorImagem)
        {
            return new FacilitiesCronogramaBusiness().InsertImagemFuncionalidadeIndicador(funcionalidadeIndicadorImagem);
        }

        public Retorno InsertFormualrioEditavel(FormularioEditavelDTO formularioEditavel)
        {
            return new RelatoriosBusiness().InsertFormualrioEditavel(formularioEditavel);
        }
        
        public Retorno<DataSet> SelectRetornoFormularioEditavelCadastro(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdCliente, Int32[] IdStatus, Int32[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            return new RelatoriosBusiness().SelectRetornoFormularioEditavelCadastro(IdEmpresa, IdUsuarioLogado, IdUsuario, IdCliente, IdStatus, IdFormulario, DataInicio, DataTermino);
        }

        public Retorno<List<RetornoFormularioEditavelDTO>> SelectRetornoFormularioEditavelPorId(int IdFormularioEditavel, bool Interno)
        {
            return new RelatoriosBusiness().SelectRetornoFormularioEditavelPorId(IdFormularioEditavel, Interno);
        }

        public Retorno<FormularioEditavelDTO> SelectFormularioEditavelPorId(int IdFormularioEditavel)
        {
            return new RelatoriosBusiness().SelectFormularioEditavelPorId(IdFormularioEditavel);
        }
        
        public Retorno UpdateRespostaEditavel(List<RespostaEditavelDTO> respostaEditavel, FormularioEditavelDTO formularioEditavel, int IdTipoCargoUsuarioLogado, List<string> arquivo)
        {
            return new RelatoriosBusiness().UpdateRespostaEditavel(respostaEditavel, formularioEditavel, IdTipoCargoUsuarioLogado, arquivo);
        }

        public Retorno UpdateRespostaEditavelMassa(List<FormularioEditavelMassaDTO> listaRelatorios, int IdUsuario)
        {
            return new RelatoriosBusiness().UpdateRespostaEditavelMassa(listaRelatorios, IdUsuario);
        }

        public Retorno AlteraStatusRelatorio(FormularioEditavelDTO formularioEditavel, List<string> arquivo, int IdUsuario)
        {
            return new RelatoriosBusiness().AlteraStatusRelatorio(formularioEditavel, arquivo, IdUsuario);
        }
        
        public Retorno<List<ClienteEmailDTO>> SelectClienteEmail(Int32 IdCliente)
        {
            return new ClienteBusiness().SelectClienteEmail(IdCliente);
        }

        public Retorno<DataSet> SelectRelatorioFinal(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            return new RelatoriosBusiness().SelectRelatorioFinal(IdEmpresa, IdUsuarioLogado, IdUsuario, IdCliente, DataInicio, DataTermino);
        }

        public Retorno<RelatorioFinalDTO> SelectRelatorioFinalPorId(Int32 Id)
        {
            return new RelatoriosBusiness().SelectRelatorioFinalPorId(Id);
        }

        public Retorno AtivarDesativarRelatorioFinal(int Id)
        {
            return new RelatoriosBusiness().AtivarDesativarRelatorioFinal(Id);
        }

        public Retorno InsertUpdateRelatorioFinal(RelatorioFinalDTO relatorioFinal, int IdTipoCargoUsuarioLogado, List<string> arquivo)
        {
            return new RelatoriosBusiness().InsertUpdateRelatorioFinal(relatorioFinal, IdTipoCargoUsuarioLogado, arquivo);
        }
        
        public Retorno<DataSet> SelectSolicitacaoExterna(int IdEmpresa, int IdUsuarioLogado, Int32[] IdStatus, DateTime DataInicio, DateTime DataTermino)
        {
            return new SolicitacaoExternaBusiness().SelectSolicitacaoExterna(IdEmpresa, IdUsuarioLogado, IdStatus, DataInicio, DataTermino);
        }

        public Retorno<RetornoSolicitacaoExternaDTO> SelectSolicitacaoExternaPorId(Int32 Id)
        {
            return new SolicitacaoExternaBusiness().SelectSolicitacaoExternaPorId(Id);
        }

        public Retorno<List<RetornoSolicitacaoExternaDTO>> SelectSolicitacaoExternaPDF(int IdEmpresa, int IdUsuarioLogado, Int32[] IdStatus, DateTime DataInicio, DateTime DataTermino)
        {
            return new SolicitacaoExternaBusiness().SelectSolicitacaoExternaPDF(IdEmpresa, IdUsuarioLogado, IdStatus, DataInicio, DataTermino);
        }

        public Retorno InsertStatusSolicitacaoExterna(SolicitacaoExternaDTO solicitacaoExternaDTO)
        {
            return new SolicitacaoExternaBusiness().InsertStatusSolicitacaoExterna(solicitacaoExternaDTO);
        }

        public Retorno<DataSet> SelectGestaoPonto(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            return new GestaoPontoBusiness().SelectGestaoPonto(IdEmpresa, IdUsuarioLogado,IdUsuario, IdAprovador, DataInicio, DataTermino);
        }

        public Retorno<DataSet> SelectGestaoPontoExtracao(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            return new GestaoPontoBusiness().SelectGestaoPontoExtracao(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
        }

        public Retorno<DataSet> SelectGestaoPontoApontamentosEspelhoPontoAbono(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            return new GestaoPontoBusiness().SelectGestaoPontoApontamentosEspelhoPontoAbono(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
        }

        public Retorno<DataSet> SelectGestaoPontoApontamentosExtracao(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            return new GestaoPontoBusiness().SelectGestaoPontoApontamentosExtracao(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
        }

        public Retorno<List<RetornoGestaoPontoDTO>> SelectGestaoPontoPorIdUsuarioReferencia(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            return new GestaoPontoBusiness().SelectGestaoPontoPorIdUsuarioReferencia(IdUsuario, DataInicio, DataTermino);
        }

        public Retorno<List<GestaoPontoEspelhoPontoDTO>> SelectGestaoPontoApontamentosEspelhoPonto(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            return new GestaoPontoBusiness().SelectGestaoPontoApontamentosEspelhoPonto(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
        }

        public Retorno<List<GestaoPontoEspelhoPontoAbonoDTO>> SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            return new GestaoPontoBusiness().SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
        }

        public Retorno UpdateGestaoPonto(List<RetornoGestaoPontoDTO> retornoGestaoPonto)
        {
            return new GestaoPontoBusiness().UpdateGestaoPonto(retornoGestaoPonto);
        }

        public Retorno<List<TipoUsuarioAfastamentoDTO>> SelectTipoUsuarioAfastamentoPorEmpresa(int IdEmpresa)
        {
            return new UsuarioBusiness().SelectTipoUsuarioAfastamentoPorEmpresa(IdEmpresa);
        }

        public Retorno<ContatoISDTO> SelectContatoISPorId(Int32 Id)
        {
            return new GlobalBusiness().SelectContatoISPorId(Id);
        }


        public Retorno<DataSet> SelectContatoIS(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectContatoIS(IdEmpresa, IdUsuario, Status, CampoBusca);
        }

        public Retorno<DataSet> SelectContatoISExtrair(Int32 IdEmpresa, Int32 IdUsuario, bool Status, string CampoBusca)
        {
            return new GlobalBusiness().SelectContatoISExtrair(IdEmpresa, IdUsuario, Status, CampoBusca);
        }

        public Retorno AtivarDesativarContatoIS(int Id)
        {
            return new GlobalBusiness().AtivarDesativarContatoIS(Id);
        }

        public Retorno InsertUpdateContatoIS(ContatoISDTO contatoIS)
        {
            return new GlobalBusiness().InsertUpdateContatoIS(contatoIS);
        }
        
        public Retorno<List<TipoCargoISDTO>> SelectTipoCargoIS(Int32 IdEmpresa)
        {
            return new GlobalBusiness().SelectTipoCargoIS(IdEmpresa);
        }

        public Retorno<UsuarioClienteCadastroDTO> SelectUsuarioClientePorId(int Id)
        {
            return new GlobalBusiness().SelectUsuarioClientePorId(Id);
        }


        public Retorno<DataSet> SelectUsuarioClienteCadastro(Int32 IdEmpresa, Int32[] IdUsuarios, Int32[] IdCliente, bool Status)
        {
            return new GlobalBusiness().SelectUsuarioClienteCadastro(IdEmpresa, IdUsuarios, IdCliente, Status);
        }

        public Retorno<DataSet> SelectUsuarioClienteExtrair(Int32 IdEmpresa, Int32[] IdUsuarios, Int32[] IdCliente, bool Status)
        {
            return new GlobalBusiness().SelectUsuarioClienteExtrair(IdEmpresa, IdUsuarios, IdCliente, Status);
        }

        public Retorno AtivarDesativarUsuarioCliente(int Id)
        {
            return new GlobalBusiness().AtivarDesativarUsuarioCliente(Id);
        }

        public Retorno InsertUpdateUsuarioCliente(UsuarioClienteCadastroDTO usuarioCliente)
        {
            return new GlobalBusiness().InsertUpdateUsuarioCliente(usuarioCliente);
        }

        public Retorno<ClienteDTO> SelectClientePorCodigoIS(int IdEmpresa, string Codigo)
        {
            return new ClienteBusiness().SelectClientePorCodigoIS(IdEmpresa, Codigo);
        }

        public Retorno<ClienteDTO> SelectClientePorCodigoId(int IdEmpresa, int Id)
        {
            return new ClienteBusiness().SelectClientePorCodigoId(IdEmpresa, Id);
        }

        public Retorno<List<FormularioDTO>> SelectFormulario(int IdUsuario)
        {
            return new FormularioBusiness().SelectFormulario(IdUsuario);
        }

        public Retorno<List<QuestionarioDTO>> SelectQuestionarioPorFormulario(int IdUsuario, int IdFormulario)
        {
            return new FormularioBusiness().SelectQuestionarioPorFormulario(IdUsuario, IdFormulario);
        }

        public Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquiaPorFormulario(int IdUsuario, int IdFormulario)
        {
            return new FormularioBusiness().SelectQuestionarioHierarquiaPorFormulario(IdUsuario, IdFormulario);
        }

        public Retorno<List<QuestionarioHierarquiaDTO>> SelectQuestionarioHierarquiaPorQuestionario(int IdUsuario, int IdQuestionario)
        {
            return new FormularioBusiness().SelectQuestionarioHierarquiaPorQuestionario(IdUsuario, IdQuestionario);
        }

        public Retorno<QuestionarioDTO> SelectQuestionarioPorId(int IdQuestionario)
        {
            return new FormularioBusiness().SelectQuestionarioPorId(IdQuestionario);
        }

        public Retorno<List<ContatoISDTO>> SelectContatoEscolaPorCliente(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            return new GlobalBusiness().SelectContatoEscolaPorCliente(IdUsuario, IdEmpresa, IdCliente);
        }

        #endregion

        #region "Avaliacoes"

        public Retorno InsertAvaliacao(AvaliacaoWebDTO avaliacao)
        {
            return new AvaliacaoBusiness().InsertAvaliacao(avaliacao);
        }

        public Retorno UpdateAvaliacao(AvaliacaoWebDTO avaliacao)
        {
            return new AvaliacaoBusiness().UpdateAvaliacao(avaliacao);
        }

        #endregion
        
        #region "Pesquisa Online"

        public Retorno<DataSet> SelectPesquisaOnline(int IdEmpresa, int IdUsuarioLogado, Int32[] IdUsuario, Int32[] IdCliente, Int32[] IdStatus, Int32[] IdFormulario, DateTime DataInicio, DateTime DataTermino, string IdAvaliacaoBusca)
        {
            return new AvaliacaoBusiness().SelectPesquisaOnline(IdEmpresa, IdUsuarioLogado, IdUsuario, IdCliente, IdStatus, IdFormulario, DataInicio, DataTermino, IdAvaliacaoBusca);
        }

        public Retorno<List<AvaliacaoPesquisaOnlineDTO>> SelectAvaliacaoPesquisaOnline(int IdAvaliacao)
        {
            return new AvaliacaoBusiness().SelectAvaliacaoPesquisaOnline(IdAvaliacao);
        }

        public Retorno<List<AvaliacaoPesquisaOnlinePDFDTO>> SelectAvaliacaoPesquisaOnlinePDF(int IdAvaliacao)
        {
        
            return new AvaliacaoBusiness().SelectAvaliacaoPesquisaOnlinePDF(IdAvaliacao);
        }
        
        public Retorno UpdatePesquisaOnlineAprovacaoMassa(List<AvaliacaoAprovacaoMassaDTO> listaRelatorios, int IdUsuario)
        {
            return new AvaliacaoBusiness().UpdatePesquisaOnlineAprovacaoMassa(listaRelatorios, IdUsuario);
        }

        #endregion

        #region "Meta Matinal"

        public Retorno<MetaMatinalDTO> SelectMetaMatinalPorId(Int32 Id)
        {
            return new MetaMatinalBusiness().SelectMetaMatinalPorId(Id);
        }


        public Retorno<DataSet> SelectMetaMatinalCadastro(Int32 IdEmpresa,Int32 IdUsuario, Int32[] IdUsuarios, Int32[] IdProduto, bool Status)
        {
            return new MetaMatinalBusiness().SelectMetaMatinalCadastro(IdEmpresa, IdUsuario, IdUsuarios, IdProduto, Status);
        }

        public Retorno<DataSet> SelectMetaMatinalExtrair(Int32 IdEmpresa, Int32 IdUsuario, Int32[] IdUsuarios, Int32[] IdProduto, bool Status)
        {
            return new MetaMatinalBusiness().SelectMetaMatinalExtrair(IdEmpresa, IdUsuario, IdUsuarios, IdProduto, Status);
        }

        public Retorno AtivarDesativarMetaMatinal(int Id)
        {
            return new MetaMatinalBusiness().AtivarDesativarMetaMatinal(Id);
        }

        public Retorno InsertUpdateMetaMatinal(MetaMatinalDTO metaMatinal)
        {
            return new MetaMatinalBusiness().InsertUpdateMetaMatinal(metaMatinal);
        }

        #endregion

        #region "Metas"



        #endregion

        public Retorno<List<GraficoCronogramaFormularioDTO>> SelectGraficoFormularioCronograma(int IdEmpresa, int IdUsuario, int TipoCronograma)
        {
            return new FacilitiesCronogramaBusiness().SelectGraficoFormularioCronograma(IdEmpresa, IdUsuario, TipoCronograma);
        }

        public Retorno<List<LocalizacaoFacilitiesDTO>> SelectLocalizacaoFacilities(int IdEmpresa, int IdUsuario)
        {
            return new FacilitiesCronogramaBusiness().SelectLocalizacaoFacilities(IdEmpresa, IdUsuario);
        }

        public Retorno<List<AmbienteLocalizacaoFacilitiesDTO>> SelectAmbienteLocalizacaoFacilities(int IdEmpresa, int IdUsuario, int IdLocalizacaoFacilities)
        {
            return new FacilitiesCronogramaBusiness().SelectAmbienteLocalizacaoFacilities(IdEmpresa, IdUsuario, IdLocalizacaoFacilities);
        }

        public Retorno SalvarLocalizacaoFacilities(int idEmpresa, LocalizacaoFacilitiesDTO localizacaoFacilities)
        {
            return new FacilitiesCronogramaBusiness().SalvarLocalizacaoFacilities(idEmpresa, localizacaoFacilities);
        }

        public Retorno SalvarAmbienteLocalizacaoFacilities(int idEmpresa, AmbienteLocalizacaoFacilitiesDTO ambienteLocalizacaoFacilities)
        {
            return new FacilitiesCronogramaBusiness().SalvarAmbienteLocalizacaoFacilities(idEmpresa, ambienteLocalizacaoFacilities);
        }

        #region "Acompanhamento Diário de Pedidos"

        public Retorno<List<AcompanhamentoDiarioDTO>> SelectAcompanhamentoDiarioPedido(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus)
        {
            return new PedidoBusiness().SelectAcompanhamentoDiarioPedido(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino, enumTipoStatus);
        }

        public Retorno<List<AcompanhamentoDiarioDTO>> SelectAcompanhamentoDiarioPedidoAcumulado(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            return new PedidoBusiness().SelectAcompanhamentoDiarioPedidoAcumulado(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
        }

        public Retorno<List<AcompanhamentoDiarioGraficoDTO>> SelectAcompanhamentoDiarioPedidoGrafico(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            return new PedidoBusiness().SelectAcompanhamentoDiarioPedidoGrafico(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
        }

        public Retorno<List<CoberturaDTO>> SelectCoberturaDashboard(int IdEmpresa, int IdUsuario, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdCargo, Int32[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            return new PedidoBusiness().SelectCoberturaDashboard(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
        }

        public Retorno<DataSet> SelectRelatorioVendas(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus)
        {
            return new PedidoBusiness().SelectRelatorioVendas(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino, enumTipoStatus);
        }

        #endregion

    }
}
