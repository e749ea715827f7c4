using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// An area of the system that groups features.
    /// </summary>
    public class Area : BaseEntidade
    {
    }
}
