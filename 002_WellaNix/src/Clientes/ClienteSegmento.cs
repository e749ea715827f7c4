using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// Links a client to a segment.
    /// </summary>
    public class ClienteSegmento : BaseEntidade
    {
    }
}
