/*
 * Reports a user's or student's progress on one step of a course module: time spent, failed and
 * completed flags, a GUID, the app version and dates. The answered questionnaires are nested
 * below.
 */
using System.Collections.Generic;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Treinamento
{
    public class ProgressoEtapaModuloCursoDTO : BaseDTO
    {
        public int IdEtapaModuloCurso { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int? IdDiretoria { get; set; }
        [CampoApp]
        public int? IdRegional { get; set; }
        [CampoApp]
        public int? IdFilial { get; set; }
        /// <summary>
        /// IdUsuario and IdAluno are both nullable, so a record can name either one.
        /// </summary>
        [CampoApp]
        public int? IdUsuario { get; set; }
        [CampoApp]
        public int? IdAluno { get; set; }
        [CampoApp]
        public string Tempo { get; set; }
        [CampoApp]
        public bool Reprovado { get; set; }
        [CampoApp]
        public bool Concluido { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }
        [CampoApp]
        public string VersaoApp { get; set; }
        /// <summary>
        /// DataEnvio and DataRealizacao are strings, so no date format is checked here.
        /// </summary>
        [CampoApp]
        public string DataEnvio { get; set; }
        [CampoApp]
        public string DataRealizacao { get; set; }
        public List<ProgressoEtapaModuloCursoQuestionarioDTO> ListaProgressoEtapaModuloCursoQuestionario { get; set; }
    }
}
