/*
 * Pairs an AlunoDTO with a TurmaDTO, each given as a key and as a nested object; nothing here
 * keeps the key and the object matched.
 */
namespace QualeMex.Sports
{
    using Base;

    public class AlunoTurmaDTO : BaseDTO
    {
        public int IdTurma { get; set; }

        public int IdAluno { get; set; }

        public AlunoDTO Aluno { get; set; }

        public TurmaDTO Turma { get; set; }
    }
}
