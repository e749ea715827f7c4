/*
 * Links a cargo id to a functionality id and can also carry the linked FuncionalidadeDTO itself.
 * None of its properties is marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Areas
{
    public class FuncionalidadeCargoDTO : BaseDTO
    {
        #region Propriedades

        public Int32 IdCargo { get; set; }
        public Int32 IdFuncionalidade { get; set; }

        public FuncionalidadeDTO Funcionalidade { get; set; }

        #endregion
    }
}
