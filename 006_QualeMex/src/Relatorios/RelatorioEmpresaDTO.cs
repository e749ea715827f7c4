/*
 * Adds a report type id, its name and a description to BaseDTO, with no CampoApp markers.
 */
namespace QualeMex.Relatorios
{
	#region RelatorioEmpresaDTO
	public class RelatorioEmpresaDTO : QualeMex.Base.BaseDTO
	{
		#region Propriedaes
		public int IdTipoRelatorio { get; set; }
		public string TipoRelatorio { get; set; }
		public string DescricaoRelatorio { get; set; }

        #endregion Propriedaes
    }
    #endregion RelatorioEmpresaDTO
}
