/*
 * Statuses 9900 to 9903, each with a Description. Two of those descriptions add spaces and accents
 * that the identifiers lack.
 */
using System.ComponentModel;

namespace ZenraVel.Enums
{
  public enum EnumStatusRelatorioFinal
  {
    [Description("Concluido")]
    Concluido = 9900 ,
    [Description("Com Ressalvas")]
    ComRessalvas = 9901 ,
    [Description("Pendente")]
    Pendente = 9902 ,
    [Description("Em Construção")]
    EmConstrucao = 9903 
  }
}
