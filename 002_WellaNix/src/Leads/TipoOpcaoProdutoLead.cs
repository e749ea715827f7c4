using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Leads
{
    /// <summary>
    /// A product option kind for leads.
    /// </summary>
    public class TipoOpcaoProdutoLead : BaseEntidade
    {
    }
}
