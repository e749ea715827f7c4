using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Leads
{
    /// <summary>
    /// A product kind for leads.
    /// </summary>
    public class TipoProdutoLead : BaseEntidade
    {
    }
}
