/*
 * Class group summary with name, category and court as strings, and lesson duration and seat
 * counts as integers.
 */
namespace QualeMex.Sports
{
    using Base;
    
    public class TurmaDTO : BaseDTO
    {

        public string Escola { get; set; }

        public string Nome { get; set; }

        public string Categoria { get; set; }

        public string Quadra { get; set; }

        public int DuracaoAula { get; set; }

        /// <summary>
        /// The two counts are independent; nothing here checks that filled seats stay at or below
        /// the total.
        /// </summary>
        public int QtdeVagasPreenchidas { get; set; }

        public int QtdeVagasTotal { get; set; }

    }
}
