/*
 * Maps several hundred entity classes from the WellaNix namespaces to one database through Entity
 * Framework 6, and gives callers one DbSet per class for LINQ queries, inserts and deletes. The
 * constructor turns off lazy loading and proxy creation, so queries return plain instances whose
 * related entities stay unloaded unless the query asks for them. OnModelCreating runs when EF
 * first builds the model for this context type. It drops the cascade-delete and table-pluralizing
 * conventions and marks the keys of Dominio, Valor and Idioma as set by the caller. Pending
 * changes reach the database only when SaveChanges is called on the same instance that tracks
 * them.
 */
using System.Data.Entity;
using WellaNix.Pedidos;
using WellaNix.DocumentoAssinaturas;

namespace SydeRo
{
    /// <summary>
    /// As an EF6 DbContext, each instance keeps its own change tracker for every entity it loads,
    /// adds or attaches. EF6 does not support concurrent operations on one instance, so an instance
    /// must not serve parallel callers. Disposing it releases its connection and drops its tracked
    /// entities.
    /// </summary>
    public class Context : DbContext
    {
        /// <summary>
        /// With the parameterless base constructor, EF looks for a connection string in the
        /// application config named after this class, either Context or SydeRo.Context. If it finds
        /// none, the default connection factory builds a connection to a database named
        /// SydeRo.Context.
        /// </summary>
        public Context()
           : base()
        {
            // With lazy loading off, reading a navigation property never sends a query. A related
            // entity or collection is filled only in three cases: the query used Include, the code
            // loaded it through Entry(...).Reference(...).Load() or Collection(...).Load(), or the
            // related entity was already tracked by this instance and relationship fix-up linked
            // it.
            this.Configuration.LazyLoadingEnabled = false;
            // Without proxies, EF materializes the declared entity classes themselves, so
            // GetType() on a loaded entity returns the entity class. Lazy loading could not work
            // even if switched back on, because it needs proxies. Changes are found by comparing
            // snapshots in DetectChanges, which SaveChanges calls by default.
            this.Configuration.ProxyCreationEnabled = false;
        }
        /// <summary>
        /// The DbContext constructor assigns a set to each public DbSet property with a setter, and
        /// each element type becomes an entity in the model. The property name only names the set
        /// in code. Once pluralization is removed below, the table takes the class name, so
        /// AceiteTermos maps to a table AceiteTermos. A query on a set runs when it is enumerated.
        /// </summary>
        public DbSet<WellaNix.Global.AceiteTermos> AceiteTermos { get; set; }
        public DbSet<WellaNix.Global.AceiteTermosSports> AceiteTermosSports { get; set; }
        /// <summary>
        /// Agendas.Find(key) first checks the entities this instance already tracks and queries the
        /// database only on a miss. It returns null when no row has that key. A Where query always
        /// goes to the database and ignores Added entities that have not been saved yet.
        /// </summary>
        public DbSet<WellaNix.Global.Agenda> Agendas { get; set; }
        public DbSet<WellaNix.Global.AgendaJustificativa> AgendaJustificativas { get; set; }
        public DbSet<WellaNix.Global.AgendaFacilitiesCronogramaTarefasJustificativa> AgendaFacilitiesCronogramaTarefasJustificativa { get; set; }
        public DbSet<WellaNix.Global.AgendaJustificativaImagem> AgendaJustificativaImagems { get; set; }
        public DbSet<WellaNix.Global.AgendaTipo> AgendaTipo { get; set; }
        /// <summary>
        /// When Alertas.Add is given a new entity whose key the database generates under EF's
        /// conventions, any key value the caller set is not sent on insert. EF reads the generated
        /// value back into the entity during SaveChanges, so the key can be used only after that
        /// call returns.
        /// </summary>
        public DbSet<WellaNix.Alertas.Alerta> Alertas { get; set; }
        public DbSet<WellaNix.Alertas.AlertaCargo> AlertaCargos { get; set; }
        public DbSet<WellaNix.Alertas.AlertaDiretoria> AlertaDiretorias { get; set; }
        public DbSet<WellaNix.Alertas.AlertaFilial> AlertaFilials { get; set; }
        public DbSet<WellaNix.Alertas.AlertaRegional> AlertaRegionals { get; set; }
        public DbSet<WellaNix.ServicosFacilities.AmbienteLocalizacaoFacilities> AmbienteLocalizacaoFacilities { get; set; }
        public DbSet<WellaNix.ServicosFacilities.AmbientesPlantaEmpresa> AmbientesPlantaEmpresas { get; set; }
        public DbSet<WellaNix.Global.AplicativoEmbarcado> AplicativoEmbarcados { get; set; }
        public DbSet<WellaNix.Areas.Area> Areas { get; set; }
        public DbSet<WellaNix.Areas.AreaFuncionalidade> AreaFuncionalidades { get; set; }
        /// <summary>
        /// Atividades.Remove only marks the entity Deleted, and the DELETE runs at SaveChanges.
        /// Cascade delete is removed in OnModelCreating, so rows in other sets that reference the
        /// removed entity through a required foreign key must be deleted or re-pointed first.
        /// Otherwise SaveChanges fails and nothing in that call is saved.
        /// </summary>
        public DbSet<WellaNix.Atividades.Atividade> Atividades { get; set; }
        public DbSet<WellaNix.Atividades.AtividadeFormulario> AtividadeFormularios { get; set; }
        public DbSet<WellaNix.Atividades.AtividadeFluxoConfiguracao> AtividadeFluxoConfiguracaos { get; set; }
        public DbSet<WellaNix.Atividades.AtividadeImagem> AtividadeImagems { get; set; }
        public DbSet<WellaNix.Atividades.AtividadeProcessoStatus> AtividadeProcessoStatus { get; set; }
        public DbSet<WellaNix.Atividades.AtividadeResponsavel> AtividadeResponsavels { get; set; }
        public DbSet<WellaNix.Global.Atendimento> Atendimentos { get; set; }
        public DbSet<WellaNix.Global.AtendimentoCadastro> AtendimentoCadastros { get; set; }
        public DbSet<WellaNix.Global.AtendimentoDetalhe> AtendimentoDetalhes { get; set; }
        public DbSet<WellaNix.Global.AuditoriaSistema> AuditoriaSistemas { get; set; }
        public DbSet<WellaNix.Global.Auditoria> Auditorias { get; set; }
        /// <summary>
        /// Binds to SydeRo.BonusVendas if that type exists, and otherwise through the using
        /// directives. The double s belongs only to the property: the entity and its table are
        /// named BonusVendas.
        /// </summary>
        public DbSet<BonusVendas> BonusVendass { get; set; }
        public DbSet<WellaNix.DocumentoAssinaturas.DocumentoAssinatura> DocumentoAssinaturas { get; set; }
        public DbSet<WellaNix.DocumentoAssinaturas.DocumentoAssinaturaSports> DocumentoAssinaturaSports { get; set; }
        public DbSet<WellaNix.ServicosFacilities.FacilitiesCronograma> FacilitiesCronogramas { get; set; }
        /// <summary>
        /// The property name FacilitiesCronogramaTarefass carries an extra s, but the table name
        /// comes from the class, FacilitiesCronogramaTarefas. Raw SQL written against this set must
        /// use the class name.
        /// </summary>
        public DbSet<WellaNix.ServicosFacilities.FacilitiesCronogramaTarefas> FacilitiesCronogramaTarefass { get; set; }
        public DbSet<WellaNix.ServicosFacilities.FacilitiesCronogramaTarefasAgenda> FacilitiesCronogramaTarefasAgenda { get; set; }
        public DbSet<WellaNix.ServicosFacilities.FacilitiesCronogramaTarefaFormulario> FacilitiesCronogramaTarefaFormularios { get; set; }
        public DbSet<WellaNix.Atividades.Processo> Processos { get; set; }
        public DbSet<WellaNix.Atividades.ProcessoAtividade> ProcessoAtividades { get; set; }
        public DbSet<WellaNix.Global.AssuntoDuvidasFrequentes> AssuntoDuvidasFrequentes { get; set; }
        /// <summary>
        /// A worked case of class-name mapping: the set Avaliacaos holds
        /// WellaNix.Avaliacoes.Avaliacao, which maps to a table named Avaliacao. The property's
        /// plural form plays no part in the mapping.
        /// </summary>
        public DbSet<WellaNix.Avaliacoes.Avaliacao> Avaliacaos { get; set; }
        public DbSet<WellaNix.Avaliacoes.AvaliacaoCliente> AvaliacaoClientes { get; set; }
        public DbSet<WellaNix.Avaliacoes.AvaliacaoClienteQuestionario> AvaliacaoClienteQuestionarios { get; set; }
        public DbSet<WellaNix.Avaliacoes.AvaliacaoClienteQuestionarioItem> AvaliacaoClienteQuestionarioItems { get; set; }
        public DbSet<WellaNix.Facilities.AvaliacaoFacilities> AvaliacaoFacilities { get; set; }
        public DbSet<WellaNix.Facilities.AvaliacaoFacilitiesQuestionario> AvaliacaoFacilitiesQuestionario { get; set; }
        public DbSet<WellaNix.Facilities.AvaliacaoFacilitiesQuestionarioImagem> AvaliacaoFacilitiesQuestionarioImagem { get; set; }
        public DbSet<WellaNix.Facilities.AvaliacaoFacilitiesQuestionarioItem> AvaliacaoFacilitiesQuestionarioItem { get; set; }
        public DbSet<WellaNix.Avaliacoes.AvaliacaoImagem> AvaliacaoImagems { get; set; }
        public DbSet<WellaNix.AvaliacaoImovels.AvaliacaoImovel> AvaliacaoImovels { get; set; }
        public DbSet<WellaNix.AvaliacaoImovels.AvaliacaoImovelCliente> AvaliacaoImovelClientes { get; set; }
        public DbSet<WellaNix.AvaliacaoImovels.AvaliacaoImovelClienteQuestionario> AvaliacaoImovelClienteQuestionarios { get; set; }
        public DbSet<WellaNix.Avaliacoes.AvaliacaoStatus> AvaliacaoStatus { get; set; }
        public DbSet<WellaNix.Avaliacoes.AvaliacaoStatusEmail> AvaliacaoStatusEmail { get; set; }
        public DbSet<WellaNix.Avaliacoes.AvaliacaoStatusQuestionario> AvaliacaoStatusQuestionario { get; set; }
        public DbSet<WellaNix.Clientes.Bandeira> Bandeiras { get; set; }
        public DbSet<WellaNix.Roteiros.Roteiro> Roteiros { get; set; }
        public DbSet<WellaNix.Global.Calendario> Calendario { get; set; }
        public DbSet<WellaNix.Game.Campanha> Campanha { get; set; }
        public DbSet<WellaNix.Global.Canal> Canals { get; set; }
        public DbSet<WellaNix.PontoEletronico.CargaHorariaPonto> CargaHorariaPontos { get; set; }
        /// <summary>
        /// Each class in the WellaNix.Integracao namespace maps to its own table. Adding many rows
        /// one by one with Add calls DetectChanges on every call. AddRange calls it once for the
        /// whole batch, which matters when a load brings thousands of rows into one context
        /// instance.
        /// </summary>
        public DbSet<WellaNix.Integracao.Brasabex.CargaUsuarioBrasabex> CargaUsuarioBrasabex { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaUsuarioBrasabexSapiens> CargaUsuarioBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaUsuarioClienteBrasabexSapiens> CargaUsuarioClienteBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaUsuarioSuperiorBrasabexSapiens> CargaUsuarioSuperiorBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaClienteBrasabex> CargaClienteBrasabex { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaClienteBrasabexSapiens> CargaClienteBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaFamiliaBrasabexSapiens> CargaFamiliaBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaOrigemProdutoBrasabexSapiens> CargaOrigemProdutoBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaProdutoBrasabex> CargaProdutoBrasabex { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaProdutoBrasabexSapiens> CargaProdutoBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaProdutoTabelaPrecoBrasabex> CargaProdutoTabelaPrecoBrasabex { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaCondicaoPagtoBrasabex> CargaCondicaoPagtoBrasabex { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaCondicaoPagtoBrasabexSapiens> CargaCondicaoPagtoBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaCondicaoPagtoParcelasBrasabexSapiens> CargaCondicaoPagtoParcelasBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaTabelaPrecoBrasabex> CargaTabelaPrecoBrasabex { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaTabelaPrecoBrasabexSapiens> CargaTabelaPrecoBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaUsuarioClienteBrasabex> CargaUsuarioClienteBrasabex { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaValidadeBrasabexSapiens> CargaValidadeBrasabexSapiens { get; set; }
        public DbSet<WellaNix.Integracao.Brasabex.CargaValidadeProdutoBrasabexSapiens> CargaValidadeProdutoBrasabexSapiens { get; set; }
        /// <summary>
        /// For read-only listing, Cargos.AsNoTracking() returns entities that this instance does
        /// not track. They skip snapshot creation, but SaveChanges ignores any edit made to them,
        /// and Find does not see them later.
        /// </summary>
        public DbSet<WellaNix.Cargos.Cargo> Cargos { get; set; }
        public DbSet<WellaNix.Produtos.Categoria> Categorias { get; set; }
        public DbSet<WellaNix.SolicitacaoMaterials.CategoriaMaterial> CategoriaMaterials { get; set; }
        public DbSet<WellaNix.Produtos.CategoriaFamilia> CategoriaFamilias { get; set; }
        public DbSet<WellaNix.Produtos.CategoriaPeriodicidade> CategoriaPeriodicidades { get; set; }
        public DbSet<WellaNix.Produtos.CategoriaPeriodicidadeDetalhe> CategoriaPeriodicidadeDetalhe { get; set; }
        public DbSet<WellaNix.Global.CEPValorMetro> CEPValorMetros { get; set; }
        public DbSet<WellaNix.Global.Chamado> Chamado { get; set; }
        public DbSet<WellaNix.Global.ChamadoAnexo> ChamadoAnexo { get; set; }
        public DbSet<WellaNix.Global.ChamadoHistorico> ChamadoHistorico { get; set; }
        public DbSet<WellaNix.Global.CheckFuncionalidade> CheckFuncionalidades { get; set; }
        public DbSet<WellaNix.Global.Cidade> Cidades { get; set; }
        /// <summary>
        /// This set uses a singular property name, Cliente, while others use plural names. Only the
        /// class name counts for the table, so this maps to Cliente. Related rows, such as
        /// ClienteEndereco entities, appear on a loaded Cliente only through Include or an explicit
        /// load, because lazy loading is off.
        /// </summary>
        public DbSet<WellaNix.Clientes.Cliente> Cliente { get; set; }
        public DbSet<WellaNix.Clientes.ClienteAuditoria> ClienteAuditoria { get; set; }
        public DbSet<WellaNix.Clientes.ClienteCanal> ClienteCanals { get; set; }
        public DbSet<WellaNix.Clientes.ClienteCargaHoraria> ClienteCargaHoraria { get; set; }
        public DbSet<WellaNix.Clientes.ClienteDocumento> ClienteDocumento { get; set; }
        public DbSet<WellaNix.Clientes.ClienteGrupoProduto> ClienteGrupoProduto { get; set; }
        public DbSet<WellaNix.Clientes.ClienteProspeccao> ClienteProspeccao { get; set; }
        public DbSet<WellaNix.Clientes.ClienteProspeccaoQuestionario> ClienteProspeccaoQuestionario { get; set; }
        /// <summary>
        /// The property is named ClienteProspeccaoItem, but it holds
        /// ClienteProspeccaoQuestionarioItem, and the table is ClienteProspeccaoQuestionarioItem.
        /// Code that searches for the table by the set name will not find it.
        /// </summary>
        public DbSet<WellaNix.Clientes.ClienteProspeccaoQuestionarioItem> ClienteProspeccaoItem { get; set; }
        public DbSet<WellaNix.Clientes.ClienteEmail> ClienteEmails { get; set; }
        public DbSet<WellaNix.Clientes.ClienteEndereco> ClienteEnderecos { get; set; }
        public DbSet<WellaNix.Clientes.ClienteContato> ClienteContato { get; set; }
        public DbSet<WellaNix.Clientes.ClienteRedeSocial> ClienteRedeSocial { get; set; }
        public DbSet<WellaNix.Clientes.ClienteReferenciaComercial> ClienteReferenciaComercial { get; set; }
        public DbSet<WellaNix.Clientes.ClienteSegmento> ClienteSegmentos { get; set; }
        public DbSet<WellaNix.Global.Companhia> Companhias { get; set; }
        public DbSet<WellaNix.Game.ConquistaGame> ConquistaGame { get; set; }
        public DbSet<WellaNix.Game.ConquistaGameUsuario> ConquistaGameUsuario { get; set; }
        public DbSet<WellaNix.Global.Contato> Contatos { get; set; }
        public DbSet<WellaNix.Global.ContatoIS> ContatoIS { get; set; }
        public DbSet<WellaNix.Atividades.ControleHoraUsuarioAtividade> ControleHoraUsuarioAtividades { get; set; }
        public DbSet<WellaNix.Formularios.Criterio> Criterios { get; set; }
        public DbSet<WellaNix.Treinamento.Curso> Cursos { get; set; }
        public DbSet<WellaNix.Global.DashBoard> DashBoard { get; set; }
        public DbSet<WellaNix.Global.DesignerEmpresa> DesignerEmpresas { get; set; }
        public DbSet<WellaNix.PontoEletronico.Deslocamento> Deslocamento { get; set; }
        public DbSet<WellaNix.Global.Dicionario> Dicionario { get; set; }
        public DbSet<WellaNix.Global.Diretoria> Diretorias { get; set; }
        public DbSet<WellaNix.Global.DiretoriaRegional> DiretoriaRegionals { get; set; }
        public DbSet<WellaNix.Produtos.DivulgacaoProduto> DivulgacaoProdutos { get; set; }
        public DbSet<WellaNix.Produtos.DivulgacaoProdutoTipoDivulgacao> DivulgacaoProdutoTipoDivulgacaos { get; set; }
        /// <summary>
        /// Dominio keys are not generated by the database: OnModelCreating sets
        /// DatabaseGeneratedOption.None. Every new Dominio must get its Id from the caller before
        /// SaveChanges.
        /// </summary>
        public DbSet<WellaNix.Global.Dominio> Dominios { get; set; }
        public DbSet<WellaNix.Global.DuvidasFrequentes> DuvidasFrequentes { get; set; }
        public DbSet<WellaNix.EPIs.EstoqueEPI> EstoqueEPIs { get; set; }
        public DbSet<WellaNix.Global.Empresa> Empresas { get; set; }
        public DbSet<WellaNix.Global.EmpresaBiblioteca> EmpresaBiblioteca { get; set; }
        public DbSet<WellaNix.Global.Endereco> Enderecos { get; set; }
        public DbSet<WellaNix.Erros.Erro> Erros { get; set; }
        public DbSet<WellaNix.Global.Estado> Estados { get; set; }
        public DbSet<WellaNix.Estoques.Estoque> Estoques { get; set; }
        /// <summary>
        /// Another property with a doubled s: EstoqueSportss holds WellaNix.Sports.EstoqueSports,
        /// and its table is EstoqueSports.
        /// </summary>
        public DbSet<WellaNix.Sports.EstoqueSports> EstoqueSportss { get; set; }
        public DbSet<WellaNix.Treinamento.EtapaModuloCurso> EtapaModuloCursos { get; set; }
        public DbSet<ExtratoFinanceiro> ExtratoFinanceiros { get; set; }
        public DbSet<WellaNix.Produtos.Familia> Familias { get; set; }
        public DbSet<WellaNix.Produtos.FamiliaTabelaPreco> FamiliaTabelaPrecos { get; set; }
        public DbSet<WellaNix.Quiz.Fase> Fases { get; set; }
        public DbSet<WellaNix.Quiz.FaseCargo> FaseCargos { get; set; }
        public DbSet<WellaNix.Quiz.FaseDiretoria> FaseDiretorias { get; set; }
        /// <summary>
        /// The class shares its name with its namespace, so the full path WellaNix.Feed.Feed is
        /// needed to name the type. WellaNix.Feed alone refers to the namespace.
        /// </summary>
        public DbSet<WellaNix.Feed.Feed> Feed { get; set; }
        public DbSet<WellaNix.Feed.FeedCliente> FeedClientes { get; set; }
        public DbSet<WellaNix.Feed.FeedComentario> FeedComentario { get; set; }
        public DbSet<WellaNix.Feed.FeedCurtida> FeedCurtida { get; set; }
        public DbSet<WellaNix.Feed.FeedMidia> FeedMidia { get; set; }
        public DbSet<WellaNix.Global.Feriado> Feriado { get; set; }
        public DbSet<WellaNix.Global.Filial> Filials { get; set; }
        public DbSet<WellaNix.Sports.FluxoCaixa> FluxoCaixas { get; set; }
        /// <summary>
        /// Full qualification binds this set to WellaNix.Pedidos.FormaPagamento even if SydeRo
        /// declared a type with the same name. For an unqualified name, a type in the enclosing
        /// namespace would win over the using directive.
        /// </summary>
        public DbSet<WellaNix.Pedidos.FormaPagamento> FormaPagamento { get; set; }
        public DbSet<WellaNix.Formularios.Formulario> Formularios { get; set; }
        public DbSet<WellaNix.Formularios.FormularioCargo> FormularioCargos { get; set; }
        public DbSet<WellaNix.Formularios.FormularioCategoria> FormularioCategorias { get; set; }
        public DbSet<WellaNix.Treinamento.FormularioEtapaModuloCurso> FormularioEtapaModuloCursos { get; set; }
        public DbSet<WellaNix.Formularios.FormularioFluxo> FormularioFluxos { get; set; }
        public DbSet<WellaNix.Formularios.FormularioItem> FormularioItems { get; set; }
        public DbSet<WellaNix.Formularios.FormularioMidia> FormularioMidias { get; set; }
        public DbSet<WellaNix.Formularios.FormularioPaiFilho> FormularioPaiFilhos { get; set; }
        public DbSet<WellaNix.Formularios.FormularioPeriodicidade> FormularioPeriodicidades { get; set; }
        public DbSet<WellaNix.Formularios.FormularioPeriodicidadeDetalhe> FormularioPeriodicidadeDetalhes { get; set; }
        public DbSet<WellaNix.Formularios.FormularioSegmento> FormularioSegmentos { get; set; }
        public DbSet<WellaNix.Formularios.FormularioEditavel> FormularioEditavels { get; set; }
        public DbSet<WellaNix.Formularios.FormularioEditavelEmail> FormularioEditavelEmails { get; set; }
        public DbSet<WellaNix.Formularios.FormularioEditavelLogEmail> FormularioEditavelLogEmail { get; set; }
        public DbSet<WellaNix.Areas.Funcionalidade> Funcionalidades { get; set; }
        public DbSet<WellaNix.Areas.FuncionalidadeCargo> FuncionalidadeCargos { get; set; }
        public DbSet<WellaNix.Areas.FuncionalidadeMetodo> FuncionalidadeMetodos { get; set; }
        public DbSet<WellaNix.Areas.FuncionalidadeMetodoEstrutura> FuncionalidadeMetodoEstruturas { get; set; }
        public DbSet<WellaNix.GestaoPontos.GestaoPonto> GestaoPontos { get; set; }
        public DbSet<WellaNix.GestaoPontos.GestaoPontoApontamento> GestaoPontoApontamentos { get; set; }
        public DbSet<WellaNix.ServicosFacilities.GraficoCronogramaFormulario> GraficoCronogramaFormularios { get; set; }
        public DbSet<WellaNix.Produtos.GrupoProduto> GrupoProduto { get; set; }
        public DbSet<WellaNix.Global.HistoricoChamadas> HistoricoChamadas { get; set; }
        public DbSet<WellaNix.Leads.HistoricoLead> HistoricoLead { get; set; }
        public DbSet<WellaNix.Global.Humor> Humors { get; set; }
        /// <summary>
        /// Like Dominio and Valor, Idioma takes its Id from the caller. OnModelCreating turns off
        /// database generation for this key.
        /// </summary>
        public DbSet<WellaNix.Global.Idioma> Idioma { get; set; }
        public DbSet<WellaNix.Formularios.Item> Item { get; set; }
        public DbSet<WellaNix.Estoques.ItemEstoque> ItemEstoques { get; set; }
        public DbSet<WellaNix.Quiz.ImagemTema> ImagemTemas { get; set; }
        public DbSet<WellaNix.EPIs.ImagemFuncionalidadeIndicador> ImagemFuncionalidadeIndicadors { get; set; }
        public DbSet<WellaNix.Pedidos.Imposto> Impostos { get; set; }
        public DbSet<WellaNix.Avaliacoes.JsonRetorno> JsonRetorno { get; set; }
        public DbSet<WellaNix.Leads.Lead> Lead { get; set; }
        public DbSet<WellaNix.Leads.LeadArquivo> LeadArquivo { get; set; }
        public DbSet<WellaNix.Leads.LeadProdutoInteresse> LeadProdutoInteresse { get; set; }
        public DbSet<WellaNix.Pedidos.LimiteCredito> LimiteCreditos { get; set; }
        public DbSet<WellaNix.Facilities.LocalFacilities> LocalFacilities { get; set; }
        public DbSet<WellaNix.Facilities.LocalFacilitiesFormulario> LocalFacilitiesFormulario { get; set; }
        public DbSet<WellaNix.Facilities.LocalFacilitiesUsuarioCargaHoraria> LocalFacilitiesUsuarioCargaHoraria { get; set; }
        public DbSet<WellaNix.ServicosFacilities.LocalizacaoFacilities> LocalizacaoFacilities { get; set; }
        public DbSet<WellaNix.PontoEletronico.LocalIntermediario> LocalIntermediario { get; set; }
        public DbSet<WellaNix.Global.LocalizacaoUsuario> LocalizacaoUsuario { get; set; }
        public DbSet<WellaNix.Global.LocalizacaoUsuarioNovo> LocalizacaoUsuarioNovo { get; set; }
        public DbSet<WellaNix.Produtos.Marca> Marcas { get; set; }
        public DbSet<WellaNix.SolicitacaoMaterials.Material> Materials { get; set; }
        public DbSet<WellaNix.SolicitacaoMaterials.MaterialBandeira> MaterialBandeira { get; set; }
        public DbSet<WellaNix.SolicitacaoMaterials.MaterialPreco> MaterialPrecos { get; set; }
        public DbSet<WellaNix.EPIs.MaterialMidia> MaterialMidias { get; set; }
        public DbSet<WellaNix.EPIs.MaterialFormulario> MaterialFormularios { get; set; }
        public DbSet<WellaNix.Global.Meta> Metas { get; set; }
        public DbSet<WellaNix.Global.MetaCarga> MetaCarga { get; set; }
        public DbSet<WellaNix.Global.MetaApuracao> MetaApuracaos { get; set; }
        public DbSet<WellaNix.Metas.MetaMatinal> MetaMatinal { get; set; }
        public DbSet<WellaNix.Metas.MetaMatinalUsuario> MetaMatinalUsuario { get; set; }
        public DbSet<WellaNix.Areas.Metodo> Metodos { get; set; }
        public DbSet<WellaNix.Areas.MetodoEstrutura> MetodoEstruturas { get; set; }
        public DbSet<WellaNix.Treinamento.Midia> Midias { get; set; }
        public DbSet<WellaNix.Treinamento.MidiaCargo> MidiaCargos { get; set; }
        public DbSet<WellaNix.Treinamento.MidiaRede> MidiaRede { get; set; }
        public DbSet<WellaNix.Game.NivelGame> NivelGame { get; set; }
        public DbSet<WellaNix.Global.Noticia> Noticias { get; set; }
        public DbSet<WellaNix.Global.NoticiaCliente> NoticiaClientes { get; set; }
        public DbSet<WellaNix.Global.NoticiaLike> NoticiaLike { get; set; }
        public DbSet<WellaNix.Global.NoticiaMidia> NoticiaMidia { get; set; }
        public DbSet<WellaNix.Global.NoticiaVisualizacao> NoticiaVisualizacao { get; set; }
        public DbSet<WellaNix.Global.Notificacao> Notificacao { get; set; }
        public DbSet<WellaNix.PontoEletronico.OcorrenciaPontoEletronico> OcorrenciaPontoEletronico { get; set; }
        public DbSet<WellaNix.Global.Painel> Painel { get; set; }
        public DbSet<WellaNix.Sports.Parentesco> Parentescos { get; set; }
        public DbSet<WellaNix.Formularios.Passo> Passos { get; set; }
        /// <summary>
        /// Loading Pedidos returns each Pedido with its related entities left unloaded unless the
        /// query includes them. Code that reads a Pedido's related collections after a plain query
        /// sees them empty or null, not loaded.
        /// </summary>
        public DbSet<WellaNix.Pedidos.Pedido> Pedidos { get; set; }
        public DbSet<WellaNix.Pedidos.PedidoAprovacao> PedidoAprovacao { get; set; }
        public DbSet<WellaNix.Pedidos.PedidoAprovacaoConfig> PedidoAprovacaoConfig { get; set; }
        public DbSet<WellaNix.Pedidos.PedidoEstoque> PedidoEstoques { get; set; }
        public DbSet<WellaNix.Pedidos.PedidoItem> PedidoItems { get; set; }
        public DbSet<WellaNix.Pedidos.PedidoItemDesconto> PedidoItemDescontos { get; set; }
        public DbSet<WellaNix.ServicosFacilities.PlantaEmpresa> PlantaEmpresas { get; set; }
        public DbSet<WellaNix.Quiz.Pergunta> Perguntas { get; set; }
        public DbSet<WellaNix.Game.Pontuacao> Pontuacaos { get; set; }
        public DbSet<WellaNix.Game.PontuacaoGame> PontuacaoGames { get; set; }
        public DbSet<WellaNix.Game.PontuacaoGameUsuario> PontuacaoGameUsuarios { get; set; }
        public DbSet<WellaNix.Game.PontuacaoIndicador> PontuacaoIndicadors { get; set; }
        public DbSet<WellaNix.Game.PontuacaoIndicadorRegra> PontuacaoIndicadorRegras { get; set; }
        public DbSet<WellaNix.Produtos.PosicaoDivulgacaoProduto> PosicaoDivulgacaoProdutos { get; set; }
        public DbSet<WellaNix.Atividades.ProcessoAtividadeQuestionario> ProcessoAtividadeQuestionarios { get; set; }
        public DbSet<WellaNix.Atividades.ProcessoAtividadeQuestionarioItem> ProcessoAtividadeQuestionarioItems { get; set; }
        public DbSet<WellaNix.Treinamento.ProgressoEtapaModuloCurso> ProgressoEtapaModuloCursos { get; set; }
        public DbSet<WellaNix.Treinamento.ProgressoEtapaModuloCursoQuestionario> ProgressoEtapaModuloCursoQuestionarios { get; set; }
        public DbSet<WellaNix.Treinamento.ProgressoEtapaModuloCursoQuestionarioItem> ProgressoEtapaModuloCursoQuestionarioItems { get; set; }
        public DbSet<WellaNix.Global.PlanoAcao> PlanoAcaos { get; set; }
        public DbSet<WellaNix.Produtos.Produto> Produto { get; set; }
        public DbSet<WellaNix.Produtos.ProdutoGrupoProduto> ProdutoGrupoProduto { get; set; }
        public DbSet<WellaNix.Produtos.ProdutoImposto> ProdutoImpostos { get; set; }
        public DbSet<WellaNix.Leads.ProdutoLead> ProdutoLead { get; set; }
        public DbSet<WellaNix.Leads.ProdutoLeadArquivo> ProdutoLeadArquivo { get; set; }
        public DbSet<WellaNix.Produtos.ProdutoPreco> ProdutoPrecos { get; set; }
        public DbSet<WellaNix.Global.ProgramacaoCopiaAgendaMensal> ProgramacaoCopiaAgendaMensal { get; set; }
        /// <summary>
        /// Questionarios.Local exposes the Questionario entities this instance tracks, Added ones
        /// included, without a query. It does not list rows that were never loaded.
        /// </summary>
        public DbSet<WellaNix.Formularios.Questionario> Questionarios { get; set; }
        public DbSet<WellaNix.Formularios.QuestionarioCriterio> QuestionarioCriterios { get; set; }
        public DbSet<WellaNix.Formularios.QuestionarioHierarquia> QuestionarioHierarquias { get; set; }
        public DbSet<WellaNix.Formularios.QuestionarioItem> QuestionarioItem { get; set; }
        public DbSet<WellaNix.Formularios.QuestionarioPeriodicidade> QuestionarioPeriodicidades { get; set; }
        public DbSet<WellaNix.Formularios.QuestionarioPeriodicidadeDetalhe> QuestionarioPeriodicidadeDetalhes { get; set; }
        public DbSet<WellaNix.Formularios.QuestionarioEditavel> QuestionarioEditavels { get; set; }
        public DbSet<WellaNix.Formularios.RespostaEditavel> RespostaEditavels { get; set; }
        public DbSet<WellaNix.Quiz.QuizInterativo> QuizInterativos { get; set; }
        public DbSet<WellaNix.Quiz.QuizInterativoResposta> QuizInterativoRespostas { get; set; }
        public DbSet<WellaNix.Estoques.Logistica> Logisticas { get; set; }
        public DbSet<WellaNix.Estoques.LogisticaItem> LogisticaItems { get; set; }
        public DbSet<WellaNix.Clientes.Rede> Redes { get; set; }
        public DbSet<WellaNix.Global.ReferenciaComercial> ReferenciaComercial { get; set; }
        public DbSet<WellaNix.Global.Regional> Regionals { get; set; }
        public DbSet<WellaNix.Global.RegionalFilial> RegionalFilials { get; set; }
        public DbSet<WellaNix.Relatorios.RelatorioEmpresa> RelatorioEmpresa { get; set; }
        public DbSet<WellaNix.Relatorios.RelatorioFinal> RelatorioFinal { get; set; }
        public DbSet<WellaNix.RelogioPontos.RelogioPonto> RelogioPontos { get; set; }
        public DbSet<WellaNix.Relatorios.RelatoriosAutomaticosEmail> RelatoriosAutomaticosEmails { get; set; }
        public DbSet<WellaNix.Relatorios.RelatoriosAutomaticosEmailDiaSemana> RelatoriosAutomaticosEmailDiaSemanas { get; set; }
        public DbSet<WellaNix.Global.Regra> Regra { get; set; }
        public DbSet<WellaNix.PontoEletronico.RegraPontoEletronico> RegraPontoEletronico { get; set; }
        public DbSet<WellaNix.PontoEletronico.RegraPontoEletronicoDetalhe> RegraPontoEletronicoDetalhe { get; set; }
        public DbSet<WellaNix.Usuarios.ResetSenha> ResetSenha { get; set; }
        public DbSet<WellaNix.Leads.ResponsavelLead> ResponsavelLead { get; set; }
        public DbSet<WellaNix.Leads.ResponsavelProdutoLead> ResponsavelProdutoLead { get; set; }
        public DbSet<WellaNix.Quiz.Resposta> Respostas { get; set; }
        public DbSet<WellaNix.Quiz.RespostaCasada> RespostaCasadas { get; set; }
        public DbSet<WellaNix.Roteirizacao.RespostaRotaGoogle> RespostaRotaGoogles { get; set; }
        public DbSet<WellaNix.EPIs.RespostaMidiaEPI> RespostaMidiaEPIs { get; set; }
        public DbSet<WellaNix.EPIs.RespostaMidiaEPIQuestionarioResposta> RespostaMidiaEPIQuestionarioRespostas { get; set; }
        public DbSet<WellaNix.ServicosFacilities.RespostaFacilitiesCronogramaTarefas> RespostaFacilitiesCronogramaTarefass { get; set; }
        public DbSet<WellaNix.ServicosFacilities.RespostaFacilitiesCronogramaTarefasQuestionario> RespostaFacilitiesCronogramaTarefasQuestionarios { get; set; }
        public DbSet<WellaNix.ServicosFacilities.RespostaFacilitiesCronogramaTarefasQuestionarioItem> RespostaFacilitiesCronogramaTarefasQuestionarioItem { get; set; }
        public DbSet<WellaNix.ServicosFacilities.RespostaFacilitiesCronogramaTarefasAprovacao> RespostaFacilitiesCronogramaTarefasAprovacaos { get; set; }
        public DbSet<WellaNix.Roteirizacao.Rota> Rotas { get; set; }
        public DbSet<WellaNix.Roteirizacao.RotaCliente> RotaClientes { get; set; }
        public DbSet<WellaNix.Roteirizacao.RotaJustificativa> RotaJustificativas { get; set; }
        public DbSet<WellaNix.Roteirizacao.RotaUsuario> RotaUsuarios { get; set; }
        public DbSet<WellaNix.Roteirizacao.RotaResposta> RotaRespostas { get; set; }
        public DbSet<WellaNix.Roteirizacao.RotaClienteResposta> RotaClienteRespostas { get; set; }
        public DbSet<WellaNix.Roteirizacao.RotaClienteQuestionarioResposta> RotaClienteQuestionarioRespostas { get; set; }
        public DbSet<WellaNix.Roteirizacao.RotaClienteQuestionarioItemResposta> RotaClienteQuestionarioItemRespostas { get; set; }
        public DbSet<WellaNix.Roteirizacao.RotaImagemResposta> RotaImagemRespostas { get; set; }
        public DbSet<WellaNix.Global.Segmento> Segmentos { get; set; }
        /// <summary>
        /// Sincronismos.SqlQuery runs raw SQL and returns tracked Sincronismo entities. The SQL
        /// must return columns that match the entity's mapped properties, because no pluralization
        /// or renaming applies.
        /// </summary>
        public DbSet<WellaNix.Versao.Sincronismo> Sincronismos { get; set; }
        public DbSet<WellaNix.SolicitacaoMaterials.SolicitacaoMaterial> SolicitacaoMaterials { get; set; }
        public DbSet<WellaNix.SolicitacaoMaterials.SolicitacaoMaterialItem> SolicitacaoMaterialItems { get; set; }
        public DbSet<WellaNix.SolicitacaoMaterials.SolicitacaoMaterialClienteResposta> SolicitacaoMaterialClienteRespostas { get; set; }
        public DbSet<WellaNix.SolicitacaoMaterials.SolicitacaoMaterialClienteQuestionarioResposta> SolicitacaoMaterialClienteQuestionarioRespostas { get; set; }
        public DbSet<WellaNix.SolicitacaoMaterials.SolicitacaoMaterialClienteQuestionarioItemResposta> SolicitacaoMaterialClienteQuestionarioItemResposta { get; set; }
        public DbSet<WellaNix.SolicitacaoMaterials.StatusSolicitacaoMaterial> StatusSolicitacaoMaterials { get; set; }
        public DbSet<WellaNix.Produtos.SubCategoria> SubCategoria { get; set; }
        public DbSet<WellaNix.Produtos.SubCategoriaFamilia> SubCategoriaFamilias { get; set; }
        public DbSet<WellaNix.Areas.SubFuncionalidade> SubFuncionalidade { get; set; }
        public DbSet<WellaNix.Areas.SubFuncionalidadeCargo> SubFuncionalidadeCargo { get; set; }
        public DbSet<WellaNix.Quiz.SubPergunta> SubPerguntas { get; set; }
        public DbSet<WellaNix.Atividades.SolicitaUsuarioProcesso> SolicitaUsuarioProcessos { get; set; }
        public DbSet<WellaNix.Produtos.TabelaPreco> TabelaPrecos { get; set; }
        public DbSet<WellaNix.Quiz.Tema> Temas { get; set; }
        public DbSet<WellaNix.Global.Termos> Termos { get; set; }
        public DbSet<WellaNix.Global.TipoAgendaJustificativa> TipoAgendaJustificativas { get; set; }
        public DbSet<WellaNix.Leads.TipoAtividadeLead> TipoAtividadeLead { get; set; }
        public DbSet<WellaNix.Global.TipoCargoIS> TipoCargoIS { get; set; }
        public DbSet<WellaNix.PontoEletronico.TipoDeslocamentoAprovacao> TipoDeslocamentoAprovacaos { get; set; }
        public DbSet<WellaNix.Leads.TipoFaseLead> TipoFaseLead { get; set; }
        public DbSet<WellaNix.Areas.TipoMetodo> TipoMetodo { get; set; }
        public DbSet<WellaNix.Leads.TipoOrigemLead> TipoOrigemLead { get; set; }
        public DbSet<WellaNix.Leads.TipoOpcaoProdutoLead> TipoOpcaoProdutoLead { get; set; }
        public DbSet<WellaNix.Leads.TipoProdutoLead> TipoProdutoLead { get; set; }
        public DbSet<WellaNix.Quiz.TipoImagemTema> TipoImagemTemas { get; set; }
        public DbSet<WellaNix.Global.TipoIndicador> TipoIndicador { get; set; }
        public DbSet<WellaNix.Avaliacoes.TipoStatusAvaliacao> TipoStatusAvaliacao { get; set; }
        public DbSet<WellaNix.Global.Tipologia> Tipologias { get; set; }
        public DbSet<WellaNix.Sports.TipoTabPerformance> TipoTabPerformances { get; set; }
        public DbSet<WellaNix.Relatorios.TipoRelatorio> TipoRelatorios { get; set; }
        public DbSet<WellaNix.Relatorios.TipoRelatoriosAutomaticosEmail> TipoRelatoriosAutomaticosEmails { get; set; }
        public DbSet<WellaNix.Roteirizacao.TipoRotaJustificativa> TipoRotaJustificativas { get; set; }
        public DbSet<WellaNix.Treinamento.TipoTabMidia> TipoTabMidia { get; set; }
        /// <summary>
        /// An Usuario built outside this context, with proxies off, is a plain object. After
        /// Usuarios.Attach, setting Entry(entity).State to Modified makes SaveChanges update every
        /// mapped column from that object's values, including ones the caller never set.
        /// </summary>
        public DbSet<WellaNix.Usuarios.Usuario> Usuarios { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioAfastamento> UsuarioAfastamentos { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioCanal> UsuarioCanals { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioCargaHoraria> UsuarioCargaHoraria { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioCargo> UsuarioCargos { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioCarro> UsuarioCarros { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioCliente> UsuarioClientes { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioClienteAgenda> UsuarioClienteAgendas { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioContato> UsuarioContatos { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioDiretoria> UsuarioDiretorias { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioEmpresa> UsuarioEmpresas { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioEndereco> UsuarioEnderecos { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioFilial> UsuarioFilials { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioHierarquia> UsuarioHierarquias { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioRegional> UsuarioRegionals { get; set; }
        public DbSet<WellaNix.Usuarios.UsuarioDocumento> UsuarioDocumentos { get; set; }
        /// <summary>
        /// Valor keys are assigned by the caller. See the key configuration in OnModelCreating.
        /// </summary>
        public DbSet<WellaNix.Global.Valor> Valores { get; set; }
        /// <summary>
        /// As with Feed, the class ValidacaoFacial sits in a namespace of the same name, so the set
        /// needs the doubled path to reach the type.
        /// </summary>
        public DbSet<WellaNix.ValidacaoFacial.ValidacaoFacial> ValidacaoFacials { get; set; }
        /// <summary>
        /// Verba and VerbaDiaria bind to a SydeRo type first and otherwise to one of the two
        /// imported namespaces, as BonusVendas does.
        /// </summary>
        public DbSet<Verba> Verba { get; set; }
        public DbSet<VerbaDiaria> VerbaDiaria { get; set; }
        public DbSet<WellaNix.Versao.VersaoApp> VersaoApps { get; set; }
        public DbSet<WellaNix.MercadoLivre.LeadMercadoLivre> LeadMercadoLivre { get; set; }
        /// <summary>
        /// Where a property sits in this class has no effect on which tables or columns the model
        /// holds. EF also orders inserts at SaveChanges by foreign-key dependencies, not by the
        /// order of these declarations.
        /// </summary>
        public DbSet<WellaNix.Sports.AgendaSports> AgendaSports { get; set; }
        public DbSet<WellaNix.Sports.AgendaAlunoSports> AgendaAlunoSports { get; set; }
        public DbSet<WellaNix.Sports.AgendaExercicioSports> AgendaExercicioSports { get; set; }
        public DbSet<WellaNix.Sports.Aluno> Alunos { get; set; }
        public DbSet<WellaNix.Sports.AlunoCliente> AlunoClientes { get; set; }
        public DbSet<WellaNix.Sports.AlunoDocumento> AlunoDocumentos { get; set; }
        public DbSet<WellaNix.Sports.AlunoEndereco> AlunoEnderecos { get; set; }
        public DbSet<WellaNix.Sports.AlunoPlanoSports> AlunoPlanoSports { get; set; }
        public DbSet<WellaNix.Sports.AlunoTurma> AlunoTurmas { get; set; }
        public DbSet<WellaNix.Sports.AvaliacaoPerformance> AvaliacaoPerformances { get; set; }
        public DbSet<WellaNix.Sports.AvaliacaoPerformanceAluno> AvaliacaoPerformanceAlunos { get; set; }
        public DbSet<WellaNix.Sports.AvaliacaoPerformanceAlunoIndicador> AvaliacaoPerformanceAlunoIndicadors { get; set; }
        public DbSet<WellaNix.Sports.BiotipoAluno> BiotipoAlunos { get; set; }
        public DbSet<WellaNix.Sports.CampanhaSports> CampanhaSports { get; set; }
        public DbSet<WellaNix.Sports.Chamada> Chamadas { get; set; }
        public DbSet<WellaNix.Sports.ChamadaAluno> ChamadaAlunos { get; set; }
        public DbSet<WellaNix.Sports.CategoriaProdutoSports> CategoriaProdutoSports { get; set; }
        public DbSet<WellaNix.Sports.CategoriaTurma> CategoriaTurmas { get; set; }
        public DbSet<WellaNix.Sports.CategoriaAluno> CategoriaAlunos { get; set; }
        public DbSet<WellaNix.Clientes.ClienteContaBS2> ClienteContaBS2 { get; set; }
        public DbSet<WellaNix.Clientes.ClienteStatusApp> ClienteStatusApp { get; set; }
        public DbSet<WellaNix.Sports.Clube> Clubes { get; set; }
        public DbSet<WellaNix.Sports.Colegio> Colegios { get; set; }
        public DbSet<WellaNix.Sports.ConvenioMedico> ConvenioMedicos { get; set; }
        public DbSet<WellaNix.Sports.Documento> Documentos { get; set; }
        public DbSet<WellaNix.Sports.Doenca> Doencas { get; set; }
        public DbSet<WellaNix.Sports.Exercicio> Exercicio { get; set; }
        public DbSet<WellaNix.Sports.ExercicioImagem> ExercicioImagem { get; set; }
        public DbSet<WellaNix.Sports.ExercicioIndicador> ExercicioIndicador { get; set; }
        public DbSet<WellaNix.Sports.ExercicioIndicadorDetalhe> ExercicioIndicadorDetalhe { get; set; }
        public DbSet<WellaNix.Sports.ExercicioIndicadorReferencia> ExercicioIndicadorReferencia { get; set; }
        public DbSet<WellaNix.Sports.GradeAula> GradeAulas { get; set; }
        public DbSet<WellaNix.Sports.GradeAulaTurma> GradeAulaTurmas { get; set; }
        public DbSet<WellaNix.Sports.Horario> Horarios { get; set; }
        public DbSet<WellaNix.Sports.IndicadorPerformance> IndicadorPerformance { get; set; }
        public DbSet<WellaNix.Sports.IndicadorPerformanceCategoria> IndicadorPerformanceCategoria { get; set; }
        public DbSet<WellaNix.Sports.IndicadorPerformanceCategoriaAjuda> IndicadorPerformanceCategoriaAjuda { get; set; }
        public DbSet<WellaNix.Sports.IndicadorPerformanceCategoriaAjudaImagem> IndicadorPerformanceCategoriaAjudaImagem { get; set; }
        public DbSet<WellaNix.Sports.Liga> Ligas { get; set; }
        public DbSet<WellaNix.Sports.Metodologia> Metodologia { get; set; }
        public DbSet<WellaNix.Sports.MetodologiaImagem> MetodologiaImagem { get; set; }
        public DbSet<WellaNix.Sports.MetodologiaLeitura> MetodologiaLeituras { get; set; }
        public DbSet<WellaNix.Sports.ObjetivoAula> ObjetivoAula { get; set; }
        public DbSet<WellaNix.Sports.ObservacoesMedicas> ObservacoesMedicas { get; set; }
        public DbSet<WellaNix.Sports.PlanoAula> PlanoAula { get; set; }
        public DbSet<WellaNix.Sports.PlanoAulaExercicio> PlanoAulaExercicio { get; set; }
        public DbSet<WellaNix.Sports.ProdutoSports> ProdutoSports { get; set; }
        public DbSet<WellaNix.Sports.Quadra> Quadras { get; set; }
        public DbSet<WellaNix.Sports.QuadraCargaHoraria> QuadraCargaHoraria { get; set; }
        public DbSet<WellaNix.Sports.QuadraImagem> QuadraImagem { get; set; }
        public DbSet<WellaNix.Sports.Religiao> Religiaos { get; set; }
        public DbSet<WellaNix.Sports.Responsavel> Responsavels { get; set; }
        public DbSet<WellaNix.Sports.ResponsavelAluno> ResponsavelAlunos { get; set; }
        public DbSet<WellaNix.Sports.ResponsavelDocumento> ResponsavelDocumentos { get; set; }
        public DbSet<WellaNix.Sports.ResponsavelEndereco> ResponsavelEnderecos { get; set; }
        public DbSet<WellaNix.Sports.TamanhoUniforme> TamanhoUniformes { get; set; }
        public DbSet<WellaNix.Sports.TesteTacticUp> TesteTacticUp { get; set; }
        public DbSet<WellaNix.Sports.TipoAgendaSports> TipoAgendaSports { get; set; }
        public DbSet<WellaNix.Sports.TipoExercicio> TipoExercicio { get; set; }
        public DbSet<WellaNix.Sports.TipoQuadra> TipoQuadras { get; set; }
        public DbSet<WellaNix.Usuarios.TipoUsuarioAfastamento> TipoUsuarioAfastamentos { get; set; }
        public DbSet<WellaNix.Sports.Turma> Turmas { get; set; }
        public DbSet<WellaNix.Sports.UsuarioTurma> UsuarioTurmas { get; set; }
        public DbSet<WellaNix.Sports.VendaSports> VendaSports { get; set; }
        public DbSet<WellaNix.Sports.VendaProdutoSports> VendaProdutoSports { get; set; }
        /// <summary>
        /// Each class in WellaNix.Dalvifen maps to a table of exactly its class name, such as
        /// DalvifenEscolaLocalidadeTurmaUsuario. OnModelCreating renames none of them.
        /// </summary>
        public DbSet<WellaNix.Dalvifen.DalvifenAluno> DalvifenAluno { get; set; }
        public DbSet<WellaNix.Dalvifen.DalvifenAlunoTurma> DalvifenAlunoTurma { get; set; }
        public DbSet<WellaNix.Dalvifen.DalvifenEmpresa> DalvifenEmpresa { get; set; }
        public DbSet<WellaNix.Dalvifen.DalvifenEmpresaLocalidade> DalvifenEmpresaLocalidade { get; set; }
        public DbSet<WellaNix.Dalvifen.DalvifenEscola> DalvifenEscola { get; set; }
        public DbSet<WellaNix.Dalvifen.DalvifenEscolaLocalidade> DalvifenEscolaLocalidade { get; set; }
        public DbSet<WellaNix.Dalvifen.DalvifenEscolaLocalidadeTurma> DalvifenEscolaLocalidadeTurma { get; set; }
        public DbSet<WellaNix.Dalvifen.DalvifenEscolaLocalidadeTurmaUsuario> DalvifenEscolaLocalidadeTurmaUsuario { get; set; }
        public DbSet<WellaNix.Dalvifen.DalvifenUsuario> DalvifenUsuario { get; set; }
        public DbSet<WellaNix.Dalvifen.DalvifenUsuarioEscola> DalvifenUsuarioEscola { get; set; }
        public DbSet<WellaNix.Dalvifen.DalvifenCalendario> DalvifenCalendario { get; set; }
        /// <summary>
        /// The Cyvilia import sets follow the same rule: each table takes its class name, even
        /// where the property name adds a trailing s.
        /// </summary>
        public DbSet<WellaNix.Cargas.Cyvilia.CargaClienteCyvilia> CargaClienteCyvilias { get; set; } 
        public DbSet<WellaNix.Cargas.Cyvilia.CargaCarteiraClienteCyvilia> CargaCarteiraClienteCyvilias { get; set; }        
        public DbSet<WellaNix.Cargas.Cyvilia.CargaProdutoCyvilia> CargaProdutoCyvilias { get; set; }
        public DbSet<WellaNix.Cargas.Cyvilia.CargaProdutoImpostoCyvilia> CargaProdutoImpostoCyvilias { get; set; }
        public DbSet<WellaNix.Cargas.Cyvilia.CargaTabelaPrecoCyvilia> CargaTabelaPrecoCyvilias { get; set; }
        public DbSet<WellaNix.Cargas.Cyvilia.CargaUsuariosCyvilia> CargaUsuariosCyvilias { get; set; }
        public DbSet<WellaNix.Cargas.Cyvilia.CargaTipoPagamentoCyvilia> CargaTipoPagamentoCyvilias { get; set; }
        public DbSet<WellaNix.Cargas.Cyvilia.CargaTipoPagamentoClienteCyvilia> CargaTipoPagamentoClienteCyvilia { get; set; }
        
        
        /// <summary>
        /// EF calls this once per context type when it first builds the model, then caches the
        /// result for later instances in the same process. An edit here takes effect only after the
        /// application restarts. The first use of the context pays for building the model of every
        /// set above.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Removing this convention means a required one-to-many relationship gets no ON DELETE
            // CASCADE in schema that EF generates. EF also stops deleting loaded dependents when
            // their principal is removed. Deleting a principal that still has a dependent row
            // makes SaveChanges fail. A single relationship can still opt back in with
            // WillCascadeOnDelete(true).
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.OneToManyCascadeDeleteConvention>();
            // For any many-to-many relationship, the link table EF generates gets no cascade
            // delete. The links between two entities must be cleared before either end is deleted.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.ManyToManyCascadeDeleteConvention>();
            // Without pluralization, every table takes its entity class name unchanged. For
            // example, the set Usuarios holding WellaNix.Usuarios.Usuario maps to a table named
            // Usuario.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();

            // By convention, a numeric or Guid key named Id is an identity column. None overrides
            // that for Dominio, so EF sends the caller's Id on insert. Adding Dominio with Id 5
            // inserts a row keyed 5, and a later Find(5) returns it from the tracker. A duplicate
            // or forgotten Id fails at SaveChanges.
            modelBuilder.Entity<WellaNix.Global.Dominio>().Property(x => x.Id).HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            // Valor follows the same rule: the insert uses whatever Id the caller set, and a
            // collision with an existing row stops SaveChanges.
            modelBuilder.Entity<WellaNix.Global.Valor>().Property(x => x.Id).HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            // Idioma gets the same caller-assigned key. Leaving Id at its default inserts that
            // default value, and a second such insert collides on the key.
            modelBuilder.Entity<WellaNix.Global.Idioma>().Property(x => x.Id).HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
        }
    }
}
