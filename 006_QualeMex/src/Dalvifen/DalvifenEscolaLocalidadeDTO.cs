/*
 * Middle level of the school tree: one location that carries both idescola and idlocalidade, with
 * its classes nested in turmas.
 */
using System.Collections.Generic;

namespace QualeMex.Dalvifen
{
    public class DalvifenEscolaLocalidadeDTO : Base.BaseDTO
    {
        public int idescola { get; set; }
        public string localidade { get; set; }
        public int idlocalidade { get; set; }
        public string hashlocalidade { get; set; }
        public List<DalvifenEscolaLocalidadeTurmaDTO> turmas { get; set; }
    }
}
