/*
 * Carries automatic email report settings on BaseDTO; unlike RelatoriosAutomaticosEmailDTO it adds
 * IdTipoDiaSemana, an int array that is null until set and may hold several values.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region RelatoriosAutomaticosEmailCadastroDTO
    public class RelatoriosAutomaticosEmailCadastroDTO : BaseDTO
	{
		#region Propriedades
		public int IdTipoRelatoriosAutomaticosEmail { get; set; }
		public int IdTipoFrequencia { get; set; }
        public int[] IdTipoDiaSemana { get; set; }
		public int IdEmpresa { get; set; }
		public string Para { get; set; }
		#endregion
	}
	#endregion
}
