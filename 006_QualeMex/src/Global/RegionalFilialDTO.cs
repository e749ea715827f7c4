/*
 * Joins a regional to a branch by id, with each id paired with its navigation object.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class RegionalFilialDTO : BaseDTO
    {
        public int IdRegional { get; set; }
        public RegionalDTO Regional { get; set; }
        public int IdFilial { get; set; }
        public FilialDTO Filial { get; set; }
    }
}
