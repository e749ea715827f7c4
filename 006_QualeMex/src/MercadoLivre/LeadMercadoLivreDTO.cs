/*
 * Mirrors a page of questions. PerguntaHeaderDTO wraps the counts and a list of
 * LeadMercadoLivreDTO, each of which names its sender through PerguntaDestinatarioDTO, whose phone
 * is split into area code and number.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QualeMex.MercadoLivre
{
    public class PerguntaContatoDTO
    {
        /// <summary>
        /// Kept as strings, so leading zeros in the code and the number survive.
        /// </summary>
        public string number { get; set; }
        public string area_code { get; set; }
    }

    public class PerguntaDestinatarioDTO
    {
        public int id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public PerguntaContatoDTO phone { get; set; }
        public string email { get; set; }
    }

    public class LeadMercadoLivreDTO
    {
        public long id { get; set; }
        public string item_id { get; set; }
        public string text { get; set; }
        /// <summary>
        /// Parsed into a DateTime, unlike the text dates used by most other DTOs here.
        /// </summary>
        public DateTime date_created { get; set; }
        public PerguntaDestinatarioDTO from { get; set; }
    }

    public class PerguntaHeaderDTO
    {
        public int total { get; set; }
        public int limit { get; set; }
        public List<LeadMercadoLivreDTO> questions { get; set; }
    }
}
