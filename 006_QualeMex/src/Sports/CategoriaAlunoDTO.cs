/*
 * A student category: a name scoped to a company through IdEmpresa.
 */
using System.ComponentModel.DataAnnotations;
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class CategoriaAlunoDTO : BaseDTO
    {
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }
    }
}
