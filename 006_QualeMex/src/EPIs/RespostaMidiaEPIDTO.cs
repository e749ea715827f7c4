/*
 * Records a media response to an EPI stock entry by user, company and GUID, with an optional media
 * id.
 */
using System.Collections.Generic;
using QualeMex.Base;

namespace QualeMex.EPIs
{
    public class RespostaMidiaEPIDTO : BaseDTO
    {
        public int? IdMidia { get; set; }
        public int IdUsuario { get; set; }
        public string GUID { get; set; }
        public int IdEmpresa { get; set; }
        public int IdEstoqueEPI { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until a list of answers is assigned.
        /// </summary>
        public virtual List<RespostaMidiaEPIQuestionarioRespostaDTO> ListaRespostaMidiaEPIQuestionarioResposta { get; set; }
    }
}
