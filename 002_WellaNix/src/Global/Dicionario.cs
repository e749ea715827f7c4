using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// Dicionario row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class Dicionario : BaseEntidade
    {
        public int IdAreaFuncionalidade { get; set; }
        public int IdIdioma { get; set; }
        public string Termo { get; set; }
        public string Traducao { get; set; }
    }
}
