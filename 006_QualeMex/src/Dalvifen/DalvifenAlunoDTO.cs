/*
 * Holds one student record in the Dalvifen shape: flat school, location and guardian fields under
 * lowercase names, with the student's classes as a nested list of DalvifenAlunoTurmaDTO.
 */
using System.Collections.Generic;

namespace QualeMex.Dalvifen
{
    public class DalvifenAlunoDTO : Base.BaseDTO
    {
        public string escola { get; set; }
        public string hashescola { get; set; }
        public string telefone { get; set; }
        public string celular { get; set; }
        public int idescola { get; set; }
        public string sexo { get; set; }
        public string responsavel { get; set; }
        public string uf { get; set; }
        public string bairro { get; set; }
        public string rg { get; set; }
        public string localidade { get; set; }
        public int idaluno { get; set; }
        public string nascimento { get; set; }
        public string cpf { get; set; }
        public string vigencia { get; set; }
        public string endereco { get; set; }
        public int idlocalidade { get; set; }
        public int idresponsavel { get; set; }
        public string aluno { get; set; }
        public string cidade { get; set; }
        public string hashlocalidade { get; set; }
        /// <summary>
        /// Each nested class entry repeats idaluno, so it can be matched back to this record's
        /// idaluno. Its idturma is a string there, not an int.
        /// </summary>
        public List<DalvifenAlunoTurmaDTO> turmas { get; set; }
    }
}
