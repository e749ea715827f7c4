/*
 * Sets a CargaHoraria rule for one Cargo within one Empresa; RegraPontoEletronicoDetalhe rows
 * refer back to it for per-day times.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Cargos;
using WellaNix.Global;

namespace WellaNix.PontoEletronico
{
    public class RegraPontoEletronico : WellaNix.Base.BaseEntidade
    {
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdCargo { get; set; }
        [ForeignKey("IdCargo")]
        public virtual Cargo Cargo { get; set; }   
        public string CargaHoraria { get; set; }         
    }
}
