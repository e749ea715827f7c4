/*
 * Codes 10100 to 10102. Only NaoAtendido has a Description, for its spaced and accented form.
 */
using System.ComponentModel;

namespace ZenraVel.Enums
{
  public enum EnumStatusSolicitacaoExterna
  {
    Atendido = 10100 ,
    Pendente = 10101 ,
    [Description("Não Atendido")]
    NaoAtendido = 10102
  }
}
