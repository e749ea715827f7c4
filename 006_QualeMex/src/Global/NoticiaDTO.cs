/*
 * Holds one news item as seen by a given user. It has the item's texts and publish time, its like
 * and view counts, whether this user liked or viewed it, and its list of MidiaDTO entries. The
 * counts and the publish time are strings, while DataReferencia is a DateTime.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;
using QualeMex.Treinamento;

namespace QualeMex.Global
{
    /// <summary>
    /// News item shown to a user, with its media.
    /// </summary>
    public class NoticiaDTO : BaseDTO
    {
        [CampoApp]
        public int IdEmpresa { get; set; }
        /// <summary>
        /// Nullable, so an item can have no single media id; ListaMidia is a separate list and
        /// stays null until assigned.
        /// </summary>
        [CampoApp]
        public int? IdMidia { get; set; }
        [CampoApp]
        public int IdTipoArquivo { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public bool Curtido { get; set; }
        [CampoApp]
        public DateTime DataReferencia { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public List<MidiaDTO> ListaMidia { get; set; }
        [CampoApp]
        public string NomeArquivo { get; set; }
        [CampoApp]
        public string QtdeCurtida { get; set; }
        [CampoApp]
        public string QtdeVisualizacao { get; set; }
        [CampoApp]
        public string TempoPublicacao { get; set; }
        [CampoApp]
        public string ThumbVideo { get; set; }
        [CampoApp]
        public string Titulo { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public bool Visualizado { get; set; }
    }
}
