/*
 * One usuario with its id, login, nome and hashusuario, and an usuarioativo flag held as text
 * rather than a bool.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;

    public class DalvifenUsuario : BaseEntidade
    {
        public int idusuario { get; set; }

        public string usuarioativo { get; set; }

        public string login { get; set; }

        public string nome { get; set; }

        public string hashusuario { get; set; }
    }
}
