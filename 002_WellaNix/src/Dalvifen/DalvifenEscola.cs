/*
 * Minimal escola record holding its id, name and hashescola, with no relationships declared.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;

    public class DalvifenEscola : BaseEntidade
    {
        public string escola { get; set; }

        public string hashescola { get; set; }

        public int idescola { get; set; }
    }
}
