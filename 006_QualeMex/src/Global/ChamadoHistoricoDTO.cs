/*
 * One history entry of a chamado: chamado and user ids, user name, description and a non-nullable
 * DateTime, all marked [CampoApp].
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Global
{
    public class ChamadoHistoricoDTO : BaseDTO
    {
        [CampoApp]
        public int IdChamado { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public DateTime DataReferencia { get; set; }
    }
}
