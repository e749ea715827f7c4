using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// AtividadeFormulario row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AtividadeFormulario : BaseEntidade
    {
        public int IdAtividade { get; set; }
        public int IdFormulario { get; set; }
        public int IdProcesso { get; set; }
    }
}
