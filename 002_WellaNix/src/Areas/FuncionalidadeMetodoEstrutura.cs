using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// Links a feature to a method structure.
    /// </summary>
    public class FuncionalidadeMetodoEstrutura : BaseEntidade
    {
    }
}
