/*
 * Record for one image taken against a task, holding form, client, task and QR code data. Most
 * members carry CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Relatorios
{
    public class RelatorioCronogramaImagemDTO
    {
        [CampoApp]
        public int Id { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public string Observacao { get; set; }
        [CampoApp]
        public int IdTipoFormulario { get; set; }
        [CampoApp]
        public string TipoFormulario { get; set; }
        [CampoApp]
        public DateTime DataInclusao { get; set; }
        [CampoApp]
        public string Cliente { get; set; }
        /// <summary>
        /// CNPJCliente through Estado have no CampoApp. The address is split into Logradouro,
        /// Numero, Bairro, CEP, Cidade and Estado rather than held as one string.
        /// </summary>
        public string CNPJCliente { get; set; }
        public string Executor { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        [CampoApp]
        public string Indicador { get; set; }
        [CampoApp]
        public string Tarefa { get; set; }
        [CampoApp]
        public string QRCode { get; set; }
        /// <summary>
        /// Metragem is a decimal and reads as 0 when unset.
        /// </summary>
        [CampoApp]
        public decimal Metragem { get; set; }
        [CampoApp]
        public string TipoTarefa { get; set; }
    }
}
