using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Cargos;
using WellaNix.Clientes;
using WellaNix.Game;
using WellaNix.Global;
using WellaNix.Produtos;
using WellaNix.Treinamento;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Formularios
{
    /// <summary>
    /// Form instance filled for one client by one executor. The evaluator and report date stay null
    /// until they are set.
    /// </summary>
    public class FormularioEditavel : BaseEntidade
    {
        public string Nome { get; set; }

        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Process status is a plain int, not a Valor reference, so its meaning is kept only in
        /// code.
        /// </summary>
        public int StatusProcesso { get; set; }

        public int IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public int IdExecutor { get; set; }

        [ForeignKey("IdExecutor")]
        public virtual Usuario Executor { get; set; }

        /// <summary>
        /// Nullable because the form can exist before an evaluator is assigned.
        /// </summary>
        public Nullable<int> IdAvaliador { get; set; }

        [ForeignKey("IdAvaliador")]
        public virtual Usuario Avaliador { get; set; }

        public Nullable<DateTime> DataRelatorio { get; set; }
    }

    /// <summary>
    /// Tabela que guarda os criterios gerais que poderão ser usados entre os questionários, 
    /// sendo associado a algum criterio de um item a ser avaliado pelo colaborador.
    /// </summary>
    public class Criterio : BaseEntidade
    {
        public string Nome { get; set; }

        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }

    /// <summary>
    /// Cada criterio será associado a um item geral do produto, como por exemplo, 
    /// um criterio de validades associado a um produto.
    /// </summary>
    public class CriterioItem : BaseEntidade
    {
        // Criterio a ser associado
        public int IdCriterio { get; set; }
        [ForeignKey("IdCriterio")]
        public virtual Criterio Criterio { get; set; }

        // Item a ser associado
        public int IdItem { get; set; }
        [ForeignKey("IdItem")]
        public virtual Item Item { get; set; }
    }

    /// <summary>
    /// Cadastramento da tabela mestre de formulários que será usado para envio e recebimento de respostas na aplicação,
    /// exemplo flag tipo formulario para identificar se é digital ou moderno, caso seja moderno, o caminho da funcionalidade,
    /// e os filtros(categorias, segmento, lojas) na qual será realizada ação.
    /// </summary>
    public class Formulario : BaseEntidade
    {
        // Nome será exibido na aplicação.
        [Required]
        public string Nome { get; set; }

        // Descrições breve dos objetivos do formulário a ser realizado
        public string Descricao { get; set; }

        /// <summary>
        /// Each form belongs to one company; child tables inherit that scope through IdFormulario.
        /// </summary>
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        // Tipo do formulário, caso seja digital realizar tela de inserção digital de respostas,
        // caso seja modern realizar redirecionamento para o caminho.
        public int IdTipoFormulario { get; set; }

        [ForeignKey("IdTipoFormulario")]
        public virtual Valor TipoFormulario { get; set; }

        /// <summary>
        /// Optional; the Valor type lists are shared, so filtering by domain happens elsewhere.
        /// </summary>
        public Nullable<int> IdTipoFuncionalidade { get; set; }

        [ForeignKey("IdTipoFuncionalidade")]
        public virtual Valor TipoFuncionalidade { get; set; }

        // Segmento associado
        public Nullable<int> IdSegmento { get; set; }

        [ForeignKey("IdSegmento")]
        public virtual Segmento Segmento { get; set; }

        // Criterios salvos para pontuação do formulário
        public decimal PontuacaoGame { get; set; }

        // Usado para dizer que este formulario é um pai para montar os filhos/combos|| pre-defined de acordo com escolha do usuario
        public bool FlagPai { get; set; }

        // Usado para definir a ordem de exibição no app de formulario para ser realizado pelo colaborador
        public Nullable<int> Ordem { get; set; }

        public Nullable<int> IdTipoItemPesquisa { get; set; }

        [ForeignKey("IdTipoItemPesquisa")]
        public virtual Valor TipoItemPesquisa { get; set; }
    }

    /// <summary>
    /// Cadastramento da tabela de relação de Formulário com as categorias,
    /// para saber em quais categorias siga apica-se o formulário.
    /// </summary>
    public class FormularioCategoria : BaseEntidade
    {
        public int IdFormulario { get; set; }

        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        public int IdCategoria { get; set; }

        [ForeignKey("IdCategoria")]
        public virtual Categoria Categoria { get; set; }
    }

    /// <summary>
    /// Links a form to a job role. Nothing here prevents duplicate pairs.
    /// </summary>
    public class FormularioCargo : BaseEntidade
    {
        public int IdFormulario { get; set; }

        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        public int IdCargo { get; set; }

        [ForeignKey("IdCargo")]
        public virtual Cargo Cargo { get; set; }
    }

    /// <summary>
    /// Cadastramento da tabela de relação de Formularios Editáveis com os e-mails dos usuários,
    /// para saber para qual(is) e-mail(s) de Colaborador(es) devem ser enviados o formulário.
    /// </summary>
    public class FormularioEditavelEmail : BaseEntidade
    {
        public int IdFormularioEditavel { get; set; }

        [ForeignKey("IdFormularioEditavel")]
        public virtual FormularioEditavel FormularioEditavel { get; set; }

        /// <summary>
        /// A free-text address with no format or length check at this level.
        /// </summary>
        public string Email { get; set; }

        public string Descricao { get; set; }
    }

    /// <summary>
    /// Registro dos e-mails de Formularios Editáveis associados aos usuários.
    /// </summary>
    public class FormularioEditavelLogEmail : BaseEntidade
    {
        public int IdFormularioEditavel { get; set; }

        [ForeignKey("IdFormularioEditavel")]
        public virtual FormularioEditavel FormularioEditavel { get; set; }

        public int IdUsuario { get; set; }

        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public string Email { get; set; }
    }

    /// <summary>
    /// Cadastramento da tabela de que será usada para criar um fluxo por formulário permitindo ações de e-mail.
    /// </summary>
    public class FormularioFluxo : BaseEntidade
    {
        public int IdFormulario { get; set; }

        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        public int IdTipoFormularioFluxo { get; set; }

        [ForeignKey("IdTipoFormularioFluxo")]
        public virtual Valor TipoFormularioFluxo { get; set; }

        /// <summary>
        /// Permite switches this flow step on or off; Ordem sets the order of the steps.
        /// </summary>
        public bool Permite { get; set; }

        public int Ordem { get; set; }
    }

    /// <summary>
    /// Cadastramento da relação de itens por formulario.
    /// </summary>
    public class FormularioItem : BaseEntidade
    {
        public int IdFormulario { get; set; }

        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        /// <summary>
        /// All product hierarchy keys are optional, so an item row can target a product, category,
        /// subcategory, family, brand, or several at once; how overlaps resolve is decided
        /// elsewhere.
        /// </summary>
        public Nullable<int> IdProduto { get; set; }

        [ForeignKey("IdProduto")]
        public virtual Produto Produto { get; set; }

        public Nullable<int> IdCategoria { get; set; }

        [ForeignKey("IdCategoria")]
        public virtual Categoria Categoria { get; set; }

        public Nullable<int> IdSubCategoria { get; set; }

        [ForeignKey("IdSubCategoria")]
        public virtual SubCategoria SubCategoria { get; set; }

        public Nullable<int> IdFamilia { get; set; }

        [ForeignKey("IdFamilia")]
        public virtual Familia Familia { get; set; }

        public Nullable<int> IdMarca { get; set; }

        [ForeignKey("IdMarca")]
        public virtual Marca Marca { get; set; }

        public Nullable<int> Ordem { get; set; }
    }

    /// <summary>
    /// Cadastramento da relação de midias por formulario.
    /// </summary>
    public class FormularioMidia : BaseEntidade
    {
        public int IdFormulario { get; set; }

        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        // Mídia associada
        public int IdMidia { get; set; }

        [ForeignKey("IdMidia")]
        public virtual Midia Midia { get; set; }
    }

    /// <summary>
    /// Cadastramento da tabela de relação de Formularios Pai com os filhos.
    /// </summary>
    public class FormularioPaiFilho : BaseEntidade
    {
        /// <summary>
        /// Both keys point at Formulario, so EF needs these explicit ForeignKey names to tell the
        /// two relationships apart.
        /// </summary>
        public int IdFormularioPai { get; set; }

        [ForeignKey("IdFormularioPai")]
        public virtual Formulario FormularioPai { get; set; }

        public int IdFormularioFilho { get; set; }

        [ForeignKey("IdFormularioFilho")]
        public virtual Formulario FormularioFilho { get; set; }
    }

    /// <summary>
    /// Cadastramento da relação de segmentos por formulario para 
    /// saber a quais segmentos serão aplicados as pesquisas.
    /// </summary>
    public class FormularioSegmento : BaseEntidade
    {
        public int IdFormulario { get; set; }

        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        public int IdSegmento { get; set; }

        [ForeignKey("IdSegmento")]
        public virtual Segmento Segmento { get; set; }
    }

    /// <summary>
    /// Questionnaire inside an editable form; Ordem sets its position and its status is a plain
    /// int.
    /// </summary>
    public class QuestionarioEditavel : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }

        public int IdFormularioEditavel { get; set; }
        [ForeignKey("IdFormularioEditavel")]
        public virtual FormularioEditavel FormularioEditavel { get; set; }

        public int Ordem { get; set; }

        public int StatusQuestionarioEditavel { get; set; }

        /// <summary>
        /// Passo is free text here, unlike Questionario, which links to a Passo entity.
        /// </summary>
        public string Passo { get; set; }
    }

    /// <summary>
    /// Definindo as ocorrências dos questionários/pesquisas.
    /// </summary>
    public class QuestionarioPeriodicidade : BaseEntidade
    {
        public int IdQuestionario { get; set; }

        [ForeignKey("IdQuestionario")]
        public virtual Questionario Questionario { get; set; }

        /// <summary>
        /// A null DataTermino leaves the schedule open-ended.
        /// </summary>
        public DateTime DataInicio { get; set; }

        public Nullable<DateTime> DataTermino { get; set; }

        public int IdTipoFrequencia { get; set; }

        [ForeignKey("IdTipoFrequencia")]
        public virtual Valor TipoFrequencia { get; set; }

        /// <summary>
        /// When true, the weekdays come from QuestionarioPeriodicidadeDetalhe rows.
        /// </summary>
        public bool ApareceDiaEspecifico { get; set; }
    }

    /// <summary>
    /// Definindo as ocorrências dos questionários/pesquisas.
    /// </summary>
    public class FormularioPeriodicidade : BaseEntidade
    {
        public int IdFormulario { get; set; }

        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        public DateTime DataInicio { get; set; }

        public Nullable<DateTime> DataTermino { get; set; }

        public int IdTipoFrequencia { get; set; }

        [ForeignKey("IdTipoFrequencia")]
        public virtual Valor TipoFrequencia { get; set; }

        /// <summary>
        /// When true, the weekdays come from FormularioPeriodicidadeDetalhe rows.
        /// </summary>
        public bool ApareceDiaEspecifico { get; set; }
    }

    /// <summary>
    /// Definindo as ocorrências dos questionários/pesquisas.
    /// </summary>
    public class QuestionarioPeriodicidadeDetalhe : BaseEntidade
    {
        public int IdQuestionarioPeriodicidade { get; set; }

        [ForeignKey("IdQuestionarioPeriodicidade")]
        public virtual QuestionarioPeriodicidade QuestionarioPeriodicidade { get; set; }

        /// <summary>
        /// One row per weekday, each a Valor row, so a schedule for Monday and Wednesday has two
        /// rows.
        /// </summary>
        public int IdTipoDiaSemana { get; set; }

        [ForeignKey("IdTipoDiaSemana")]
        public virtual Valor TipoDiaSemana { get; set; }
    }

    /// <summary>
    /// Definindo as ocorrências dos questionários/pesquisas.
    /// </summary>
    public class FormularioPeriodicidadeDetalhe : BaseEntidade
    {
        public int IdFormularioPeriodicidade { get; set; }

        [ForeignKey("IdFormularioPeriodicidade")]
        public virtual FormularioPeriodicidade FormularioPeriodicidade { get; set; }

        public int IdTipoDiaSemana { get; set; }

        [ForeignKey("IdTipoDiaSemana")]
        public virtual Valor TipoDiaSemana { get; set; }

        /// <summary>
        /// Optional; a null IdCargo leaves the weekday without a role filter.
        /// </summary>
        public Nullable<int> IdCargo { get; set; }

        [ForeignKey("IdCargo")]
        public virtual Cargo Cargo { get; set; }
    }

    /// <summary>
    /// Cadastramento do item mestre a ser associado ao questionário, pode ser itens avulsos ou itens de produtos,
    /// para que seja aplicado no questionário moderno pelo colaborador
    /// </summary>
    public class Item : BaseEntidade
    {
        // Nome do Item Avulso
        public string Nome { get; set; }

        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }

    public class Passo : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }

        public string Descricao { get; set; }

        /// <summary>
        /// Decimal, so fractional points for completing the step are kept.
        /// </summary>
        public decimal PontuacaoGame { get; set; }
    }

    /// <summary>
    /// TAbela que associa os questionários que serão aplicados.
    /// </summary>
    public class Questionario : BaseEntidade
    {
        [Required]
        public string Nome { get; set; }

        public string Descricao { get; set; }

        public int IdFormulario { get; set; }

        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        /// <summary>
        /// Required: every questionnaire sits in exactly one Passo.
        /// </summary>
        public int IdPasso { get; set; }

        [ForeignKey("IdPasso")]
        public virtual Passo Passo { get; set; }

        public int IdTipoQuestionario { get; set; }

        [ForeignKey("IdTipoQuestionario")]
        public virtual Valor TipoQuestionario { get; set; }

        /// <summary>
        /// Optional Valor reference; the questionnaire may have no internal/competitor type.
        /// </summary>
        public Nullable<int> IdTipoInternoConcorrente { get; set; }

        [ForeignKey("IdTipoInternoConcorrente")]
        public virtual Valor TipoInternoConcorrente { get; set; }

        public Nullable<int> IdTipoAvaliacaoQuestionario { get; set; }

        [ForeignKey("IdTipoAvaliacaoQuestionario")]
        public virtual Valor TipoAvaliacaoQuestionario { get; set; }

        // Tipo do Indicador associado
        public Nullable<int> IdTipoIndicador { get; set; }

        [ForeignKey("IdTipoIndicador")]
        public virtual TipoIndicador TipoIndicador { get; set; }

        /// <summary>
        /// Ordem is required here, unlike Formulario.Ordem, so every questionnaire has a defined
        /// position.
        /// </summary>
        public int Ordem { get; set; }

        /// <summary>
        /// When true the questionnaire must be answered.
        /// </summary>
        public bool Obrigatorio { get; set; }
    }

    /// <summary>
    /// Tabela que guarda os criterios que seram ambesos cadastrados na tabela geral de criterios, para que seja respondido
    /// de acordo com o preenchimento.
    /// </summary>
    public class QuestionarioCriterio : BaseEntidade
    {
        public int IdQuestionario { get; set; }

        [ForeignKey("IdQuestionario")]
        public virtual Questionario Questionario { get; set; }

        // Criterio associado
        public int IdCriterio { get; set; }

        [ForeignKey("IdCriterio")]
        public virtual Criterio Criterio { get; set; }

        /// <summary>
        /// Pontuacao is the evaluation score; PontuacaoGame is the separate game credit. Both are
        /// decimal.
        /// </summary>
        public decimal Pontuacao { get; set; }

        public decimal PontuacaoGame { get; set; }

        public int IdTipoCriterio { get; set; }

        [ForeignKey("IdTipoCriterio")]
        public virtual Valor TipoCriterio { get; set; }

        /// <summary>
        /// Marks this criterion as the correct answer. Nothing here limits how many criteria per
        /// questionnaire are marked.
        /// </summary>
        public bool Correta { get; set; }

        public string Descricao { get; set; }
    }
}
