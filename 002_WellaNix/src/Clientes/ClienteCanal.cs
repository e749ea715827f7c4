using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// ClienteCanal row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class ClienteCanal : BaseEntidade
    {
    }
}
