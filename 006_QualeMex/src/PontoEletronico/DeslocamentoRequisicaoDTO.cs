/*
 * Bundles a user's deslocamento for one reference date: GUID, approval type, observation and
 * status, an IdJsonRetorno, and its LocalIntermediarioRequisicaoDTO points. No CampoApp markers
 * are used.
 */
using System.Collections.Generic;
using QualeMex.Base;

namespace QualeMex.PontoEletronico
{
    public class DeslocamentoRequisicaoDTO : BaseDTO
    {        
        public int IdUsuario { get; set; }
        public int IdJsonRetorno { get; set; }
        public string DataReferencia { get; set; }
        public string GUID { get; set; }
        public int? IdTipoDeslocamentoAprovacao { get; set; }
        public string ObservacaoAprovacao { get; set; }
        public int IdTipoStatusAprovacao { get; set; }
        public List<LocalIntermediarioRequisicaoDTO> ListaLocalIntermediario { get; set; }
    }
}
