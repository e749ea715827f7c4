/*
 * Holds only a functionality's Nome, on top of whatever BaseDTO supplies.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Areas
{
    public class FuncionalidadeDTO : BaseDTO
    {
        #region Propriedades

        public String Nome { get; set; }

        #endregion
    }
}
