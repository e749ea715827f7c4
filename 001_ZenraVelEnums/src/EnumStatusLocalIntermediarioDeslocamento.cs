/*
 * Statuses 3600 to 3605. Only NaoRegistrado carries a Description, which gives its spaced,
 * accented display text.
 */
using System.ComponentModel;

namespace ZenraVel.Enums
{
  public enum EnumStatusLocalIntermediarioDeslocamento
  {
    Aprovado = 3600 ,
    Pendente = 3601 ,
    Reprovado = 3602,
    [Description("Não Registrado")]
    NaoRegistrado = 3603,
    Deslocando = 3604,
    Cancelado = 3605
  }
}
