/*
 * Adds a report type Nome and Descricao to BaseDTO, with no CampoApp markers.
 */
namespace QualeMex.Relatorios
{
	#region TipoRelatorioDTO
	public class TipoRelatorioDTO : QualeMex.Base.BaseDTO
	{
		#region Propriedaes
		public string Nome { get; set; }
		public string Descricao { get; set; }

        #endregion Propriedaes
    }
    #endregion TipoRelatorioDTO
}
