/*
 * Maps one weekday work-schedule row tied to both an Empresa and a Cargo, with entry, lunch and
 * exit times kept as text rather than time types.
 */
namespace WellaNix.PontoEletronico
{
    using WellaNix.Base;
    using WellaNix.Cargos;
    using WellaNix.Clientes;
    using WellaNix.Global;
    using WellaNix.Usuarios;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class CargaHorariaPonto : BaseEntidade
    {
        /// <summary>
        /// DiaSemana is a bare int with no ForeignKey, so its range is not enforced here.
        /// </summary>
        public int DiaSemana { get; set; }
        public string HoraEntrada { get; set; }
        public string HoraInicioAlmoco { get; set; }
        public string HoraTerminoAlmoco { get; set; }
        public string HoraSaida { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdCargo { get; set; }
        [ForeignKey("IdCargo")]
        public virtual Cargo Cargo { get; set; }

        /// <summary>
        /// CargaHoraria is separate free text and is not computed from the four time strings in
        /// this class.
        /// </summary>
        public string CargaHoraria { get; set; }
    }
}
