/*
 * Describes one team member for the app panel: name, role, branch, colour, image, a DateTime and a
 * phone number. It also holds three lists of PainelEquipeAppDetalheDTO rows, one each for status,
 * result and leave.
 */
using System;
using System.Collections.Generic;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.PainelEquipe
{
    public class PainelEquipeAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public string Cargo { get; set; }
        [CampoApp]
        public string Filial { get; set; }
        [CampoApp]
        public string Cor { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        /// <summary>
        /// Data is a real DateTime here, while PainelEquipeDTO and PainelEquipeCronogramaDTO keep
        /// their dates and hours as strings.
        /// </summary>
        [CampoApp]
        public DateTime Data { get; set; }
        [CampoApp]
        public string Celular { get; set; }
        /// <summary>
        /// All three lists share one element type, so the type alone cannot tell which list a row
        /// belongs in. That choice rests with the code that fills them. None of the lists has an
        /// initializer.
        /// </summary>
        [CampoApp]
        public virtual List<PainelEquipeAppDetalheDTO> ListaStatus { get; set; }
        [CampoApp]
        public virtual List<PainelEquipeAppDetalheDTO> ListaResultado { get; set; }
        [CampoApp]
        public virtual List<PainelEquipeAppDetalheDTO> ListaAfastamento { get; set; }
    }
}
