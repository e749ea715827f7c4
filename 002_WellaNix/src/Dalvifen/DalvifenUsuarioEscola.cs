/*
 * Links a usuario to an escola by plain ids, with the grupoacesso text and the escola's name and
 * hashescola repeated on the row.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;

    public class DalvifenUsuarioEscola : BaseEntidade
    {
        public int idusuario { get; set; }

        public string escola { get; set; }

        public string hashescola { get; set; }

        public int idescola { get; set; }

        public string grupoacesso { get; set; }
    }
}
