/*
 * Top-level answer a user submits for a route, identified by GUID and linked to the route, company
 * and route type. The per-client visits are in ListaRotaClienteResposta. VersaoApp, DataEnvio and
 * DataRealizacao are strings, not dates.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Roteirizacao
{
    public class RotaRespostaDTO : BaseDTO
    {
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdRota { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int IdTipoRota { get; set; }
        public int IdJsonRetorno { get; set; }
        public string VersaoApp { get; set; }
        public string DataEnvio { get; set; }
        public string DataRealizacao { get; set; }
        public virtual List<RotaClienteRespostaDTO> ListaRotaClienteResposta { get; set; }
    }
}
