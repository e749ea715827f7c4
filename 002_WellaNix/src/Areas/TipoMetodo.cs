using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// A kind of service method.
    /// </summary>
    public class TipoMetodo : BaseEntidade
    {
    }
}
