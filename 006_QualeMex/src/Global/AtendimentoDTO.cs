/*
 * Payload of one Atendimento on BaseDTO: Nome and Documento, the submitting user's company, board,
 * region and branch ids, device and location readings, and a nested list of AtendimentoDetalheDTO
 * rows. Battery, network, precision, speed, altitude and time are strings, while latitude and
 * longitude are doubles that read 0 when not sent.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Global
{
    public class AtendimentoDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Documento { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        /// <summary>
        /// The only member without [CampoApp]; BuscaAtendimentoAppDTO carries the same id with the
        /// marker.
        /// </summary>
        public int IdAtendimentoCadastro { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdCargo { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int IdDiretoria { get; set; }
        [CampoApp]
        public int IdRegional { get; set; }
        [CampoApp]
        public int IdFilial { get; set; }
        [CampoApp]
        public int IdJsonRetorno { get; set; }
        [CampoApp]
        public string VersaoApp { get; set; }
        [CampoApp]
        public string StatusBateria { get; set; }
        [CampoApp]
        public string StatusRede { get; set; }
        /// <summary>
        /// Both dates are strings, so parsing and time zone are left to whoever reads them.
        /// </summary>
        [CampoApp]
        public string DataEnvio { get; set; }
        [CampoApp]
        public string DataRealizacao { get; set; }
        [CampoApp]
        public double Latitude { get; set; }
        [CampoApp]
        public double Longitude { get; set; }
        [CampoApp]
        public string ImeiPrimario { get; set; }
        [CampoApp]
        public string ImeiSecundario { get; set; }
        [CampoApp]
        public string NumeroTelefone { get; set; }
        [CampoApp]
        public string NomeEquipamento { get; set; }
        [CampoApp]
        public string Precisao { get; set; }
        [CampoApp]
        public string Velocidade { get; set; }
        [CampoApp]
        public string Altitude { get; set; }
        [CampoApp]
        public string Tempo { get; set; }

        /// <summary>
        /// Being virtual, a derived type can override the list; it starts null, and each
        /// AtendimentoDetalheDTO has its own IdAtendimento field.
        /// </summary>
        [CampoApp]
        public virtual List<AtendimentoDetalheDTO> ListaAtendimentoDetalhe { get; set; }
    }
}
