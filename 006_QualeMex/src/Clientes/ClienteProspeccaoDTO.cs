/*
 * Records one prospecting visit: entry and exit coordinates, check-in and check-out text, battery
 * and network readings, the user, and the answered questionnaires.
 */
using QualeMex.Base;
using System;
using System.Collections.Generic;

namespace QualeMex.Clientes
{
    public class ClienteProspeccaoDTO : BaseDTO
    {
        public int IdCliente { get; set; }

        public string GUID { get; set; }

        public int IdJsonRetorno { get; set; }

        /// <summary>
        /// Each In value pairs with an Out value, and the doubles read 0 when unset.
        /// </summary>
        public Double LatitudeIn { get; set; }
  
        public Double LongitudeIn { get; set; }

        public Double LatitudeOut { get; set; }

        public Double LongitudeOut { get; set; }
   
        public string CheckIn { get; set; }

        public string CheckOut { get; set; }

        public string BateriaIn { get; set; }

        public string BateriaOut { get; set; }

        public string RedeIn { get; set; }

        public string RedeOut { get; set; }

        public int IdUsuario { get; set; }

        /// <summary>
        /// Each questionnaire points back to its visit through IdClienteProspeccao. The list is
        /// null unless filled.
        /// </summary>
        public List<ClienteProspeccaoQuestionarioDTO> ListaClienteProspeccaoQuestionario { get; set; }
    }
}
