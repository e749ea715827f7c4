using ZenraVel.Atributos;
using System;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Photo of a process, filled from SelectFotosProcesso; the property-evaluation photos
    /// (AvaliacaoImovelImagemDTO) mirror it. Executor is a display name, not sent to the app.
    /// </summary>
    public class ProcessoImagemDTO
    {
        [CampoApp]
        public Int32 Id { get; set; }
        [CampoApp]
        public String GUID { get; set; }
        [CampoApp]
        public String Imagem { get; set; }
        [CampoApp]
        public String Observacao { get; set; }
        public String Executor { get; set; }
        [CampoApp]
        public DateTime DataInclusao { get; set; }
    }
}
