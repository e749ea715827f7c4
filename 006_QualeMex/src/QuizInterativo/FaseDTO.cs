/*
 * Quiz phase with a name, order, video URL, status, theme, grade and completion date, plus its
 * questions and per-question statement lines. DataRealizacao is nullable, so a phase can have no
 * date. Every property declared here is marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.QuizInterativo
{
    public class FaseDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public int Ordem { get; set; }

        [CampoApp]
        public string UrlVideo { get; set; }

        [CampoApp]
        public int IdStatus { get; set; }

        [CampoApp]
        public string Tema { get; set; }

        [CampoApp]
        public decimal Nota { get; set; }

        [CampoApp]
        public DateTime? DataRealizacao { get; set; }

        [CampoApp]
        public virtual List<PerguntaDTO> ListaPergunta { get; set; }

        [CampoApp]
        public virtual List<ExtratoDetalhadoDTO> ListaExtratoDetalhado { get; set; }
    }
}
