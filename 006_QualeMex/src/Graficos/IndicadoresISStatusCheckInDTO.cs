/*
 * Collects the rows and payloads behind dashboard indicators: check-in and visit-mode counts,
 * planned-versus-done rows, adherence totals per store area, price and presence summaries, and
 * several chart shapes. Flat rows such as RetornoIndicadoresISStatusCheckInDTO sit beside nested
 * chart payloads such as RetornoGraficoColunaDTO, which holds a categories array plus a list of
 * series, each a name and a decimal array. The Total* classes nest a list or a chart payload of
 * detail rows, so a reader goes from the header to the list and then to each row. Only
 * SeriesGraficoColunaNivelDTO creates its collection up front; every other list or array is null
 * until assigned.
 */
using System;
using System.Collections.Generic;

namespace QualeMex.Graficos
{
    /// <summary>
    /// Holds two fixed counts of check-ins, inside versus outside the planned route.
    /// </summary>
    public class IndicadoresISStatusCheckInDTO
    {
        public int DentroRota { get; set; }
        public int ForaRota { get; set; }
    }

    /// <summary>
    /// Holds the in-person and remote counts side by side for a single comparison.
    /// </summary>
    public class IndicadoresISPresencialRemotoDTO
    {
        public int Presencial { get; set; }
        public int Remoto { get; set; }
    }

    /// <summary>
    /// Planned and done are separate booleans, so a row can be planned but not done, done but not
    /// planned, both or neither; DataReferencia is text, not a DateTime.
    /// </summary>
    public class MetaRealClienteDTO
    {
        public string DataReferencia { get; set; }
        public string Cliente { get; set; }
        public bool Previsto { get; set; }
        public bool Realizado { get; set; }
    }

    /// <summary>
    /// Uses the same four-way planned and done shape as MetaRealClienteDTO, keyed by task instead
    /// of client.
    /// </summary>
    public class MetaRealFacilitiesDTO
    {
        public string DataReferencia { get; set; }
        public string Tarefa { get; set; }
        public bool Previsto { get; set; }
        public bool Realizado { get; set; }
    }

    /// <summary>
    /// Holds a label-keyed count, so any number of check-in statuses fits, unlike the two fixed
    /// counts in IndicadoresISStatusCheckInDTO.
    /// </summary>
    public class RetornoIndicadoresISStatusCheckInDTO
    {
        public int Qtde { get; set; }
        public string StatusCheckIn { get; set; }
    }

    /// <summary>
    /// Holds a label-keyed count open to any number of modes, unlike the fixed Presencial and
    /// Remoto pair.
    /// </summary>
    public class RetornoIndicadoresISPresencialRemotoDTO
    {
        public int Qtde { get; set; }
        public string Nome { get; set; }
    }


    /// <summary>
    /// Has the same date, name, value and colour shape as RetornoGraficosChartsJSColunaDTO.
    /// </summary>
    public class RetornoIndicadoresAdvisorTempoLojaDTO
    {
        public string Data { get; set; }
        public string Nome { get; set; }
        public decimal Valor { get; set; }
        public string Cor { get; set; }
    }

    /// <summary>
    /// Qtde is a decimal here, unlike the int counts elsewhere, so fractional totals fit; rows
    /// split by client and name, with a colour each.
    /// </summary>
    public class RetornoIndicadoresTipoRelatorioDTO
    {
        public decimal Qtde { get; set; }
        public string Cliente { get; set; }
        public string Nome { get; set; }
        public string Cor { get; set; }
    }


    /// <summary>
    /// Holds two pie payloads, one grouped by user and one by justification type.
    /// </summary>
    public class DashJustificativaBelbetixDTO
    {
        public RetornoGraficoPizzaDTO JustificativaPorUsuario { get; set; }
        public RetornoGraficoPizzaDTO JustificativaPorTipo { get; set; }
    }

    /// <summary>
    /// Holds two RetornoGraficoColunaDeitadoDTO payloads, one per product and one per point.
    /// </summary>
    public class AcordoBelbetixDTO
    {
        public RetornoGraficoColunaDeitadoDTO AcordoPorProduto { get; set; }
        public RetornoGraficoColunaDeitadoDTO AcordoPorPonto { get; set; }
    }


    /// <summary>
    /// Porcentagem is an int, so the share of unsigned items arrives already whole. For example, 3
    /// unsigned out of 8 can only be stored as 37 or 38, never as 37.5.
    /// </summary>
    public class EPINaoAssinadoDTO
    {
        public int IdUsuario { get; set; }
        public int IdSuperior { get; set; }
        public string NomeUsuario { get; set; }
        public int TotalEPI { get; set; }
        public int TotalNaoAssinado { get; set; }
        public int Porcentagem { get; set; }
    }

    /// <summary>
    /// The user count is an int, while the metres done are a decimal, so partial metres are kept.
    /// </summary>
    public class IndicadoresFacilitiesDashDTO
    {
        public int QtdeUsuarios { get; set; }
        public decimal QtdeMetrosRealizados { get; set; }
    }
    /// <summary>
    /// Qtde is a string but Porcentagem is a decimal, so only the percentage stays numeric.
    /// </summary>
    public class FacilitiesDashDTO
    {
        public string Nome { get; set; }
        public string Qtde { get; set; }
        public decimal Porcentagem { get; set; }
    }
    /// <summary>
    /// Carries only the client name for each visited-store row.
    /// </summary>
    public class LojasVisitadasDTO
    {
        public string Cliente { get; set; }
    }

    /// <summary>
    /// Correta is a decimal here but an int in EspacoLojaDTO, so copying it across needs an
    /// explicit cast, which drops any fraction.
    /// </summary>
    public class PromocaoLojaDTO
    {
        public string Espaco { get; set; }
        public decimal Aderencia { get; set; }
        public decimal Correta { get; set; }
        public int Qtde { get; set; }
    }


    /// <summary>
    /// Holds one area row with an int quantity and an int Correta beside a decimal adherence value.
    /// </summary>
    public class EspacoLojaDTO
    {
        public string Espaco { get; set; }
        public int Qtde { get; set; }
        public decimal Aderencia { get; set; }
        public int Correta { get; set; }
    }


    /// <summary>
    /// Holds rows keyed by title, product and extra point, each with a decimal quantity.
    /// </summary>
    public class RetornoDashAcordoNortalor
    {
        public string Titulo { get; set; }
        public string Produto { get; set; }
        public string PontoExtra { get; set; }
        public decimal Qtde { get; set; }
    }



    /// <summary>
    /// Aderencia is a decimal, while AderenciaPontos, Pontos and CorAderencia are strings, so
    /// display text travels beside the number; the detail list is null until it is set.
    /// </summary>
    public class TotalPromocaoLojaDTO
    {
        public int Total { get; set; }
        public decimal Aderencia { get; set; }
        public string AderenciaPontos { get; set; }
        public string Pontos { get; set; }
        public string CorAderencia { get; set; }
        public System.Collections.Generic.List<PromocaoLojaDTO> PromocaoLoja { get; set; }

    }

    /// <summary>
    /// Uses the same header fields as TotalPromocaoLojaDTO, with EspacoLojaDTO detail rows instead.
    /// </summary>
    public class TotalEspacoLojaDTO 
    {
        public int Total { get; set; }
        public decimal Aderencia { get; set; }
        public string AderenciaPontos { get; set; }
        public string Pontos { get; set; }
        public string CorAderencia { get; set; }
        public List<EspacoLojaDTO> EspacoProdutoLoja { get; set; }

    }


    /// <summary>
    /// Adds Faltas and a string AderenciaTotal to the shared header, and nests a chart payload
    /// instead of a list of rows.
    /// </summary>
    public class TotalPresencaProdutoLojaDTO
    {
        public int Total { get; set; }
        public int Faltas { get; set; }
        public decimal Aderencia { get; set; }
        public string AderenciaTotal { get; set; }
        public string AderenciaPontos { get; set; }
        public string Pontos { get; set; }
        public string CorAderencia { get; set; }
        public RetornoGraficoColunaDeitadoDTO PresencaProdutoLoja { get; set; }

    }



    /// <summary>
    /// Total is a string here, while TotalPromocaoLojaDTO, TotalEspacoLojaDTO and
    /// TotalPresencaProdutoLojaDTO use an int.
    /// </summary>
    public class TotalPrecoProdutoLojaDTO
    {
        public string Total { get; set; }
        public decimal Aderencia { get; set; }
        public string AderenciaPontos { get; set; }
        public string Pontos { get; set; }
        public string CorAderencia { get; set; }
        public List<PrecoProdutoLojaDTO> PrecoProdutoLoja { get; set; }

    }

    /// <summary>
    /// Holds a per-product row that carries Qtde, TotalRegistro and Total as separate ints,
    /// alongside a decimal value and a decimal overall adherence.
    /// </summary>
    public class PresencaProdutoLojaDTO
    {
        public string Produto { get; set; }
        public string Titulo { get; set; }
        public int Qtde { get; set; }
        public int TotalRegistro { get; set; }
        public int Total { get; set; }
        public decimal Valor { get; set; }
        public decimal AderenciaTotal { get; set; }
    }

    /// <summary>
    /// Holds three int counts, OK, Acima and Abaixo, next to a text average price and a decimal
    /// adherence.
    /// </summary>
    public class PrecoProdutoLojaDTO
    {
        public string Produto { get; set; }
        public string MediaPreco { get; set; }
        public int OK { get; set; }
        public int Acima { get; set; }
        public int Abaixo { get; set; }
        public decimal Aderencia { get; set; }
    }

    /// <summary>
    /// title and start are lowercase, so a serializer that keeps names writes them as those keys;
    /// start is text, not a DateTime.
    /// </summary>
    public class EventoCalendarioDTO
    {
        public string DataDefault { get; set; }
        public string title { get; set; }
        public string start { get; set; }
    }



    /// <summary>
    /// Each level row carries a name, a decimal y and a drilldown string, plus a nested series list
    /// that is null until assigned.
    /// </summary>
    public class GraficoColunaNivelDTO
    {
        public string name { get; set; }
        public decimal y { get; set; }
        public string drilldown { get; set; }
        public List<SeriesGraficoColunaNivelDTO> series { get; set; }
    }

    /// <summary>
    /// Holds one flat row with up to five decimal values, from Datas through DataQuinaria, two
    /// colour strings, percentages and Tipo text.
    /// </summary>
    public class GraficosChatsJsDTO
    {
        public string Labels { get; set; }
        public string Indicador { get; set; }
        public decimal PorcentagemDatas { get; set; }
        public decimal Porcentagem { get; set; }
        public decimal Datas { get; set; }
        public decimal DataSecundaria { get; set; }
        public decimal DataTerciaria { get; set; }
        public decimal DataQuartenaria { get; set; }
        public decimal DataQuinaria { get; set; }
        public string CorPrimaria { get; set; }
        public string CorSecundaria { get; set; }
        public string Previsto { get; set; }
        public string Realizado { get; set; }
        public string Tipo { get; set; }
    }

    /// <summary>
    /// Both Nome and Valor are strings, so any number arrives already formatted.
    /// </summary>
    public class IndicadorGenericoDTO
    {
        public string Nome { get; set; }
        public string Valor { get; set; }
    }


    /// <summary>
    /// Qtde, Previsto and Realizado are strings, while Porcentagem is the only numeric figure and
    /// is whole.
    /// </summary>
    public class JustificativaDashDTO
    {
        public int IdUsuario { get; set; }
        public string Nome { get; set; }
        public string Qtde { get; set; }
        public string Previsto { get; set; }
        public string Realizado { get; set; }
        public int Porcentagem { get; set; }
    }

    /// <summary>
    /// Each series carries its own decimal array, and nothing in the type ties that array's length
    /// to the categories.
    /// </summary>
    public class RetornoGraficoLinhaDTO
    {
        public string[] categories { get; set; }
        public List<SeriesGraficoLinha> series { get; set; }
    }

    /// <summary>
    /// Mixes the lowercase name and id with the capitalised Nome and Valor, all as strings.
    /// </summary>
    public class SeriesGraficoColunaNivelDTO
    {
        public string name { get; set; }
        public string id { get; set; }
        public string Nome { get; set; }
        public string Valor { get; set; }
        /// <summary>
        /// This is a public field rather than a property, and the only collection here created up
        /// front, so Add works on a new instance. System.Text.Json skips public fields unless
        /// IncludeFields is set, while Json.NET writes them.
        /// </summary>
        public List<Tuple<string, string>> data = new List<Tuple<string, string>>();
    }

    public class SeriesGraficoLinha
    {
        public string name { get; set; }
        public decimal[] data { get; set; }
    }

    /// <summary>
    /// Holds a ranking row with an int value and its colour text.
    /// </summary>
    public class RankingPesquisaDTO
    {
        public string Nome { get; set; }
        public string CorAderencia { get; set; }
        public int Valor { get; set; }
    }

    /// <summary>
    /// Its members are identical to RetornoGraficoColunaDTO: a categories array plus a
    /// SeriesGraficoColuna list.
    /// </summary>
    public class RetornoGraficoColunaDeitadoDTO
    {
        public string[] categories { get; set; }
        public List<SeriesGraficoColuna> series { get; set; }
    }

    /// <summary>
    /// Holds a pie payload made of a list of series, each a name with its own list of name and y
    /// points.
    /// </summary>
    public class RetornoGraficoPizzaDTO
    {
        public List<SeriesGraficoPizza> series { get; set; }
    }

    /// <summary>
    /// Has the same shape as RetornoGraficoColunaDeitadoDTO, so either can be filled from the same
    /// series.
    /// </summary>
    public class RetornoGraficoColunaDTO
    {
        public string[] categories { get; set; }
        public List<SeriesGraficoColuna> series { get; set; }
    }


    /// <summary>
    /// SufixoCategoria and SufixoMarca give the category and the brand their own suffix text beside
    /// the names.
    /// </summary>
    public class RetornoGraficoPizzaNiveisDTO
    {
        public string SufixoCategoria { get; set; }
        public string SufixoMarca { get; set; }
        public string Categoria { get; set; }
        public string Marca { get; set; }
        public decimal Valor { get; set; }
    }

    /// <summary>
    /// Holds a month number and name plus four separate decimal adherence figures for agenda,
    /// check-in, check-out and coaching.
    /// </summary>
    public class SelectAderenciaCoachingDTO
    {
        public int NumMes { get; set; }
        public string Meses { get; set; }
        public decimal AderenciaAgenda { get; set; }
        public decimal AderenciaCheckIn { get; set; }
        public decimal AderenciaCheckOut { get; set; }
        public decimal AderenciaCoaching { get; set; }
    }

    /// <summary>
    /// Holds a pie point with a name, a decimal y and a colour string.
    /// </summary>
    public class SelectGraficoPizzaDTO
    {
        public string name { get; set; }
        public decimal y { get; set; }
        public string color { get; set; }

    }

    /// <summary>
    /// Holds id and parent strings with a decimal value; the Principal variant below has the same
    /// strings but no value.
    /// </summary>
    public class SelectGraficoPizzaNiveisDTO
    {
        public string id { get; set; }
        public string parent { get; set; }
        public string name { get; set; }
        public decimal value { get; set; }
    }

    public class SelectGraficoPizzaNiveisPrincipalDTO
    {
        public string id { get; set; }
        public string parent { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// Holds int Valor, Realizado and Ideal for one month, given both as a number and as a name.
    /// </summary>
    public class SelectMetaRealCoachingSelsaraDTO
    {
        public int Valor { get; set; }
        public int Realizado { get; set; }
        public int NumMes { get; set; }
        public string Meses { get; set; }
        public int Ideal { get; set; }
    }

    /// <summary>
    /// Holds one pie point with only a name and a decimal y.
    /// </summary>
    public class DataGraficoPizzaDTO
    {
        public string name { get; set; }
        public decimal y { get; set; }
    }

    public class SeriesGraficoPizza
    {
        public string name { get; set; }
        public List<DataGraficoPizzaDTO> data { get; set; }
    }

    /// <summary>
    /// Holds a column series made of a name and its decimal array.
    /// </summary>
    public class SeriesGraficoColuna
    {
        public string name { get; set; }
        public decimal[] data { get; set; }
    }


    /// <summary>
    /// Total is stored on its own rather than computed from TotalAderente plus TotalNaoAderente,
    /// and Aderencia is text.
    /// </summary>
    public class SelectCoachingIndicadorClientesDTO
    {
        public int TotalAderente { get; set; }
        public int TotalNaoAderente { get; set; }
        public int Total { get; set; }
        public string Aderencia { get; set; }
    }

    /// <summary>
    /// Holds a step row with a description, a decimal score and a colour string.
    /// </summary>
    public class SelectGraficoAderenciaPassoDTO
    {
        public string Descricao { get; set; }
        public decimal Nota { get; set; }
        public string Cor { get; set; }
    }

    public class SelectPorcentagemMetaRealDTO
    {
        /// <summary>
        /// Valor is a nullable int, so a month with no value stays null and is not confused with 0.
        /// </summary>
        public int? Valor { get; set; }
        public int NumMes { get; set; }
        public string Meses { get; set; }
        public int Ideal { get; set; }
    }

    /// <summary>
    /// Porcentagem is an int, so a ratio such as 2 of 3 can only be stored as a whole number like
    /// 66 or 67.
    /// </summary>
    public class SelectRealizadoPorTipoPesquisaDTO
    {
        public int Valor { get; set; }
        public int Total { get; set; }
        public int Porcentagem { get; set; }
        public string Formulario { get; set; }
        public int IdTipoFormulario { get; set; }
    }
    /// <summary>
    /// Holds coaching and survey counts as ints, with their percentages as strings.
    /// </summary>
    public class ComplementoGraficoProgressoDTO
    {
        public int QtdeCoaching { get; set; }
        public string PorcentagemCoaching { get; set; }
        public int QtdePesquisa { get; set; }
        public string PorcentagemPesquisa { get; set; }
    }



    /// <summary>
    /// Holds a line point whose year is text and whose value is a decimal.
    /// </summary>
    public class GraficoLinhaDTO
    {
        public string year { get; set; }
        public decimal value { get; set; }
    }

    /// <summary>
    /// Pairs a coaching month and value with a survey month and value in one row.
    /// </summary>
    public class GraficoProgressoDTO
    {
        public string MesCoaching { get; set; }
        public int ValorCoaching { get; set; }
        public string MesPesquisa { get; set; }
        public int ValorPesquisa { get; set; }
    }
}
