/*
 * Groups a meta label and value, a realizado label and value, a level with its image and a color,
 * all as strings, with a list of detail rows beneath.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Usuarios
{
    public class IndicadoresUsuarioLogadoDTO
    {
        [CampoApp]
        public string LabelMeta { get; set; }
        [CampoApp]
        public string ValorMeta { get; set; }
        [CampoApp]
        public string LabelRealizado { get; set; }
        [CampoApp]
        public string ValorRealizado { get; set; }
        [CampoApp]
        public string Nivel { get; set; }
        [CampoApp]
        public string ImagemNivel { get; set; }
        [CampoApp]
        public string Cor { get; set; }

        /// <summary>
        /// Null unless set; each entry is an IndicadoresDetalheUsuarioLogadoDTO triple.
        /// </summary>
        [CampoApp]
        public List<IndicadoresDetalheUsuarioLogadoDTO> ListaIndicadoresDetalheUsuarioLogado { get; set; }
    }
}
