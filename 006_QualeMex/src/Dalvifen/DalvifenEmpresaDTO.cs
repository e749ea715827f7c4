/*
 * A school held as a company record, with its active status as text in escolaativa and its
 * locations nested in localidades, each tied back by idescola.
 */
using System.Collections.Generic;

namespace QualeMex.Dalvifen
{
    public class DalvifenEmpresaDTO : Base.BaseDTO
    {
        public string escola { get; set; }
        public string uf { get; set; }
        public string hashescola { get; set; }
        public int idescola { get; set; }
        public string cidade { get; set; }
        public string escolaativa { get; set; }

        public virtual List<DalvifenEmpresaLocalidadeDTO> localidades { get; set; }
    }
}
