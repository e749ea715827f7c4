using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A calendar day.
    /// </summary>
    public class Calendario : BaseEntidade
    {
    }
}
