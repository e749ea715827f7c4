/*
 * A named exercise type scoped to one company.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class TipoExercicioDTO : BaseDTO
    {
        public string Nome { get; set; }

        public int IdEmpresa { get; set; }
    }
}
