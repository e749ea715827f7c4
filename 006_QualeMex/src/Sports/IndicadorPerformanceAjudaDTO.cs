/*
 * Help content for a performance indicator: its id, name and help text, a single image string, and
 * a list of help images.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class IndicadorPerformanceAjudaDTO : BaseDTO
    {      
        [CampoApp]
        public int IdIndicador { get; set; }

        [CampoApp]
        public string Indicador { get; set; }

        [CampoApp]
        public string Ajuda { get; set; }
        /// <summary>
        /// Imagem is the only property without CampoApp; the images under that attribute travel in
        /// the list instead.
        /// </summary>
        public string Imagem { get; set; }

        [CampoApp]
        public virtual List<IndicadorPerformanceAjudaImagemDTO> ListaIndicadorPerformanceAjudaImagem { get; set; }

    }
}
