/*
 * A named class category with a lesson duration, scoped to one company.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class CategoriaTurmaDTO : BaseDTO
    {
        public string Nome { get; set; }
        public int DuracaoAula { get; set; }

        public int IdEmpresa { get; set; }
    }
}
