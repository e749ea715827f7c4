/*
 * A lighter school shape that carries only identity fields and a nested list of locations, which
 * in turn nest classes.
 */
using System.Collections.Generic;

namespace QualeMex.Dalvifen
{
    public class DalvifenEscolaDTO : Base.BaseDTO
    {
        public string escola { get; set; }
        public string hashescola { get; set; }
        public int idescola { get; set; }
        public List<DalvifenEscolaLocalidadeDTO> localidades { get; set; }
    }
}
