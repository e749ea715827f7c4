/*
 * Lookup entity with a Descricao, scoped to a required Empresa and optionally to a Cliente via the
 * nullable IdCliente; Aluno refers to it through IdColegio.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Colegio : BaseEntidade
    {
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int? IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

    }
}
