/*
 * Carries the data submitted to register an alert, with Portuguese validation messages on its four
 * required fields and optional arrays of ids.
 */
using QualeMex.Base;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Alertas
{
    public class AlertaCadastroDTO: BaseDTO
    {
        [Required(ErrorMessage = "O campo Título é obrigatório")]
        public string Titulo { get; set; }
        
        [Required(ErrorMessage = "O campo Descrição é obrigatório")]
        public string Descricao { get; set; }
        
        [Required(ErrorMessage = "O campo Tipo é obrigatório")]
        public int IdTipoAlerta { get; set; }
        
        [Required(ErrorMessage = "O campo Tipo Regra é obrigatório")]
        public int IdTipoRegraAlerta { get; set; }
        
        /// <summary>
        /// PreAlarme and IdEmpresa have no validation attribute, so a value left out of the input
        /// stays 0.
        /// </summary>
        public int PreAlarme { get; set; }

        public int IdEmpresa { get; set; }

        /// <summary>
        /// None of these arrays is marked Required, so each may be null or empty, and each may hold
        /// several ids.
        /// </summary>
        public int[] IdDiretoria { get; set; }
        public int[] IdRegional { get; set; }
        public int[] IdFilial { get; set; }
        public int[] IdCargo { get; set; }
    }
}
