/*
 * Holds one decimal Valor tagged with a non-nullable IdTipoVerba and its text TipoVerba; unlike
 * SelectVerbaDTO, the type id cannot be null, so an unset one reads 0.
 */
namespace QualeMex.Pedidos
{
    #region SelectVerbaDisponivelDTO

    /// <summary>
    /// SelectVerbaDisponivelDTO;
    /// Última alterenação de Código: 14/08/2015
    /// </summary>
    public class SelectVerbaDisponivelDTO
    {
        #region Propriedades

        public decimal Valor { get; set; }

        public int IdTipoVerba { get; set; }

        public string TipoVerba { get; set; }
        #endregion Propriedades
    }
    #endregion SelectVerbaDisponivelDTO
}
