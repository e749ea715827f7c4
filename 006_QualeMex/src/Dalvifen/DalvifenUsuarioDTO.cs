/*
 * A user with the schools they can reach nested in escolas. Each entry repeats idusuario and names
 * the user's access group there.
 */
using System.Collections.Generic;

namespace QualeMex.Dalvifen
{
    public class DalvifenUsuarioDTO : Base.BaseDTO
    {
        public int idusuario { get; set; }
        public string usuarioativo { get; set; }
        public string login { get; set; }
        public string nome { get; set; }
        public string hashusuario { get; set; }
        public virtual List<DalvifenUsuarioEscolaDTO> escolas { get; set; }
    }
}
