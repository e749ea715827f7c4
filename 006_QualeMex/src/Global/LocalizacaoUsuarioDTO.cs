/*
 * Groups one user's map entry: user id, role, color, date, image and name, together with that
 * user's recorded positions in ListaLocalizacaoUsuarioDetalhe.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Global
{
    /// <summary>
    /// User on the location map, with the positions of the period.
    /// </summary>
    public class LocalizacaoUsuarioDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Cargo { get; set; }
        [CampoApp]
        public string Cor { get; set; }
        [CampoApp]
        public string Data { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        /// <summary>
        /// Null until assigned, since no initializer creates the list, so callers must check it
        /// before iterating.
        /// </summary>
        [CampoApp]
        public List<LocalizacaoUsuarioDetalheDTO> ListaLocalizacaoUsuarioDetalhe { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
    }
}
