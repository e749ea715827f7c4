namespace QualeMex.Globais.Enumeradores
{
    /// <summary>
    /// General enumerations of the DTO layer.
    /// </summary>
    public class Geral
    {
        /// <summary>
        /// How an evaluation's return chart is filled; the number goes to IdTipoGrafico.
        /// </summary>
        public enum PreenchimentoGrafico
        {
            Selsara = 1
        }
    }
}
