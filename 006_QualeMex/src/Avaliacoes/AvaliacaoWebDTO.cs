/*
 * DTO for an evaluation entered on the web. Besides the fields AvaliacaoDTO has, it carries a
 * status with its per-question statuses and an e-mail list, and it has no IdAluno.
 */
using QualeMex.Base;
using System.Collections.Generic;
using QualeMex.Global;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Evaluation entered on the web, copied into an AvaliacaoDTO before processing.
    /// </summary>
    public class AvaliacaoWebDTO : BaseDTO
    {
        /// <summary>
        /// Unlike AvaliacaoDTO, none of these properties carry CampoApp.
        /// </summary>
        public int IdAvaliado { get; set; }
        public int IdCargoAvaliado { get; set; }
        public int IdCargoExecutor { get; set; }
        public int? IdDiretor { get; set; }
        public int IdDiretoria { get; set; }
        public int IdEmpresa { get; set; }
        public int IdExecutor { get; set; }
        public int IdFilial { get; set; }
        public int? IdGerenteFilial { get; set; }
        public int? IdGerenteRegional { get; set; }
        public int IdJsonRetorno { get; set; }
        public int? IdPromotor { get; set; }
        public int IdRegional { get; set; }
        public int? IdSupervisor { get; set; }
        public int IdTipoAvaliacao { get; set; }
        public int IdTipoSubFuncionalidade { get; set; }
        /// <summary>
        /// AvaliacaoDTO has no property for this status data, so a copy into it cannot carry it
        /// over.
        /// </summary>
        public AvaliacaoStatusDTO AvaliacaoStatus { get; set; }
        public string DataEnvio { get; set; }
        public string DataRealizacao { get; set; }
        public string GUID { get; set; }
        public List<AvaliacaoClienteDTO> ListaAvaliacaoCliente { get; set; }
        public List<RetornoLocalizacaoUsuarioDTO> ListaAvaliacaoLocalizacao { get; set; }
        public List<AvaliacaoQuestionarioDTO> ListaAvaliacaoQuestionario { get; set; }
        public List<AvaliacaoStatusEmailDTO> ListaAvaliacaoStatusEmail { get; set; }
        public List<AvaliacaoStatusQuestionarioDTO> ListaAvaliacaoStatusQuestionario { get; set; }
        public decimal Nota { get; set; }
        public string Observacao { get; set; }
        public string VersaoApp { get; set; }
    }
}
