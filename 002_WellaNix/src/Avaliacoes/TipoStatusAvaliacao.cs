using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// A kind of evaluation status.
    /// </summary>
    public class TipoStatusAvaliacao : BaseEntidade
    {
    }
}
