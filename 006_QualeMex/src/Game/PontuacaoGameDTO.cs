/*
 * Links a company and an indicator to a value band and the points that band awards.
 */
using QualeMex.Base;
using QualeMex.Global;

namespace QualeMex.Game
{
    public class PontuacaoGameDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }

        public virtual EmpresaDTO Empresa { get; set; }

        /// <summary>
        /// Nothing here checks that ValorMinimo is not greater than ValorMaximo.
        /// </summary>
        public decimal ValorMaximo { get; set; }

        public decimal ValorMinimo { get; set; }

        public decimal Pontuacao { get; set; }

        public int IdIndicador { get; set; }

        public virtual ValorDTO Indicador { get; set; }
    }
}
