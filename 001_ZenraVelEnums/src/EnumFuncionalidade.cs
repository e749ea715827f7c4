/*
 * Feature codes 1 to 10, plus 1135. Members 5 to 10 carry Description display text with spaces,
 * accents and '#'.
 */
using System.ComponentModel;

namespace ZenraVel.Enums
{
  public enum EnumFuncionalidade
  {
    Coaching = 1,
    Pesquisa = 2 ,
    DizAi = 3,
    MinhasAvaliacoes = 4,
    [Description("Gráficos Coaching")]
    GraficosCoaching = 5,
    [Description("Gráficos Pesquisa")]
    GraficosPesquisa = 6,
    [Description("Gráficos #Diz Ai!")]
    GraficosDizAi = 7,
    [Description("Relatórios Coaching")]
    RelatoriosCoaching = 8,
    [Description("Relatórios Pesquisa")]
    RelatoriosPesquisa = 9,
    [Description("Relatórios #Diz Ai!")]
    RelatoriosDizAi = 10,
    /// <summary>
    /// This code jumps to 1135 and, like members 1 to 4, has no Description, so a
    /// DescriptionAttribute lookup finds none.
    /// </summary>
    GestaoPonto = 1135


  }
}
