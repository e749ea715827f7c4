/*
 * Describes one monthly coaching evaluation of an evaluated person, with its date and score. It
 * nests client-level details, and each of those nests question-and-answer pairs.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.MeusResultados
{
    public class CoachingMensalDTO 
    {
        [CampoApp()]
        public int IdAvaliacao { get; set; }
        [CampoApp()]
        public int IdAvaliado { get; set; }
        [CampoApp()]
        public string CodAvaliado { get; set; }
        [CampoApp()]
        public string Avaliado { get; set; }
        [CampoApp()]
        public DateTime Data { get; set; }
        [CampoApp()]
        public decimal NotaCoaching { get; set; }
        /// <summary>
        /// Questionario, Resposta and the client fields below lack CampoApp; the nested list also
        /// holds client fields along with question-and-answer pairs.
        /// </summary>
        public string Questionario { get; set; }
        public string Resposta { get; set; }
        public int IdCliente { get; set; }
        public string CodCliente { get; set; }
        public string Cliente { get; set; }
        [CampoApp]
        public List<CoachingMensalDetalheDTO> ListaCoachingMensalDetalhe { get; set; }
    }
}
