/*
 * Pairs a month reference id with the month name as text.
 */
namespace QualeMex.Global
{
    public class MesesAnoDTO
    {
        public int IdMesReferencia { get; set; }
        public string Mes { get; set; }
    }
}
