/*
 * Groups calendar slots under one day label in dia, with the slots in dias.
 */
using System.Collections.Generic;

namespace QualeMex.Dalvifen
{
    public class DalvifenDiaDTO : Base.BaseDTO
    {
        public List<DalvifenCalendarioDTO> dias { get; set; }
        public string dia { get; set; }
    }
}
