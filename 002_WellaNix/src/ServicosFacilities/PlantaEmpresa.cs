/*
 * Records a planta for a required Empresa as a PathPlanta string and a Descricao.
 * AmbientesPlantaEmpresa rows link to the Empresa, not to a particular PlantaEmpresa.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class PlantaEmpresa : BaseEntidade
    {
        public string PathPlanta { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public string Descricao { get; set; }
    }
}
