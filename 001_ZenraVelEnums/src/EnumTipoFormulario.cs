/*
 * Form kinds are coded contiguously from 400 to 449, fifty members with no gaps or repeats. A
 * code's offset from 400 therefore equals its position in declaration order: 433 sits at position
 * 33.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoFormulario
  {
    PreCoaching = 400 ,
    Coaching = 401 ,
    PosCoaching = 402 ,
    PrecoVenda = 403 ,
    Ruptura = 404 ,
    SharedeGondola = 405 ,
    DizAi = 406 ,
    AcaoPDV = 407,
    Quiz = 408 ,
    PDVIdeal = 409 ,
    PesquisaPDVIdeal = 410,
    PosPDVIdeal = 411,
    FotoAntes = 412,
    FotoDepois = 413,
    TirarFotoAntes = 414 ,
    TirarFotoDepois = 415 ,
    OrdemServico = 416 ,
    CadastroHunter = 417 ,
    PesquisaUnificada = 418 ,
    Validade = 419 ,
    Tipologia = 420 ,
    ProdutoCadastrado = 421 ,
    VOC = 422 ,
    EstoqueFisico = 423 ,
    PrecoCompra = 424 ,
    Lote = 425 ,
    InicioProdutosGondola = 426 ,
    FinalProdutosGondola = 427 ,
    QtdeProdutosDegustados = 428 ,
    QtdeTotalDegustacoes = 429 ,
    QtdeBrindesEstregue = 430 ,
    ExecucaoPorQuestionario = 431 ,
    ProdutoPresente = 432 ,
    ExecucaoPadrao = 433,
    QtdeVendas = 434,
    CancelarVisita = 435,
    Varejo = 436,
    InternoVarejo = 437,
    AcaoPromo = 438,
    ExecucaoGenerica = 439,
    Atividade = 440,
    Atendimento = 441,
    Roteiro = 442,
    Curso = 443,
    Limpeza = 444,
    SolicitacaoMaterial = 445,
    EPI = 446,
    ServicoFacilities =447,
    FormularioAvaliativoNortalor = 448,
    /// <summary>
    /// This is the highest code. Any integer above 449 cast to this enum is unnamed, and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    PontoChecklistNortalor = 449

  }
}
