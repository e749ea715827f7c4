/*
 * One answer row of a form report, filled by Funcoes.TrataCamposFormulario for the six form
 * endpoints in ServiceIS; every property carries CampoApp.
 */
using ZenraVel.Atributos;
using System;

namespace MidaRel.DTO
{
    /// <summary>
    /// Classe de DTO Retorno Relatorio
    /// </summary>
    public class RetornoRelatorioDTO
    {
        [CampoApp]
        public int Id { get; set; }

        [CampoApp]
        public string Usuario { get; set; }

        [CampoApp]
        public string Codigo { get; set; }

        [CampoApp]
        public string Escola { get; set; }

        /// <summary>
        /// Non-nullable, unlike in the agenda DTO, so a source row with no check-in or check-out
        /// time cannot be mapped and fails the whole report.
        /// </summary>
        [CampoApp]
        public DateTime CheckIn { get; set; }

        [CampoApp]
        public DateTime CheckOut { get; set; }

        [CampoApp]
        public DateTime DataEnvio { get; set; }

        [CampoApp]
        public DateTime DataRealizacao { get; set; }

        [CampoApp]
        public string Formulario { get; set; }

        [CampoApp]
        public string Questionario { get; set; }

        [CampoApp]
        public string Resposta { get; set; }

        [CampoApp]
        public string Imagem { get; set; }
    }
}
