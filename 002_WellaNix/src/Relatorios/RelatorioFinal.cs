/*
 * Stores a final report linked to a Usuario and a Cliente within an Empresa, with a status from
 * Valor, a description and observation, and an optional Avaliador.
 */
namespace WellaNix.Relatorios
{
    using WellaNix.Base;
    using WellaNix.Clientes;
    using WellaNix.Global;
    using WellaNix.Usuarios;
    using System.ComponentModel.DataAnnotations.Schema;

    public class RelatorioFinal : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public int IdStatus { get; set; }
        [ForeignKey("IdStatus")]
        public virtual Valor Status { get; set; }

        public string Descricao { get; set; }

        /// <summary>
        /// Usuario and Avaliador both point at Usuario through separate keys; IdAvaliador stays
        /// null until an avaliador is set.
        /// </summary>
        public int? IdAvaliador { get; set; }
        [ForeignKey("IdAvaliador")]
        public virtual Usuario Avaliador { get; set; }

        public string Observacao { get; set; }
    }
}
