/*
 * Flat calendar row holding a turma's name, horario, localidade, categoria and dia, keyed by plain
 * integers rather than navigations.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;

    public class DalvifenCalendario : BaseEntidade
    {

        public string turmanome { get; set; }

        public int idaulamontada { get; set; }

        /// <summary>
        /// Nullable, unlike idturma in the other Dalvifen records, so a row may carry no turma id.
        /// </summary>
        public int? idturma { get; set; }

        public string horario { get; set; }

        public string localidade { get; set; }

        public string categoria { get; set; }

        public string dia { get; set; }
    }
}
