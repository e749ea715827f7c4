/*
 * Joins a directorate to a regional by id, with each id paired with a navigation object; only
 * Diretoria is virtual.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class DiretoriaRegionalDTO : BaseDTO
    {
        public int IdDiretoria { get; set; }
        public virtual DiretoriaDTO Diretoria { get; set; }
        public int IdRegional { get; set; }
        public RegionalDTO Regional { get; set; }
    }
}
