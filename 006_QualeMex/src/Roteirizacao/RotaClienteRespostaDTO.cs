/*
 * A visit to one client within a route answer: the client, the service-order status, check-in and
 * check-out coordinates, times, battery and network readings, an observation and the questionnaire
 * answers. The check-in and check-out times, battery readings and network readings are strings,
 * while the coordinates are doubles.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Roteirizacao
{
    public class RotaClienteRespostaDTO : BaseDTO
    {
        [ZenraVel.Atributos.CampoApp]
        public int IdRotaResposta { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdCliente { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdStatusOrdemServico { get; set; }
        /// <summary>
        /// Each In/Out pair holds the same reading taken at check-in and at check-out.
        /// </summary>
        [ZenraVel.Atributos.CampoApp]
        public double LatitudeIn { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public double LongitudeIn { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public double LatitudeOut { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public double LongitudeOut { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string CheckIn { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string CheckOut { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string BateriaIn { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string BateriaOut { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string RedeIn { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string RedeOut { get; set; }
        /// <summary>
        /// Observacao and the questionnaire list are the only members declared here that are not
        /// marked CampoApp.
        /// </summary>
        public string Observacao { get; set; }
        public virtual List<RotaClienteQuestionarioRespostaDTO> ListaRotaClienteQuestionarioResposta { get; set; }
    }
}
