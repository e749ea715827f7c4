/*
 * Record derived from BaseDTO for a schedule and its nested task list. Only the first five
 * properties and the list carry CampoApp.
 */
using System;
using System.Collections.Generic;
using ZenraVel.Atributos;
using QualeMex.Base;

namespace QualeMex.ServicosFacilities
{
    public class FacilitiesCronogramaDTO : BaseDTO
    {
        [CampoApp]
        public int IdFacilitiesCronograma { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }        
        [CampoApp]
        public string Imagem { get; set; }
        /// <summary>
        /// Metragem through QRCode, together with Descricao and Periodo, repeat members of
        /// FacilitiesCronogramaTarefasDTO, so one instance can also hold a single task's values.
        /// </summary>
        public decimal Metragem { get; set; }
        public string TempoMedio { get; set; }
        public string Tipo { get; set; }
        public string Horario { get; set; }
        public string HorarioInicio { get; set; }
        public string HorarioTermino { get; set; }
        public string Cor { get; set; }
        public string DiaSemana { get; set; }
        public int? IdTipoDiaSemana { get; set; }
        public string Arquivo { get; set; }
        public string QRCode { get; set; }

        public string Descricao { get; set; }
        public string Periodo { get; set; }
        public int IdEmpresa { get; set; }
        public int IdFormulario { get; set; }
        public string Cliente { get; set; }
        public string Usuario { get; set; }
        public int IdFacilitiesCronogramaTarefa { get; set; }
        public int IdFacilitiesCronogramaTarefaAgenda { get; set; }
        /// <summary>
        /// DataAtualizacaoTarefa is DateTime? and stays null until set. AtivoTarefa reads as false
        /// when unset.
        /// </summary>
        public DateTime? DataAtualizacaoTarefa { get; set; }
        public bool AtivoTarefa { get; set; }

        /// <summary>
        /// The list is virtual and has no initializer, so it is null until assigned and a subclass
        /// may override it.
        /// </summary>
        [CampoApp]
        public virtual List<FacilitiesCronogramaTarefasDTO> ListaFacilitiesCronogramaTarefas { get; set; }
    }
}
