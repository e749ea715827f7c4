/*
 * Carries report type, frequency and company ids and the Para text on BaseDTO, like the Cadastro
 * type but without IdTipoDiaSemana.
 */
using ZenraVel.Atributos;
using QualeMex.Base;

namespace QualeMex.Relatorios
{
	#region RelatoriosAutomaticosEmailDTO
	public class RelatoriosAutomaticosEmailDTO : BaseDTO
	{
		#region Propriedades
		public int IdTipoRelatoriosAutomaticosEmail { get; set; }
		public int IdTipoFrequencia { get; set; }
		public int IdEmpresa { get; set; }
		public string Para { get; set; }
        #endregion
    }
    #endregion
}
