using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// A step of a process, in order, with the form filled at that step.
    /// </summary>
    public class Atividade : BaseEntidade
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        public int IdTipoAtividade { get; set; }
        public int Ordem { get; set; }
        public int StatusAtividade { get; set; }
        public int IdFormulario { get; set; }
        public bool Inicial { get; set; }
        public int IdProcesso { get; set; }
    }
}
