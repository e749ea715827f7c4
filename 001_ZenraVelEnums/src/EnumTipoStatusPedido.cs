using System.ComponentModel;

namespace ZenraVel.Enums
{
    /// <summary>
    /// Order states 4600 to 4610. The numbers are not a sequence of stages, so compare states by
    /// equality, not by order.
    /// </summary>
    public enum EnumTipoStatusPedido
    {
        Realizado = 4600,
        Reprovado = 4601,
        Aprovado = 4602,
        PendenteAprovacao = 4603,
        Liberado = 4604,
        Faturado = 4605,
        Cancelado = 4606,
        EmAnalise = 4607,
        EmCarteira = 4608,
        Integrado = 4609,
        ErroIntegracao = 4610,
        /// <summary>
        /// Name the Brasabex integration uses for Integrado. It shares Integrado's code, so
        /// ToString may give either name; the Description keeps the displayed text "Integrado".
        /// </summary>
        [Description("Integrado")]
        IntegradoComSucesso = Integrado
    }
}
