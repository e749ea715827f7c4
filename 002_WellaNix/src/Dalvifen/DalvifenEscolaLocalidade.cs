/*
 * Links an escola to one of its localidades by plain integer ids, and carries the localidade's
 * name and hashlocalidade.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;

    public class DalvifenEscolaLocalidade : BaseEntidade
    {
        public int idescola { get; set; }

        public string localidade { get; set; }

        public int idlocalidade { get; set; }

        public string hashlocalidade { get; set; }
    }
}
