/*
 * Sub-question under a parent question, with text, order and its own answer options. The parent
 * PerguntaDTO object is not marked CampoApp, while IdPergunta is.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.QuizInterativo
{
    public class SubPerguntaDTO : BaseDTO
    {
        [CampoApp]
        public int IdPergunta { get; set; }

        public PerguntaDTO Pergunta { get; set; }

        [CampoApp]
        public string Descricao { get; set; }

        [CampoApp]
        public int Ordem { get; set; }

        [CampoApp]
        public List<RespostaDTO> ListaResposta { get; set; }
    }
}
