/*
 * Holds a Valor and a Sugestao figure for one product, user, month and year, together with related
 * MetaMatinalUsuarioDTO rows. It extends BaseDTO and marks each of its own properties with
 * CampoApp.
 */
using System.Collections.Generic;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Metas
{
    public class MetaMatinalDTO : BaseDTO
    {
        [CampoApp]
        public int IdProduto { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public decimal Valor { get; set; }
        [CampoApp]
        public decimal Sugestao { get; set; }
        [CampoApp]
        public int Mes { get; set; }
        [CampoApp]
        public int Ano { get; set; }
        /// <summary>
        /// This list is virtual and has no initializer, so it is null unless it is assigned or
        /// overridden.
        /// </summary>
        [CampoApp]
        public virtual List<MetaMatinalUsuarioDTO> ListaMetaMatinalUsuario { get; set; }
    }
}
