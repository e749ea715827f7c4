/*
 * Links one user to one school, with the user's access group there kept as free text.
 */
namespace QualeMex.Dalvifen
{
    public class DalvifenUsuarioEscolaDTO : Base.BaseDTO
    {
        public int idusuario { get; set; }
        public string escola { get; set; }
        public string hashescola { get; set; }
        public int idescola { get; set; }
        public string grupoacesso { get; set; }
    }
}
