using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// Companhia row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class Companhia : BaseEntidade
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
    }
}
