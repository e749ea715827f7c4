/*
 * Mirrors FuncionalidadeCargoDTO for sub-functionalities: a cargo id, a sub-functionality id and
 * the optional SubFuncionalidadeDTO it refers to. None of these is marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Areas
{
    public class SubFuncionalidadeCargoDTO : BaseDTO
    {
        #region Propriedades

        public Int32 IdCargo { get; set; }
        public Int32 IdSubFuncionalidade { get; set; }

        public SubFuncionalidadeDTO SubFuncionalidade { get; set; }

        #endregion
    }
}
