using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A holiday.
    /// </summary>
    public class Feriado : BaseEntidade
    {
    }
}
