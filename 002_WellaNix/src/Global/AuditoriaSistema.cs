using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A system audit entry.
    /// </summary>
    public class AuditoriaSistema : BaseEntidade
    {
    }
}
