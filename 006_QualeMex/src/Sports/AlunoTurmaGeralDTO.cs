/*
 * A short student row for class lists: id, name, enrollment number, CPF and age as a whole number.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class AlunoTurmaGeralDTO : BaseDTO
    {
        public int IdAluno { get; set; }
        public string Nome { get; set; }
        public string Matricula { get; set; }
        public string CPF { get; set; }
        public int Idade { get; set; }
    }
}
