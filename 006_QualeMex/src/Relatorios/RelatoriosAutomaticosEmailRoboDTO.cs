/*
 * Holds one row with company and report type ids, the report and frequency as text rather than
 * ids, and Para; it does not inherit BaseDTO.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
	#region RelatoriosAutomaticosEmailRoboDTO
	public class RelatoriosAutomaticosEmailRoboDTO
	{
		#region Propriedades
		public int IdEmpresa { get; set; }
		public int IdTipoRelatoriosAutomaticosEmail { get; set; }

		public string  Relatorio { get; set; }
        public string Frequencia { get; set; }

        public string Para { get; set; }

        #endregion Propriedades
    }
    #endregion RelatoriosAutomaticosEmailRoboDTO
}
