/*
 * Links a turma key to an employee, given both as the key Idusuario and as a FuncionarioDTO.
 */
namespace QualeMex.Sports
{
    using Base;

    public class FuncionarioTurmaDTO : BaseDTO
    {

        public int IdTurma { get; set; }

        public int Idusuario { get; set; }

        public FuncionarioDTO Usuario { get; set; }

    }
}
