/*
 * Image tied to a theme and, optionally, to a phase or a question. IdFase and IdPergunta are
 * nullable but IdTema is not. Each id sits beside its navigation object.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.QuizInterativo
{
    public class ImagemTemaDTO : BaseDTO
    {
        [CampoApp]
        public string UrlImagem { get; set; }

        public int? IdFase { get; set; }

        public FaseDTO Fase { get; set; }

        public int IdTema { get; set; }

        public TemaDTO Tema { get; set; }

        public int? IdPergunta { get; set; }

        public PerguntaDTO Pergunta { get; set; }

        [CampoApp]
        public int IdTipoImagemTema { get; set; }

        public TipoImagemTemaDTO TipoImagemTema { get; set; }
    }
}
