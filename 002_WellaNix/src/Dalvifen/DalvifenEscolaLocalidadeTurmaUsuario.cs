/*
 * Assigns a usuario to a turma of an escola by plain ids, and repeats the login, nome, hashusuario
 * and usuarioativo fields that DalvifenUsuario also holds.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;

    public class DalvifenEscolaLocalidadeTurmaUsuario : BaseEntidade
    {
        public int idescola { get; set; }

        public int idturma { get; set; }

        public string usuarioativo { get; set; }

        public int idusuario { get; set; }

        public string login { get; set; }

        public string hashusuario { get; set; }

        public string nome { get; set; }
    }
}
