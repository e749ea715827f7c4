/*
 * Flat row of a user's Verba figures, split into a general part (IdVerba, IdTipoVerba, VerbaTotal,
 * Verba) and a daily part (IdVerbaDiaria, IdTipoVerbaDiaria, VerbaDiariaTotal, VerbaDiaria), plus
 * VerbaComprometida.
 */
namespace QualeMex.Pedidos
{
    #region SelectVerbaDTO

    /// <summary>
    /// SelectVerbaDTO;
    /// Última alterenação de Código: 14/08/2015
    /// </summary>
    public class SelectVerbaDTO
    {
        #region Propriedades
        public int IdUsuario { get; set; }

        public string Usuario { get; set; }

        public int IdTipoCargo { get; set; }

        /// <summary>
        /// Both type ids are nullable while IdVerba and IdVerbaDiaria are plain int; copying into
        /// UpdateVerbaDiariaDTO, whose IdTipoVerba is int, needs a choice for null.
        /// </summary>
        public int? IdTipoVerba { get; set; }

        public string TipoVerba { get; set; }

        public decimal VerbaTotal { get; set; }

        public decimal Verba { get; set; }

        public int? IdTipoVerbaDiaria { get; set; }

        public string TipoVerbaDiaria { get; set; }

        public decimal VerbaDiariaTotal { get; set; }

        public decimal VerbaDiaria { get; set; }

        public decimal VerbaComprometida { get; set; }

        public int IdVerba { get; set; }

        public int IdVerbaDiaria { get; set; }
        #endregion Propriedades
    }
    #endregion SelectVerbaDTO
}
