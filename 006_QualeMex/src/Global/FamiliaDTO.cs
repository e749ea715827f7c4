/*
 * Nome is [Required], so DataAnnotations validation rejects null, empty or whitespace-only values
 * with the given message; IdFamilia, IdEmpresa and Codigo are unchecked.
 */
using QualeMex.Base;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Global
{
    public class FamiliaDTO : BaseDTO
    {
        [Required(ErrorMessage = "O campo Marca é obrigatório")]
        public string Nome { get; set; }
        public int IdFamilia { get; set; }
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
    }
}
