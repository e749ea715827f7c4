/*
 * Leaf class entry in the school tree, holding both parent ids, its schedule, type and category
 * text, and the users linked to it.
 */
using System.Collections.Generic;

namespace QualeMex.Dalvifen
{
    public class DalvifenEscolaLocalidadeTurmaDTO : Base.BaseDTO
    {
        public int idescola { get; set; }
        public int idlocalidade { get; set; }
        public string turma { get; set; }
        public string tipoturma { get; set; }
        public string sexoturma { get; set; }
        public int limiteturma { get; set; }
        public string tag1 { get; set; }
        /// <summary>
        /// This is an int here, while DalvifenAlunoTurmaDTO stores idturma as a string, so matching
        /// the two needs a conversion.
        /// </summary>
        public int idturma { get; set; }
        public string turmativa { get; set; }
        public string horario { get; set; }
        public string turno { get; set; }
        public string tipoaula { get; set; }
        public int idtipoaula { get; set; }
        public string tag2 { get; set; }
        public string categoria { get; set; }
        public List<DalvifenEscolaLocalidadeTurmaUsuarioDTO> usuarios { get; set; }
    }
}
