/*
 * Quiz theme with a description, its phases and its images. Both lists are marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.QuizInterativo
{
    public class TemaDTO : BaseDTO
    {
        [CampoApp]
        public string Descricao { get; set; }

        [CampoApp]
        public List<FaseDTO> ListaFase { get; set; }

        [CampoApp]
        public List<ImagemTemaDTO> ListaImagemTema { get; set; }
    }
}
