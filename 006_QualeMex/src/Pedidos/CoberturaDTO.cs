/*
 * Flat row pairing diretoria, regional, seller and client ids with their names, followed by six
 * decimal measures; it has no logic of its own.
 */
namespace QualeMex.Pedidos
{
    #region CoberturaDTO

    public class CoberturaDTO
    {
        #region Propriedades
        public int IdDiretoria { get; set; }
        public string Diretoria { get; set; }
        public int IdRegional { get; set; }
        public string Regional { get; set; }
        public int IdVendedor { get; set; }
        public string Vendedor { get; set; }
        public int IdCliente { get; set; }
        public string Cliente { get; set; }
        public decimal Planejado { get; set; }
        public decimal Visitas { get; set; }
        public decimal Positivacao { get; set; }
        /// <summary>
        /// Even count-like measures are decimal, so a ratio between two of them keeps its fraction
        /// (3m / 4m is 0.75), but dividing by a zero decimal throws DivideByZeroException.
        /// </summary>
        public decimal Clientes { get; set; }
        public decimal Cobertura { get; set; }
        public decimal Carteira { get; set; }

        #endregion Propriedades
    }
    #endregion CoberturaDTO
}
