/*
 * Groups a debtor's id, name and phone with a list of their boletos; that list stays null until it
 * is assigned.
 */
using QualeMex.Sports;
using System.Collections.Generic;

namespace QualeMex.Graficos.Dorvolix
{
    public class IndicadorInadimplenteDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Telefone { get; set; }
        public List<IndicadorInadimplenteBoletoDTO> Boletos { get; set; }

    }


}
