/*
 * One step of a course module as sent to the app: course and module ids and module name, step
 * name, file, step type, Ordem, optional form id, Liberado and Concluido flags, GUID and Tempo.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class EtapaModuloCursoAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdCurso { get; set; }
        [CampoApp]
        public int IdModulo { get; set; }
        [CampoApp]
        public string Modulo { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Arquivo { get; set; }
        [CampoApp]
        public int IdTipoEtapaModuloCurso { get; set; }
        [CampoApp]
        public int Ordem { get; set; }
        /// <summary>
        /// Nullable, so steps without a form carry null here.
        /// </summary>
        [CampoApp]
        public int? IdFormulario { get; set; }
        [CampoApp]
        public bool Liberado { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string Tempo { get; set; }
        [CampoApp]
        public bool Concluido { get; set; }
    }
}
