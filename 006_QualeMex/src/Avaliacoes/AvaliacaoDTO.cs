/*
 * DTO for a whole evaluation as the app sends it. It holds who ran the evaluation and who was
 * evaluated, their organisation ids, the dates, the score and notes. Three nested lists hold the
 * client visits, questions and locations. Every property carries the CampoApp attribute.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;
using QualeMex.Global;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Evaluation sent by the app, with its client visits, questions and locations; dates are
    /// pt-BR text converted on insert.
    /// </summary>
    public class AvaliacaoDTO : BaseDTO
    {
        [CampoApp]
        public int IdAluno { get; set; }
        [CampoApp]
        public int IdAvaliado { get; set; }
        [CampoApp]
        public int IdCargoAvaliado { get; set; }
        [CampoApp]
        public int IdCargoExecutor { get; set; }
        /// <summary>
        /// IdDiretor, IdGerenteFilial, IdGerenteRegional, IdPromotor and IdSupervisor are nullable,
        /// so only the ones that apply are filled.
        /// </summary>
        [CampoApp]
        public int? IdDiretor { get; set; }
        [CampoApp]
        public int IdDiretoria { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int IdExecutor { get; set; }
        [CampoApp]
        public int IdFilial { get; set; }
        [CampoApp]
        public int? IdGerenteFilial { get; set; }
        [CampoApp]
        public int? IdGerenteRegional { get; set; }
        [CampoApp]
        public int IdJsonRetorno { get; set; }
        [CampoApp]
        public int? IdPromotor { get; set; }
        [CampoApp]
        public int IdRegional { get; set; }
        [CampoApp]
        public int? IdSupervisor { get; set; }
        [CampoApp]
        public int IdTipoAvaliacao { get; set; }
        [CampoApp]
        public int IdTipoSubFuncionalidade { get; set; }
        /// <summary>
        /// Dates stay as strings on this DTO; nothing here checks their format.
        /// </summary>
        [CampoApp]
        public string DataEnvio { get; set; }
        [CampoApp]
        public string DataRealizacao { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public List<AvaliacaoClienteDTO> ListaAvaliacaoCliente { get; set; }
        /// <summary>
        /// Locations reuse RetornoLocalizacaoUsuarioDTO from the Global namespace rather than a
        /// type of their own.
        /// </summary>
        [CampoApp]
        public List<RetornoLocalizacaoUsuarioDTO> ListaAvaliacaoLocalizacao { get; set; }
        [CampoApp]
        public List<AvaliacaoQuestionarioDTO> ListaAvaliacaoQuestionario { get; set; }
        /// <summary>
        /// Nota is decimal, as in the question answers.
        /// </summary>
        [CampoApp]
        public decimal Nota { get; set; }
        [CampoApp]
        public string Observacao { get; set; }
        [CampoApp]
        public string VersaoApp { get; set; }
    }
}
