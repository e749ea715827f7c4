namespace ZenraVel.Enums
{
    /// <summary>
    /// Payment states of the recurring Sports sales, kept apart from EnumTipoStatusPagamento. They
    /// take the two codes of the 100000 block that EnumTipoStatusPagamento leaves free.
    /// </summary>
    public enum EnumTabelaItem
    {
        TipoStatusPagamento_Faturada = 100000,
        TipoStatusPagamento_Aguardando_Aprovacao_Recorrente = 100001
    }
}
