/*
 * Pairs an area with one of its functionalities, each by id and name, plus a functionality type
 * id, UrlFuncionalidade and CasseIcone. ListaFuncionalidade lets an instance hold child entries of
 * the same type, so the data can nest.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Areas
{
    public class AreaFuncionalidadeDTO : BaseDTO
    {
        [CampoApp]
        public Int32 IdArea { get; set; }

        [CampoApp]
        public String Area { get; set; }
        [CampoApp]
        public Int32 IdFuncionalidade { get; set; }
        [CampoApp]
        public String Funcionalidade { get; set; }

        [CampoApp]
        public Int32 IdTipoFuncionalidade { get; set; }

        /// <summary>
        /// Unlike its neighbours, this property is not marked CampoApp.
        /// </summary>
        public String CasseIcone { get; set; }

        [CampoApp]
        public String UrlFuncionalidade { get; set; }

        /// <summary>
        /// Has no initializer, so it is null until a caller assigns a list.
        /// </summary>
        public virtual List<AreaFuncionalidadeDTO> ListaFuncionalidade { get; set; }
    }
}
