/*
 * One phase result in a statement: the phase name, its grade and the per-question lines in
 * ListaExtratoDetalhado.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.QuizInterativo
{
    public class ExtratoDTO : BaseDTO
    {
        [CampoApp]
        public string Fase { get; set; }

        [CampoApp]
        public decimal Nota { get; set; }

        [CampoApp]
        public virtual List<ExtratoDetalhadoDTO> ListaExtratoDetalhado { get; set; }
    }
}
