/*
 * Notification record on BaseDTO: title and message, user and company ids, GUID, body type,
 * optional client and location status, coordinates, a DataReferencia string, functionality, area
 * and record ids, and a NovoLead flag; none is marked [CampoApp].
 */
using System.ComponentModel.DataAnnotations;
using QualeMex.Base;

namespace QualeMex.Global
{
    public class NotificacaoDTO : BaseDTO
    {
        public string Titulo { get; set; }
        public string Mensagem { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }
        public int IdTipoCorpoNotificacao { get; set; }
        public int? IdCliente { get; set; }
        public int? IdTipoStatusLocalizacao { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string DataReferencia { get; set; }
        public int IdTipoFuncionalidade { get; set; }
        public int IdArea { get; set; }
        public int IdRegistro { get; set; }
        public bool NovoLead { get; set; }

    }
}
