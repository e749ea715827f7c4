/*
 * An agenda type with a description and colour, scoped to a company and optionally to a client,
 * with an Aula flag.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class TipoAgendaSportsDTO : BaseDTO
    {
        public string Descricao { get; set; }
        public string Cor { get; set; }

        public int IdEmpresa { get; set; }
        public int? IdCliente { get; set; }
        public string Cliente { get; set; }


        public bool Aula { get; set; }
    }
}
