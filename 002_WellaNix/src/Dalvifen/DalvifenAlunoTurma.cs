/*
 * Pairs an aluno with a turma through the plain ids idaluno and idturma, and repeats the turma's
 * name and horario on the row.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;

    public class DalvifenAlunoTurma : BaseEntidade
    {
        public string tag1 { get; set; }

        public int idturma { get; set; }

        public string horario { get; set; }

        public string turmanome { get; set; }

        public string tag2 { get; set; }

        public int idaluno { get; set; }
    }
}
