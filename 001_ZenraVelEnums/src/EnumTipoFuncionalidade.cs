/*
 * Feature kinds are numbered contiguously from 900 to 948, forty-nine members with no gaps or
 * repeats. A code's offset from 900 is its declaration index, so 912, at index 12, is the
 * thirteenth member.
 */
namespace ZenraVel.Enums
{
  public enum EnumTipoFuncionalidade
  {
    Padrao = 900 ,
    Coaching = 901 ,
    Pesquisa = 902 ,
    DizAi = 903 ,
    Incentivo = 904 ,
    Treinamento = 905 ,
    MeusResultados = 906 ,
    CarteiraCliente = 907 ,
    CoordenadasLocalizacao = 908 ,
    Chamados = 909 ,
    Agenda = 910 ,
    DuvidasFrequentes = 911 ,
    PontoEletronico = 912 ,
    MapaAderencia = 913 ,
    Monitoramento = 914 ,
    Roteiro = 915 ,
    Hunter = 916 ,
    Pedido = 917 ,
    VOC = 918,
    Logistica = 919,
    Chat = 920,
    EdicaoCliente = 921,
    DashBoard = 922,
    Notificacoes = 923,
    LogisticaOP =924,
    Atendimento=925,
    PainelEquipe = 926,
    PontoEquipe =927,
    Score=928,
    Noticia=929,
    Lead = 930,
    Performance = 931,
    SolicitacaoMaterial = 932,
    Limpeza = 933 ,
    Metodologia = 934,
    Repositorio = 935,
    PlanoAula = 936,
    PDVIdeal = 937,
    Servicos = 938,
    EPI = 939,
    AplicativoExterno = 940,
    Traducao = 941,
    RelogioPonto = 942,
    GrupoProduto = 943 ,
    Documentos = 944,
    Contato = 945,
    CarteiraCliente2=946,
    PesquisaOnline = 947,
    /// <summary>
    /// This is the last and highest code, 948. Integers outside 900 to 948 have no defined name.
    /// </summary>
    AcompanhamentoTarefas = 948

  }
}
