/*
 * Defines a named, described type for one Empresa, linked through a required IdEmpresa key.
 */
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.PontoEletronico
{
    public class TipoDeslocamentoAprovacao : BaseEntidade
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
