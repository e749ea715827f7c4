/*
 * Carries one checklist image with its own Id rather than a BaseDTO base. It records the form type
 * as both id and name, plus an observation and the inclusion time. Only Executor lacks CampoApp.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.Avaliacoes
{
    public class CheckListImagemDTO
    {

        [CampoApp]
        public Int32 Id { get; set; }

        [CampoApp]
        public String GUID { get; set; }

        [CampoApp]
        public String Imagem { get; set; }

        [CampoApp]
        public String Observacao { get; set; }

        [CampoApp]
        public Int32 IdTipoFormulario { get; set; }

        [CampoApp]
        public String TipoFormulario { get; set; }
        
        public String Executor { get; set; }

        [CampoApp]
        public DateTime DataInclusao { get; set; }

    }
}
