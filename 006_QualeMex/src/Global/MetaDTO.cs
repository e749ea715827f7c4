/*
 * A target for a user and a company, held as both an integer and a decimal value. It has a
 * reference date and optional target type, form, subcategory, branch and regional ids. Usuario and
 * TipoMeta are objects kept next to their ids and, like DataReferencia, have no CampoApp.
 */
using System;
using QualeMex.Base;
using ZenraVel.Atributos;
using QualeMex.Usuarios;

namespace QualeMex.Global
{
    public class MetaDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        public UsuarioDTO Usuario { get; set; }
        [CampoApp]
        public int ValorMeta { get; set; }
        public DateTime DataReferencia { get; set; }
        [CampoApp]
        public int? IdTipoMeta { get; set; }
        public ValorDTO TipoMeta { get; set; }
        [CampoApp]
        public int? IdFormulario { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int? IdSubCategoria { get; set; }
        [CampoApp]
        public int? IdFilial { get; set; }
        [CampoApp]
        public int? IdRegional { get; set; }
        /// <summary>
        /// Holds the target as a decimal alongside the integer ValorMeta; nothing in this type
        /// keeps the two in step.
        /// </summary>
        [CampoApp]
        public decimal ValorMetaDecimal { get; set; }
    }
}
