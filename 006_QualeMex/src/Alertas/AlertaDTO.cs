/*
 * Carries an alert's title, description, type id and time (Hora), all marked CampoApp. Hora is a
 * plain string, so no time format is enforced here.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Alertas
{
    public class AlertaDTO : BaseDTO
    {
        [CampoApp]
        public String Titulo { get; set; }

        [CampoApp]
        public String Descricao { get; set; }

        [CampoApp]
        public Int32 IdTipoAlerta { get; set; }

        [CampoApp]
        public String Hora { get; set; }
    }
}
