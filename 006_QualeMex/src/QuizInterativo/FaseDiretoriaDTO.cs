/*
 * Links a phase to a directorate by id and carries the DiretoriaDTO. Only IdFase is left without
 * CampoApp.
 */
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Atributos;

namespace QualeMex.QuizInterativo
{
    public class FaseDiretoriaDTO : BaseDTO
    {
        public int IdFase { get; set; }

        [CampoApp]
        public int IdDiretoria { get; set; }

        [CampoApp]
        public DiretoriaDTO Diretoria { get; set; }
    }
}
