/*
 * Mirrors a Google Distance Matrix response. The lower-case property names match its JSON keys, so
 * the response can be deserialized without renaming.
 */
using System.Collections.Generic;

namespace QualeMex.Roteirizacao
{
    public class RoteiroGeralDistanciaGoogleDTO
    {
        public string[] destination_addresses { get; set; }
        public string[] origin_addresses { get; set; }

        public virtual List<rows> rows { get; set; }

        public string status { get; set; }
    }
}
