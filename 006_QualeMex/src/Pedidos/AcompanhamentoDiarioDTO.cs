/*
 * Holds one flat row pairing each level's numeric id with its name, plus decimal Meta and Real
 * amounts, their integer quantity counterparts and two day counts; it has no logic.
 */
namespace QualeMex.Pedidos
{
    #region AcompanhamentoDiarioDTO

    public class AcompanhamentoDiarioDTO
    {
        #region Propriedades
        public int IdDiretoria { get; set; }
        public string Diretoria { get; set; }
        public int IdRegional { get; set; }
        public string Regional { get; set; }
        public int IdVendedor { get; set; }
        public string Vendedor { get; set; }
        public int IdFamilia { get; set; }
        public string Familia { get; set; }
        public int IdProduto { get; set; }
        public string Produto { get; set; }
        public decimal Meta { get; set; }
        public decimal Real { get; set; }
        public int RealQuantidade { get; set; }
        public int MetaQuantidade { get; set; }
        /// <summary>
        /// Both day counts are int, so DiasTrabalhados / DiasMes divides as integers: 10 / 22 gives
        /// 0 unless one side is cast to decimal first.
        /// </summary>
        public int DiasTrabalhados { get; set; }
        public int DiasMes { get; set; }
        #endregion Propriedades
    }
    #endregion AcompanhamentoDiarioDTO
}
