using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// The structure of a service method.
    /// </summary>
    public class MetodoEstrutura : BaseEntidade
    {
    }
}
