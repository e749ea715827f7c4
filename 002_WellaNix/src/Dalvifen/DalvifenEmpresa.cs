/*
 * Holds one escola's name, uf and cidade with its idescola and hashescola, as flat values with no
 * relationships.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;

    public class DalvifenEmpresa : BaseEntidade
    {
        public string escola { get; set; }

        public string uf { get; set; }

        public string hashescola { get; set; }

        public int idescola { get; set; }

        public string cidade { get; set; }
    }
}
