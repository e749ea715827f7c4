/*
 * Holds one agenda row with a nested list of RelatorioUsuarioClienteAgendaEfetividadeDetalheDTO;
 * the client and justification fields are unmarked, while the date, agenda, image, user and count
 * fields carry CampoApp.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Relatorios
{
    #region RelatorioUsuarioClienteAgendaEfetividadeDTO
    public class RelatorioUsuarioClienteAgendaEfetividadeDTO
    {
        #region Propriedades
        [CampoApp]
        public string DataReferencia { get; set; }
        [CampoApp]
        public int IdAgenda { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        public int IdCliente { get; set; }
        public string Cliente { get; set; }
        public int IdTipoJustificativa { get; set; }
        public string TipoJustificativa { get; set; }
        /// <summary>
        /// QtdeAgenda is an int, so it reads 0 when unset, which looks the same as a real count of
        /// zero.
        /// </summary>
        [CampoApp]
        public int QtdeAgenda { get; set; }
        
        /// <summary>
        /// The virtual list has no initializer and stays null until assigned.
        /// </summary>
        [CampoApp]
        public virtual List<RelatorioUsuarioClienteAgendaEfetividadeDetalheDTO> ListaUsuarioClienteAgendaEfetividadeDetalheDTO { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioUsuarioClienteAgendaEfetividadeDTO
}
