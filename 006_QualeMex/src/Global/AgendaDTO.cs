/*
 * Extends BaseDTO with a functionality type string and a reference date; only the date is marked
 * [CampoApp].
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Global
{
    public class AgendaDTO : BaseDTO
    {
        public string TipoFuncionalidade { get; set; }
        [CampoApp]
        public DateTime DataReferencia { get; set; }
    }
}
