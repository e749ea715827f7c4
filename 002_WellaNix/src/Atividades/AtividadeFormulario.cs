using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// Links an activity of a process to a form.
    /// </summary>
    public class AtividadeFormulario : BaseEntidade
    {
        public int IdAtividade { get; set; }
        public int IdFormulario { get; set; }
        public int IdProcesso { get; set; }
    }
}
