/*
 * Holds a sub-functionality's Nome, its own type id and an IdTipoFuncionalidade, all marked
 * CampoApp. AreaFuncionalidadeDTO and ProcessoDTO carry the same IdTipoFuncionalidade field name.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Areas
{
    public class SubFuncionalidadeDTO : BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public String Nome { get; set; }

        [CampoApp]
        public Int32 IdTipoSubFuncionalidade { get; set; }

        [CampoApp]
        public Int32 IdTipoFuncionalidade { get; set; }

        #endregion
    }
}
