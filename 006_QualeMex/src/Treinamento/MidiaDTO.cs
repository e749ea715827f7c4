/*
 * Describes a stored media file: description, file name, GUID, extension and size, its origin,
 * media, file and tab types, the user, an optional date window and a thumbnail. It also holds a
 * list of cargo links and display fields.
 */
using System;
using System.Collections.Generic;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Treinamento
{
    public class MidiaDTO : BaseDTO
    {
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string NomeArquivo { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string Extensao { get; set; }
        /// <summary>
        /// Tamanho is a string, so size has no numeric type or fixed unit here.
        /// </summary>
        [CampoApp]
        public string Tamanho { get; set; }
        [CampoApp]
        public int IdTipoMidiaOrigem { get; set; }
        [CampoApp]
        public int IdTipoMidia { get; set; }
        /// <summary>
        /// TipoMidia and TipoArquivo are name strings beside their ids and lack CampoApp, as do the
        /// user and company ids, the cargo list and the display fields at the end.
        /// </summary>
        public string TipoMidia { get; set; }
        [CampoApp]
        public int IdTipoArquivo { get; set; }
        public string TipoArquivo { get; set; }
        [CampoApp]
        public int? IdTipoTabMidia { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }   
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public DateTime? DataInicio { get; set; }
        [CampoApp]
        public DateTime? DataFim { get; set; }
        [CampoApp]
        public string ThumbVideo { get; set; }
        public List<MidiaCargoDTO> ListaMidiaCargo { get; set; }
        public string Cor { get; set; }
        public string Checked { get; set; }
        public string LegendaAtivo { get; set; }
        public string Status { get; set; }
    }
}
