using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// The translation of a term for one language and feature area.
    /// </summary>
    public class Dicionario : BaseEntidade
    {
        public int IdAreaFuncionalidade { get; set; }
        public int IdIdioma { get; set; }
        public string Termo { get; set; }
        public string Traducao { get; set; }
    }
}
