/*
 * Carries a single id and name pair, with no base class.
 */
namespace QualeMex.Filtro
{
    public class FiltroUnicoDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
