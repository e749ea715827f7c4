using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// AplicativoEmbarcado row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AplicativoEmbarcado : BaseEntidade
    {
        public string NomePacote { get; set; }
        public string Url { get; set; }
        public int IdFuncionalidade { get; set; }
        public string Icone { get; set; }
    }
}
