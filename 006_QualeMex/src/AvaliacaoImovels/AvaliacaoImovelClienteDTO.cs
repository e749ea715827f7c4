/*
 * Records one client entry within a property evaluation. It holds check-in and check-out
 * coordinates, times, battery and network readings and location status types, plus an observation.
 * The questionnaire answers for the entry sit in ListaAvaliacaoImovelClienteQuestionario.
 */
using QualeMex.Base;
using System;
using System.Collections.Generic;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelClienteDTO : BaseDTO
    {

        public Int32 IdAvaliacaoImovel { get; set; }
        /// <summary>
        /// Nullable, unlike IdAvaliacaoImovel. The In/Out fields below come in matched pairs:
        /// coordinates are doubles, while times, battery and network are strings.
        /// </summary>
        public Int32? IdCliente { get; set; }
        public double LatitudeIn { get; set; }
        public double LongitudeIn { get; set; }
        public double LatitudeOut { get; set; }
        public double LongitudeOut { get; set; }
        public string CheckIn { get; set; }
        public string CheckOut { get; set; }
        public string BateriaIn { get; set; }
        public string BateriaOut { get; set; }
        public string RedeIn { get; set; }
        public string RedeOut { get; set; }
        public Int32? IdTipoStatusLocalizacaoIn { get; set; }
        public Int32? IdTipoStatusLocalizacaoOut { get; set; }
        public string Observacao { get; set; }
        public virtual List<AvaliacaoImovelClienteQuestionarioDTO> ListaAvaliacaoImovelClienteQuestionario { get; set; }
    }
}
