/*
 * A short staff row for class lists: id, name and CPF.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class FuncionarioTurmaGeralDTO : BaseDTO
    {
        public int IdFuncionario { get; set; }
        public string Nome { get; set; }
        public string CPF { get; set; }
    }
}
