/*
 * Carries one schedule entry for a client: one weekday number or an array of weekday ids, with
 * start and end times kept as strings.
 */
using QualeMex.Base;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Escolas
{
    public class EscolaCargaHorariaDTO : BaseDTO
    {     
        public int IdCliente { get; set; }      
        public int DiaSemana { get; set; }
        public int[] IdDiaSemana { get; set; }
        public string NomeDiaSemana { get; set; }
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }

    }
}
