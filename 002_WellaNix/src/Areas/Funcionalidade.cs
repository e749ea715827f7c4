using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// A feature of the system.
    /// </summary>
    public class Funcionalidade : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdTipoFuncionalidade { get; set; }
    }
}
