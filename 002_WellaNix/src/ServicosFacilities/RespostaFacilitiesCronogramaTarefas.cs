/*
 * Records one response to a FacilitiesCronogramaTarefas item under its FacilitiesCronograma within
 * an Empresa. It captures device location and details, a TipoRealizacao from Valor, a Metragem
 * figure and optional start and end times. RespostaFacilitiesCronogramaTarefasQuestionario rows
 * attach questionnaire answers to it.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using WellaNix.Clientes;
    using WellaNix.Global;
    using WellaNix.Usuarios;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class RespostaFacilitiesCronogramaTarefas : BaseEntidade
    {
        public int IdFacilitiesCronograma { get; set; }
        [ForeignKey("IdFacilitiesCronograma")]
        public virtual FacilitiesCronograma FacilitiesCronograma { get; set; }

        public int IdFacilitiesCronogramaTarefas { get; set; }
        [ForeignKey("IdFacilitiesCronogramaTarefas")]
        public virtual FacilitiesCronogramaTarefas FacilitiesCronogramaTarefas { get; set; }

        /// <summary>
        /// Usuario and Cliente use nullable keys, so a response can exist without either.
        /// </summary>
        public int? IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int? IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public string QRCode { get; set; }

        /// <summary>
        /// GUID is capped at 300 characters, unlike the uncapped GUID fields on other entities.
        /// </summary>
        [MaxLength(300)]
        public string GUID { get; set; }

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public string Bateria { get; set; }
        public string Rede { get; set; }

        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }

        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        public string VersaoApp { get; set; }
        public string VersaoSOAparelho { get; set; }

        public int IdTipoRealizacao { get; set; }
        [ForeignKey("IdTipoRealizacao")]
        public virtual Valor TipoRealizacao { get; set; }

        public decimal Metragem { get; set; }

        /// <summary>
        /// Both dates are nullable, so a row may record a start without an end, or neither.
        /// </summary>
        public DateTime? DataInicio { get; set; }
        public DateTime? DataTermino { get; set; }

        /// <summary>
        /// The agenda link is optional and sits alongside the required cronograma and tarefa keys.
        /// </summary>
        public int? IdFacilitiesCronogramaTarefaAgenda { get; set; }
        [ForeignKey("IdFacilitiesCronogramaTarefaAgenda")]
        public virtual FacilitiesCronogramaTarefasAgenda FacilitiesCronogramaTarefasAgenda { get; set; }
    }
}
