/*
 * Quiz question with text, position, order, ProximaPergunta, image and type. It owns three child
 * lists: plain answers, matched answers and sub-questions. Posicao holds the position as a
 * ValorDTO next to IdPosicao. ProximaPergunta is a plain int, not a reference to another
 * PerguntaDTO.
 */
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.QuizInterativo
{
    public class PerguntaDTO : BaseDTO
    {
        [CampoApp]
        public string Descricao { get; set; }

        [CampoApp]
        public int IdPosicao { get; set; }

        public ValorDTO Posicao { get; set; }

        [CampoApp]
        public int Ordem { get; set; }

        [CampoApp]
        public int ProximaPergunta { get; set; }

        [CampoApp]
        public string UrlImagem { get; set; }

        [CampoApp]
        public int IdTipo { get; set; }

        [CampoApp]
        public List<RespostaDTO> ListaResposta { get; set; }

        [CampoApp]
        public List<RespostaCasadaDTO> ListaRespostaCasada { get; set; }

        [CampoApp]
        public List<SubPerguntaDTO> ListaSubPergunta { get; set; }
    }
}
