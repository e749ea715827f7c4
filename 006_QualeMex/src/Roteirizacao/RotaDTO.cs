/*
 * Route assigned to a user for a date. It gives the route name, and the type and status both as
 * text and as ids, along with colour fields and the client stops in ListaRotaCliente.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Roteirizacao
{
    public class RotaDTO : BaseDTO
    {
        [CampoApp]
        public string Rota { get; set; }
        [CampoApp]
        public string TipoRota { get; set; }
        [CampoApp]
        public int IdTipoRota { get; set; }
        [CampoApp]
        public string StatusRota { get; set; }
        [CampoApp]
        public int IdStatusRota { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string CorAtivo { get; set; }
        /// <summary>
        /// CorRota, StatusCor and TipoRotaCor are not marked CampoApp, unlike CorAtivo.
        /// </summary>
        public string CorRota { get; set; }
        [CampoApp]
        public DateTime DataRota { get; set; }
        [CampoApp]
        public virtual List<RotaClienteDTO> ListaRotaCliente { get; set; }

        public string StatusCor { get; set; }
        public string TipoRotaCor { get; set; }
    }
}
