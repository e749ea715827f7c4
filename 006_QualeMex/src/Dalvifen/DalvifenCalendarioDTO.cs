/*
 * One assembled lesson slot, keyed by idaulamontada, with its other fields held as text.
 */
namespace QualeMex.Dalvifen
{
    public class DalvifenCalendarioDTO : Base.BaseDTO
    {
        public string turmanome { get; set; }
        public int idaulamontada { get; set; }
        /// <summary>
        /// Nullable, so a slot can lack a class.
        /// </summary>
        public int? idturma { get; set; }
        public string horario { get; set; }
        public string localidade { get; set; }
        public string categoria { get; set; }
        public string dia { get; set; }
    }
}
