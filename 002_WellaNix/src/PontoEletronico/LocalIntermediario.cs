/*
 * Records one intermediate point within a Deslocamento, with time, coordinates, device details, an
 * image, an observation and an edited time as plain fields. Three required Valor references give
 * TipoApontamento, TipoLocalIntermediario and StatusLocalIntermediario. Because all three share
 * the Valor type, each [ForeignKey] is what ties a navigation to its own key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.PontoEletronico
{
    public class LocalIntermediario : WellaNix.Base.BaseEntidade
    {
        public int IdDeslocamento { get; set; }
        [ForeignKey("IdDeslocamento")]
        public virtual Deslocamento Deslocamento { get; set; }

        public string GUID { get; set; }        
        /// <summary>
        /// Data, Hora and HoraEditada are text, so no date or time validation happens at the
        /// database level.
        /// </summary>
        public string Data { get; set; }
        public string Hora { get; set; }        
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        public int IdTipoApontamento { get; set; }
        [ForeignKey("IdTipoApontamento")]
        public virtual Valor TipoApontamento { get; set; }
        public int IdTipoLocalIntermediario { get; set; }
        [ForeignKey("IdTipoLocalIntermediario")]
        public virtual Valor TipoLocalIntermediario { get; set; }
        public int IdStatusLocalIntermediario { get; set; }
        [ForeignKey("IdStatusLocalIntermediario")]
        public virtual Valor StatusLocalIntermediario { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }

        public string HoraEditada { get; set; }
    }
}
