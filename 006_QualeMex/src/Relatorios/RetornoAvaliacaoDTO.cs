/*
 * Flat record of one Pesquisa. IdPesquisa is a string, not an int, and the date and hour are
 * separate strings.
 */
using ZenraVel.Atributos;


namespace QualeMex.Relatorios
{
    public class RetornoAvaliacaoDTO
    {
        public string IdPesquisa { get; set; }
        public string Usuario { get; set; }
        public string Cliente { get; set; }
        public string DataPesquisa { get; set; }
        public string HoraPesquisa { get; set; }
    }
}
